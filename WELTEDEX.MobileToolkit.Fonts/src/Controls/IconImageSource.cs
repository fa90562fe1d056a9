using WELTEDEX.MobileToolkit.Fonts;
using Xamarin.Forms;

namespace WELTEDEX.MobileToolkit.Controls
{
    /// <summary>
    /// A font image source named by icon, for example "fa-solid-home". The name fills Glyph and FontFamily from the
    /// registered fonts; a name that is not found leaves them blank.
    /// </summary>
    public class IconImageSource : FontImageSource
    {
        private string _name;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                FontRegistry.TryGetGlyph(value, out var fontFamily, out var glyph);
                FontFamily = fontFamily;
                Glyph = glyph;
            }
        }
    }
}
