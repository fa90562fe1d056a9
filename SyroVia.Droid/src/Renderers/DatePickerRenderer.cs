/*
 * Renders DateControl pickers as single-line fields with a rounded, optionally bordered
 * background. The background is built from the control's colour, border colour and corner radius,
 * and is rebuilt whenever one of those changes. Text colour and font are also kept in step with
 * the element.
 */
using System;
using Xamarin.Forms;
using System.ComponentModel;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Xamarin.Forms.Platform.Android;
using Android.Content.Res;
using Android.Content;
using SyroVia.Droid.Renderers;
using SyroVia.FormControls;
using Color = Xamarin.Forms.Color;
using Android.Views;
using Android.Runtime;

[assembly: ExportRenderer(typeof(DateControl), typeof(SyroVia.Droid.Renderers.DatePickerRenderer))]
namespace SyroVia.Droid.Renderers
{
    class DatePickerRenderer : Xamarin.Forms.Platform.Android.DatePickerRenderer
    {
        /// <summary>
        /// Null when the element is a plain DatePicker rather than a DateControl. UpdateBackground
        /// then uses square corners and no border.
        /// </summary>
        DateControl TypedElement => Element as DateControl;

        public DatePickerRenderer(Context context) : base(context) { }



        public DatePickerRenderer(IntPtr javaReference, JniHandleOwnership transfer) {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // Padding is scaled by density: at density 2 the left padding is 10 px and the
                // right padding is -10 px.
                Control.SetPadding((int)Math.Round(5 * Resources.DisplayMetrics.Density), 0, (int)Math.Round(-5 * Resources.DisplayMetrics.Density), 0);
                Control.SetSingleLine(true);

                UpdateBackground();

            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            switch (e.PropertyName)
            {
                case nameof(DateControl.BackgroundColor):
                case nameof(DateControl.BorderColor):
                case nameof(DateControl.CornerRadius):
                    this.UpdateBackground();
                    break;
                case nameof(DateControl.TextColor):
                    base.Control.SetTextColor(base.Element.TextColor.ToAndroid());
                    break;
                case nameof(Font):
                case nameof(DateControl.FontSize):
                case nameof(DateControl.FontAttributes):
                    UpdateFont();
                    break;
                case nameof(Element):
                    break;
                default:
                    base.OnElementPropertyChanged(sender, e);
                    break;
            }
        }

        private void UpdateFont()
        {
            Control.Typeface = Font.OfSize(Element.FontFamily, Element.FontSize).WithAttributes(Element.FontAttributes).ToTypeface();
            // Size is set in sp, so it follows the user's font scale setting.
            Control.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)Element.FontSize);
        }

        private void UpdateBackground()
        {

            var native = new GradientDrawable();
            native.SetShape(ShapeType.Rectangle);
            native.SetColor(Element.BackgroundColor.ToAndroid());

            // CornerRadius is in dp and scaled to pixels, so 8 at density 2.5 gives 20 px. A null,
            // zero or negative radius gives square corners.
            native.SetCornerRadius(TypedElement?.CornerRadius is var r && r.HasValue && r.Value > 0 ? TypedElement.CornerRadius.Value * Resources.DisplayMetrics.Density : 0f);
            // A transparent border colour draws no stroke. Otherwise the stroke is one dp rounded
            // to whole pixels, so density 2.75 gives 3 px.
            if (TypedElement is { } dateControl && dateControl.BorderColor != Color.Transparent)
                native.SetStroke((int)Math.Round(Resources.DisplayMetrics.Density), dateControl.BorderColor.ToAndroid());
            // Each call builds a new drawable and replaces the previous background.
            Control.SetBackgroundDrawable(native);

        }
    }
}
