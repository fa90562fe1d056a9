/*
 * A subclass of the Xamarin.Forms Entry that adds a bindable BorderColor, black by default.
 * Nothing in this class draws the colour; it only stores it.
 */
using Xamarin.Forms;

namespace SyroVia.Controls
{
    public class Entry : Xamarin.Forms.Entry
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor", typeof(Color), typeof(Entry), Color.Black);
        public Entry() { }
        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }
    }
}
