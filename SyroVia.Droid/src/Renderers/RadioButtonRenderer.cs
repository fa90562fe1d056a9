/*
 * Renders the app's own RadioButton as a native Android RadioButton and keeps the checked state in
 * sync in both directions. OnElementChanged creates the native control once and detaches handlers
 * from the old element. It then copies the new element's background, text, checked state, text
 * color and font, and subscribes to both change events. A native tap writes Control.Checked into
 * Element.IsChecked, and an element change writes back into Control.Checked. Property changes
 * reapply only the affected value.
 */
using System;
using System.ComponentModel;
using Android.Views;
using Xamarin.Forms.Platform.Android.AppCompat;
using FCRadioButton = SyroVia.Controls.RadioButton;
using RadioButton = Android.Widget.RadioButton;

using AContent = Android.Content.Context;
using AView = Android.Views.View;
using Android.Widget;
using AColor = Android.Graphics.Color;
using XColor = Xamarin.Forms.Color;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using SyroVia.Common;

namespace SyroVia.Droid.Renderers
{
    public class RadioButtonRenderer : Xamarin.Forms.Platform.Android.AppCompat.ViewRenderer<FCRadioButton, RadioButton>
    {
        public RadioButtonRenderer(AContent context) : base(context)
        {
        }

        /// <summary>
        /// Used when the runtime recreates the renderer from a Java handle; it does no setup.
        /// </summary>
        public RadioButtonRenderer(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        {
        }

        private void Control_CheckedChange(object sender, RadioButton.CheckedChangeEventArgs e)
        {
            // Writing the element raises IsCheckedChanged, which sets Control.Checked to the value
            // it already has. An Android CompoundButton fires CheckedChange only on an actual
            // change, which ends the round trip.
            Element.IsChecked = Control.Checked;
        }

        private void Element_IsCheckedChanged(object sender, EventArgs<bool> e)
        {
            // Ignores events that arrive after the element has been cleared.
            if (Element == null) return;
            Control.Checked = Element.IsChecked;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<FCRadioButton> e)
        {
            base.OnElementChanged(e);

            // The native control is created only once and is reused when the element is replaced.
            if (Control == null)
            {
                RadioButton control = new RadioButton(Context);
                SetNativeControl(control);
            }

            if (e.OldElement != null)
            {
                // Unsubscribes from any events on "OldElement" from a previous set event
                Control.CheckedChange -= Control_CheckedChange;
                e.OldElement.IsCheckedChanged -= Element_IsCheckedChanged;
            }

            if (e.NewElement != null)
            {
                // Element already refers to the new element at this point.
                Control.SetBackgroundColor(Element.BackgroundColor.ToAndroid());
                Control.Text = e.NewElement.Text;
                Control.Checked = e.NewElement.IsChecked;
                Control.SetTextColor(e.NewElement.TextColor.ToAndroid());
                UpdateFont();

                // Subscribed after the initial values are set, so setting Checked above does not
                // write back into the element.
                Control.CheckedChange += Control_CheckedChange;
                e.NewElement.IsCheckedChanged += Element_IsCheckedChanged;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                case nameof(Element.BackgroundColor):
                    Control.SetBackgroundColor(Element.BackgroundColor.ToAndroid());
                    break;
                case nameof(Element.Text):
                    Control.Text = Element.Text;
                    break;
                case nameof(Element.IsChecked):
                    // Also covered by Element_IsCheckedChanged; assigning the same value again
                    // raises no CheckedChange.
                    Control.Checked = Element.IsChecked;
                    break;
                case nameof(Element.TextColor):
                    Control.SetTextColor(Element.TextColor.ToAndroid());
                    break;
                case nameof(Element.FontFamily):
                case nameof(Element.FontSize):
                case nameof(Element.FontAttributes):
                    UpdateFont();
                    break;
                case nameof(Element):
                    break;
            }
        }

        void UpdateFont()
        {
            // Reads family, size and attributes together, so a change to any one of them reapplies
            // all three.
            Control.Typeface = Font.OfSize(Element.FontFamily, Element.FontSize).WithAttributes(Element.FontAttributes).ToTypeface();
            // The size is applied in sp, so it follows the user's font scale setting.
            Control.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)Element.FontSize);
        }
    }
}
