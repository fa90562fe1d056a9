// Stand-in for Syncfusion.XForms.Border.SfBorder: a ContentView that holds its border settings; nothing drawn.
using Xamarin.Forms;

namespace Syncfusion.XForms.Border
{
    public class SfBorder : ContentView
    {
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SfBorder), Color.Default);

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        /// <summary>
        /// A plain property in this stub, not bindable as in Syncfusion.
        /// </summary>
        public double BorderWidth { get; set; }

        public bool HasShadow { get; set; }

        public Thickness CornerRadius { get; set; }
    }
}
