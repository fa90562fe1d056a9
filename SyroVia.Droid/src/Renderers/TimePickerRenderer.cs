/*
 * Customizes the native Android time picker control. When an element attaches, it pads the text,
 * keeps it on one line and draws the background. The background is a GradientDrawable built from
 * the element's background color. When the element is a TimeControl, its BorderColor and
 * CornerRadius are also applied. Property changes first go to the base handler and are then routed
 * to the matching update method.
 */
using System;
using System.ComponentModel;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using ATimePickerRenderer = Xamarin.Forms.Platform.Android.TimePickerRenderer;
using XColor = Xamarin.Forms.Color;

namespace SyroVia.Droid.Renderers
{
    class TimePickerRenderer : ATimePickerRenderer
    {
        /// <summary>
        /// Null when the element is a plain TimePicker; UpdateBackground then draws square corners
        /// and no border.
        /// </summary>
        FormControls.TimeControl TypedElement => Element as FormControls.TimeControl;

        public TimePickerRenderer(Android.Content.Context context) : base(context)
        {
        }

        /// <summary>
        /// Used when the runtime recreates the renderer from a Java handle; it does no setup.
        /// </summary>
        public TimePickerRenderer(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.TimePicker> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // Resolves the offset of the text to the left of the entry box.
                int leftPadding = (int)Math.Round(5 * Resources.DisplayMetrics.Density);
                // Example: at density 3.0 this gives 15 px on the left and -15 px on the right.
                int rightPadding = (int)Math.Round(-5 * Resources.DisplayMetrics.Density);
                Control.SetPadding(leftPadding, 0, rightPadding, 0);
                Control.SetSingleLine(true);
                this.UpdateBackground();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                case nameof(TimePicker.BackgroundColor):
                // These names are given as strings because the properties belong to TimeControl,
                // not TimePicker.
                case "BorderColor":
                case "CornerRadius":
                    this.UpdateBackground();
                    break;
                case nameof(TimePicker.TextColor):
                    Control.SetTextColor(Element.TextColor.ToAndroid());
                    break;
                case "Font":
                case nameof(TimePicker.FontSize):
                case nameof(TimePicker.FontAttributes):
                    this.UpdateFont();
                    break;
                case nameof(Element):
                    break;
                default:
                    base.OnElementPropertyChanged(sender, e);
                    break;
            }
        }

        void UpdateFont()
        {
            // Reads family, size and attributes together, so any font change reapplies all three.
            Control.Typeface = Font.OfSize(Element.FontFamily, Element.FontSize).WithAttributes(Element.FontAttributes).ToTypeface();
            // The size is applied in sp, so it follows the user's font scale setting.
            Control.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)Element.FontSize);
        }

        void UpdateBackground()
        {
            // A new drawable is built on every call and replaces the previous background.
            GradientDrawable border = new GradientDrawable();
            border.SetShape(ShapeType.Rectangle);
            border.SetColor(Element.BackgroundColor.ToAndroid());

            // A missing or non-positive radius gives 0. Otherwise dp are converted to px, for
            // example CornerRadius 6 at density 2 gives 12 px.
            border.SetCornerRadius((TypedElement?.CornerRadius.HasValue ?? false) && (TypedElement?.CornerRadius.Value > 0) ? TypedElement.CornerRadius.Value * Resources.DisplayMetrics.Density : 0);
            if (TypedElement != null && TypedElement.BorderColor != XColor.Transparent)
            {
                // The stroke is one dp wide, rounded to whole pixels; it is skipped when the
                // border color is transparent.
                border.SetStroke((int)Math.Round(Resources.DisplayMetrics.Density), TypedElement.BorderColor.ToAndroid());
            }
            Control.SetBackgroundDrawable(border);
        }
    }
}
