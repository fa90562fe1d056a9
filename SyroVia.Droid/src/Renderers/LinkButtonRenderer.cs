/*
 * Renders LinkButtonControl buttons with mixed-case text, density-scaled side padding and a
 * rounded, optionally bordered background, mapping text alignment to Android gravity.
 * OnElementChanged applies text colour, gravity and background once the native control exists.
 * OnElementPropertyChanged then reapplies only the part affected by each changed property, and
 * passes any unlisted property to the base renderer.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using SyroVia.FormControls;
using SyroVia.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using TextAlignment = Xamarin.Forms.TextAlignment;

[assembly: ExportRenderer(typeof(LinkButtonControl), typeof(LinkButtonRenderer))]
namespace SyroVia.Droid.Renderers
{
    class LinkButtonRenderer : Xamarin.Forms.Platform.Android.ButtonRenderer
    {
        /// <summary>
        /// The element seen as a LinkButtonControl, or null if it is some other button.
        /// UpdateBackground treats null as square corners and no border.
        /// </summary>
        LinkButtonControl TypedElement => Element as LinkButtonControl;

        public LinkButtonRenderer(Context context) : base(context) { }


        public LinkButtonRenderer(IntPtr javaReference, JniHandleOwnership transfer) {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                Control.SetAllCaps(false);
                // Left padding is 5 dp and right padding is -5 dp, converted to pixels. At density
                // 3 that gives 15 px and -15 px.
                Control.SetPadding((int)Math.Round(5 * Resources.DisplayMetrics.Density), 0, (int)Math.Round(-5 * Resources.DisplayMetrics.Density), 0);


                this.SetTextColor();
                this.UpdateGravity();
                this.UpdateBackground();

            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            switch (e.PropertyName)
            {
                case nameof(Button.BackgroundColor):
                case nameof(Button.BorderColor):
                case nameof(Button.CornerRadius):
                    this.UpdateBackground();
                    break;
                case nameof(Button.Text):
                    this.Control.Text = base.Element.Text;
                    break;
                case nameof(Button.TextColor):
                    this.SetTextColor();
                    break;
                case nameof(Button.Font):
                case nameof(Button.FontSize):
                case nameof(Button.FontAttributes):
                    this.UpdateFont();
                    break;
                case nameof(LinkButtonControl.HorizontalTextAlignment):
                case nameof(LinkButtonControl.VerticalTextAlignment):
                    this.UpdateGravity();
                    break;
                case nameof(Element):
                    break;
                default:
                    base.OnElementPropertyChanged(sender, e);
                    break;
            }
        }

        private void SetTextColor()
        {
            Control.SetTextColor(base.Element.TextColor.ToAndroid());
        }

        private void UpdateFont()
        {
            Control.Typeface = Font.OfSize(base.Element.FontFamily, base.Element.FontSize).WithAttributes(base.Element.FontAttributes).ToTypeface();
            Control.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)base.Element.FontSize);
        }

        private void UpdateGravity()
        {
            // Flags from both axes are OR'd together, starting from none. An axis whose value
            // matches no case adds nothing. For example, Start horizontally and End vertically
            // give Start | Bottom, while Center on either axis adds the full Center flag.
            Android.Views.GravityFlags gravityFlags = 0;
            switch (TypedElement.HorizontalTextAlignment)
            {
                case TextAlignment.Start:
                    gravityFlags |= GravityFlags.Start;
                    break;
                case TextAlignment.Center:
                    gravityFlags |= GravityFlags.Center;
                    break;
                case TextAlignment.End:
                    gravityFlags |= GravityFlags.End;
                    break;
            }
            switch (TypedElement.VerticalTextAlignment)
            {
                case TextAlignment.Start:
                    gravityFlags |= GravityFlags.Top;
                    break;
                case TextAlignment.Center:
                    gravityFlags |= GravityFlags.Center;
                    break;
                case TextAlignment.End:
                    gravityFlags |= GravityFlags.Bottom;
                    break;
            }
            Control.Gravity = gravityFlags;
        }

        private void UpdateBackground()
        {
            var native = new GradientDrawable();
            native.SetShape(ShapeType.Rectangle);
            native.SetColor(Element.BackgroundColor.ToAndroid());

            // CornerRadius is in dp, so 10 at density 2 gives 20 px. A null or non-positive radius
            // gives square corners.
            native.SetCornerRadius(TypedElement?.CornerRadius is var r && r.HasValue && r.Value > 0 ? TypedElement.CornerRadius.Value * Resources.DisplayMetrics.Density : 0f);
            // A transparent border draws nothing. Otherwise the stroke is one dp rounded to whole
            // pixels, so density 1.5 gives 2 px.
            if (TypedElement is Button button && button.BorderColor != Color.Transparent)
                native.SetStroke((int)Math.Round(Resources.DisplayMetrics.Density), button.BorderColor.ToAndroid());


            Control.SetBackgroundDrawable(native);
            // Writing BorderWidth back to the element raises a property change when the value
            // differs. That name is not in the switch, so it goes to the default branch, which
            // does not call UpdateBackground again.
            Element.BorderWidth = 1;
        }
    }
}
