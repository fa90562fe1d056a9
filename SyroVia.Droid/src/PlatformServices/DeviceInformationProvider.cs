/*
 * Supplies screen metrics and a device identifier from Android. Sizes are converted from pixels to
 * density-independent units by dividing by the display density. Id reads the Build SERIAL field
 * through JNI and falls back to the secure Android ID when the serial is blank, "unknown" or "0".
 * A non-blank result is cached in the id field.
 */
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Java.Interop;
using Java.Lang;
using Plugin.CurrentActivity;
using Android.Provider;
using SyroVia.PlatformServices;
using Android.App;

namespace SyroVia.Droid.PlatformServices
{
    public class DeviceInformationProvider : IDeviceInformationProvider
    {
        /// <summary>
        /// Cache for Id. While it is blank, each read of Id resolves it again.
        /// </summary>
        string id = string.Empty;

        /// <summary>
        /// JNI accessor for the static fields of android.os.Build, used to read SERIAL directly.
        /// </summary>
        static JniPeerMembers buildMembers = new XAPeerMembers("android/os/Build", typeof(global::Android.OS.Build));

        public double ScaleFactor => Resources.System.DisplayMetrics.Density;

        /// <summary>
        /// Example: 1080 px wide at density 2.75 gives about 392.7 dp.
        /// </summary>
        public double ScreenWidth => Resources.System.DisplayMetrics.WidthPixels / Resources.System.DisplayMetrics.Density;

        public double ScreenHeight => Resources.System.DisplayMetrics.HeightPixels / Resources.System.DisplayMetrics.Density;

        public double StatusBarHeight
        {
            get
            {
                Resources resources = Application.Context.Resources;
                // Looks up the platform's status bar height dimension by name; GetIdentifier
                // returns 0 when no such resource exists.
                int resourceId = resources.GetIdentifier("status_bar_height", "dimen", "android");
                int height = resources.GetDimensionPixelSize(resourceId);
                return height / Resources.System.DisplayMetrics.Density;
            }
        }

        public double SoftButtonHeight
        {
            get
            {
                var resources = Application.Context.Resources;
                // Same lookup for the navigation bar height, also returned in dp.
                int resourceId = resources.GetIdentifier("navigation_bar_height", "dimen", "android");
                var height = resources.GetDimensionPixelSize(resourceId);
                return height / Resources.System.DisplayMetrics.Density;
            }
        }

        public string Id
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(id))
                {
                    return id;
                }

                id = GetSerialField();

                // The values "unknown" and "0" are treated like a blank serial and trigger the
                // fallback.
                if (string.IsNullOrWhiteSpace(id) || id == "unknown" || id == "0")
                {
                    try
                    {
                        // Prefers the current activity and falls back to the application context
                        // when no activity is tracked.
                        var context = CrossCurrentActivity.Current.Activity ?? global::Android.App.Application.Context;
                        id = Settings.Secure.GetString(context.ContentResolver, Settings.Secure.AndroidId);
                    }
                    catch (System.Exception ex)
                    {
                        // On failure, id keeps whatever serial was read above, possibly blank, and
                        // the next read tries again.
                        Log.Warn(nameof(DeviceInformationProvider), $"Unable to get id: {ex}");
                    }
                }
                return id;
            }
        }

        /// <summary>
        /// Returns the serial ID for the device, or an empty string if it cannot be read.
        /// </summary>
        private static string GetSerialField()
        {
            try
            {
                // The key names the field together with its JNI type signature, a Java String.
                var value = buildMembers.StaticFields.GetObjectValue("SERIAL.Ljava/lang/String;");
                return JNIEnv.GetString(value.Handle, JniHandleOwnership.TransferLocalRef);
            }
            catch
            {
                // Any failure becomes an empty string, which makes Id use the Android ID fallback.
                return string.Empty;
            }
        }
    }
}
