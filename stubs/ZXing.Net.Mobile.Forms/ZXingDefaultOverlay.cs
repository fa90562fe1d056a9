// Stand-in for ZXing.Net.Mobile.Forms.ZXingDefaultOverlay: holds the texts shown over the scanner; nothing drawn.
using Xamarin.Forms;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingDefaultOverlay : View
    {
        public string TopText { get; set; }

        public string BottomText { get; set; }
    }
}
