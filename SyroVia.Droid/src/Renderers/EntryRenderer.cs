/*
 * Customizes the native Android entry control behind Forms entries. When an element attaches, it
 * pads the text, applies the text color and a drawn background, and installs a
 * RestrictedSelectionActionCallback. The background is a GradientDrawable built from the element's
 * background color. When the element implements IFormControl, its BorderColor and CornerRadius are
 * also applied. Property changes are routed to the matching update method.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using AEntryRenderer = Xamarin.Forms.Platform.Android.EntryRenderer;
using XColor = Xamarin.Forms.Color;

namespace SyroVia.Droid.Renderers
{
    class EntryRenderer : AEntryRenderer
    {
        /// <summary>
        /// Null when the element does not implement IFormControl; UpdateBackground then draws no
        /// border and square corners.
        /// </summary>
        FormControls.IFormControl TypedElement => Element as FormControls.IFormControl;

        public EntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // Resolves the offset of the text to the left of the entry box.
                int leftPadding = (int)Math.Round(5 * Resources.DisplayMetrics.Density);
                // Example: at density 2.0 this gives 10 px on the left and -10 px on the right.
                int rightPadding = (int)Math.Round(-5 * Resources.DisplayMetrics.Density);
                Control.SetPadding(leftPadding, 0, rightPadding, 0);

                SetTextColor();
                UpdateBackground();
                // Replaces the callback that builds the text selection action menu.
                Control.CustomSelectionActionModeCallback = new RestrictedSelectionActionCallback();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Most cases listed here do not reach the base handler. Only IsEnabled and the default
            // case pass a property on to it.
            switch (e.PropertyName)
            {
                case nameof(Entry.BackgroundColor):
                // These names are given as strings because the properties belong to IFormControl,
                // not Entry.
                case "BorderColor":
                case "CornerRadius":
                    this.UpdateBackground();
                    break;
                case nameof(Entry.TextColor):
                    this.SetTextColor();
                    break;
                case nameof(Entry.IsEnabled):
                    // The base handler runs first so the native enabled state is updated before
                    // background and text color are reapplied.
                    base.OnElementPropertyChanged(sender, e);
                    this.UpdateBackground();
                    this.SetTextColor();
                    break;
                case "Font":
                case nameof(Entry.FontFamily):
                case nameof(Entry.FontSize):
                case nameof(Entry.FontAttributes):
                    this.UpdateFont();
                    break;
                // Listed here only so that it does not fall through to the base handler.
                case nameof(Element):
                    break;
                default:
                    base.OnElementPropertyChanged(sender, e);
                    break;
            }
        }

        void SetTextColor()
        {
            Control.SetTextColor(Element.TextColor.ToAndroid());
        }

        void UpdateFont()
        {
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

            // Converts the radius from dp to px; a missing, zero or negative radius gives square
            // corners. Example: CornerRadius 4 at density 3 gives 12 px.
            border.SetCornerRadius((TypedElement?.CornerRadius.HasValue ?? false) && (TypedElement?.CornerRadius.Value > 0) ? TypedElement.CornerRadius.Value * Resources.DisplayMetrics.Density : 0);
            if (TypedElement != null && TypedElement.BorderColor != XColor.Transparent)
            {
                // The stroke is one dp wide, rounded to whole pixels; a transparent border color
                // draws no stroke.
                border.SetStroke((int)Math.Round(Resources.DisplayMetrics.Density), TypedElement.BorderColor.ToAndroid());
            }
            Control.SetBackgroundDrawable(border);
        }
    }
}
