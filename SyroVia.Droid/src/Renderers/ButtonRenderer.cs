/*
 * Replaces the default renderer for every Xamarin.Forms Button. It gives buttons mixed-case text,
 * no padding and a rounded background, then keeps colours, text and font in step with property
 * changes.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using SyroVia.Droid.Renderers;

[assembly: ExportRenderer(typeof(Button), typeof(SyroVia.Droid.Renderers.ButtonRenderer))]
namespace SyroVia.Droid.Renderers
{
    class ButtonRenderer : Xamarin.Forms.Platform.Android.ButtonRenderer
    {
        public ButtonRenderer(Context context) : base(context) { }

        public ButtonRenderer(IntPtr javaReference, JniHandleOwnership transfer) {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            Control.SetAllCaps(false);
            Control.SetPadding(0, 0, 0, 0);

            Control.SetBackgroundColor(Element.BackgroundColor.ToAndroid());

            GradientDrawable gd = new GradientDrawable();
            gd.SetShape(ShapeType.Rectangle);
            gd.SetColor(Element.BackgroundColor.ToAndroid());
            // The eight values are the x and y radii of the four corners in raw pixels, so every
            // corner is rounded by 20 px whatever the screen density.
            gd.SetCornerRadii(new float[] { 20f, 20f, 20f, 20f, 20f, 20f, 20f, 20f });

            // A transparent border colour draws no stroke. Any other colour gets a 1 px stroke.
            if (Element.BorderColor != Color.Transparent)
                gd.SetStroke(1, Element.BorderColor.ToAndroid());

            // This drawable replaces the plain colour set a few lines above as the button's
            // background.
            Control.SetBackgroundDrawable(gd);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            switch (e.PropertyName)
            {
                // A later background colour change sets a flat colour on the native view and does
                // not rebuild the rounded drawable.
                case "BackgroundColor":
                    Control.SetBackgroundColor(Element.BackgroundColor.ToAndroid());
                    break;
                case "Text":
                    Control.Text = Element.Text;
                    break;
                case "TextColor":
                    Control.SetTextColor(Element.TextColor.ToAndroid());
                    break;
                // nameof yields the bare names "Font", "FontSize" and "FontAttributes", which
                // match the property names the element reports.
                case nameof(Font):
                case nameof(Button.FontSize):
                case nameof(FontAttributes):
                    UpdateFont();
                    break;
            }
        }

        private void UpdateFont()
        {
            // The typeface combines family and attributes. Size is applied separately in sp, so
            // FontSize 14 gives 14 sp.
            Control.Typeface = Font.OfSize(Element.FontFamily, Element.FontSize).WithAttributes(Element.FontAttributes).ToTypeface();

            Control.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)Element.FontSize);
        }
    }
}
