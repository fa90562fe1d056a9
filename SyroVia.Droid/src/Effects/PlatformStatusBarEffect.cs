/*
 * Applies a status bar colour and icon style to the hosting activity, reading both from attached
 * StatusBarEffect properties on the element. Both are set once on attach and again whenever the
 * matching attached property changes. Detaching leaves the last values in place.
 */
using System.ComponentModel;
using Xamarin.Forms.Platform.Android;
using SyroVia.Effects;

namespace SyroVia.Droid.Effects
{
    public class PlatformStatusBarEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            SetColor(StatusBarEffect.GetColor(Element));
            SetStyle(StatusBarEffect.GetStyle(Element));
        }

        protected override void OnDetached()
        {
        }

        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);

            if (args.PropertyName == StatusBarEffect.ColorProperty.PropertyName)
            {
                SetColor(StatusBarEffect.GetColor(Element));
            }
            else if (args.PropertyName == StatusBarEffect.StyleProperty.PropertyName)
            {
                SetStyle(StatusBarEffect.GetStyle(Element));
            }
        }

        private void SetColor(Xamarin.Forms.Color color)
        {
            // When BarStyle.IsSupported returns false, neither the colour nor the style is
            // changed.
            if (!BarStyle.IsSupported()) { return; }

            Activity.SetStatusBarColor(color.ToAndroid());
        }

        private void SetStyle(Xamarin.CommunityToolkit.Effects.StatusBarStyle style)
        {
            if (!BarStyle.IsSupported()) { return; }

            // DarkContent sets the LightStatusBar flag, which asks Android for dark icons on a
            // light bar. Any other style clears that flag.
            if (style == Xamarin.CommunityToolkit.Effects.StatusBarStyle.DarkContent)
            {
                BarStyle.AddBarAppearanceFlag(Activity, (Android.Views.StatusBarVisibility)Android.Views.SystemUiFlags.LightStatusBar);
            }
            else
            {
                BarStyle.RemoveBarAppearanceFlag(Activity, (Android.Views.StatusBarVisibility)Android.Views.SystemUiFlags.LightStatusBar);
            }
        }

        /// <summary>
        /// Uses the native control's context when there is one, else the container's. The cast
        /// throws InvalidCastException if the host is not a FormsAppCompatActivity.
        /// </summary>
        FormsAppCompatActivity Activity
        {
            get
            {
                if (Control != null)
                {
                    return (FormsAppCompatActivity)Control.Context;
                }

                return (FormsAppCompatActivity)Container.Context;
            }
        }
    }
}
