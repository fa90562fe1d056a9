// Stand-in for Syncfusion.XForms.ComboBox.DropDownButtonSettings: the drop-down button's size and highlight colour.
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    public class DropDownButtonSettings : BindableObject
    {
        public static readonly BindableProperty HeightProperty =
            BindableProperty.Create(nameof(Height), typeof(double), typeof(DropDownButtonSettings), -1d);

        public static readonly BindableProperty HighlightedBackgroundColorProperty =
            BindableProperty.Create(nameof(HighlightedBackgroundColor), typeof(Color), typeof(DropDownButtonSettings), Color.Default);

        public double Height
        {
            get => (double)GetValue(HeightProperty);
            set => SetValue(HeightProperty, value);
        }

        public Color HighlightedBackgroundColor
        {
            get => (Color)GetValue(HighlightedBackgroundColorProperty);
            set => SetValue(HighlightedBackgroundColorProperty, value);
        }
    }
}
