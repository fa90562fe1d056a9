// Stand-in for the extension methods of Xamarin.Forms.Platform.Android that 001 calls: colours, fonts and renderers.
using Android.Graphics;
using AColor = Android.Graphics.Color;

namespace Xamarin.Forms.Platform.Android
{
    public static class ColorExtensions
    {
        /// <summary>The default colour has no Android value of its own; it is transparent here.</summary>
        public static AColor ToAndroid(this Color self) => self.IsDefault
            ? AColor.Transparent
            : new AColor((int)(self.R * 255), (int)(self.G * 255), (int)(self.B * 255), (int)(self.A * 255));
    }

    public static class FontExtensions
    {
        public static Typeface ToTypeface(this Font self)
        {
            var style = TypefaceStyle.Normal;
            if ((self.FontAttributes & FontAttributes.Bold) != 0)
            {
                style |= TypefaceStyle.Bold;
            }

            if ((self.FontAttributes & FontAttributes.Italic) != 0)
            {
                style |= TypefaceStyle.Italic;
            }

            return Typeface.Create(self.FontFamily, style);
        }
    }

    public static class VisualElementExtensions
    {
        /// <summary>No renderer is ever made for an element here.</summary>
        public static IVisualElementRenderer GetRenderer(this VisualElement self) => null;
    }
}
