using Android.App;
using Android.OS;
using Android.Views;

namespace SyroVia.Droid.Effects
{
    /// <summary>
    /// Sets and clears appearance flags of the activity's system bars. Light bar icons came with
    /// Marshmallow, so older versions report no support.
    /// </summary>
    public static class BarStyle
    {
        public static bool IsSupported() => Build.VERSION.SdkInt >= BuildVersionCodes.M;

        public static void AddBarAppearanceFlag(Activity activity, StatusBarVisibility flag)
        {
            activity.Window.DecorView.SystemUiVisibility |= flag;
        }

        public static void RemoveBarAppearanceFlag(Activity activity, StatusBarVisibility flag)
        {
            activity.Window.DecorView.SystemUiVisibility &= ~flag;
        }
    }
}
