/*
 * Holds fixed, client-specific behaviour settings that the rest of the application reads through
 * static members: a per-platform app identifier map, an activation server URL constant, and a set
 * of boolean switches. Nothing here changes at run time, because each switch getter returns a
 * literal. Changing a client's behaviour therefore means editing the returned value in this class.
 */
using System.Collections.Generic;
using Xamarin.Essentials;
using Dalrinor;

namespace SyroVia.Features
{
    /// <summary>
    /// The configuration of the application behavior specific for a client's needs.
    /// </summary>
    internal static class FeatureSet
    {
        /// <summary>
        /// Gets the activation server URL.
        /// </summary>
        internal const string ActivationServerUrl = "https://activation.example";

        /// <summary>
        /// Keyed by DevicePlatform, with entries only for Android and iOS, so indexing with any
        /// other platform throws KeyNotFoundException; use TryGetValue where other platforms can
        /// occur.
        /// </summary>
        private static readonly IDictionary<DevicePlatform, string> appIdDictionary = new Dictionary<DevicePlatform, string>
        {
            [DevicePlatform.Android] = "com.pelnevo.problemclient",
            [DevicePlatform.iOS] = "pelnevo.WorkPackageMobile",
        };

        /// <summary>
        /// Gets the application identifier for each device type.
        /// </summary>
        /// <value>The application identifier for each device type.</value>
        internal static IDictionary<DevicePlatform, string> AppIds
        {
            get
            {
                // Returns the shared dictionary instance itself, so entries a caller adds or
                // removes are seen by every other caller.
                return appIdDictionary;
            }
        }

        internal static bool LogoutImmediatelyDefault
        {
            get
            {
                return true;
            }
        }

        internal static bool MenuViewIsSettingsEnabled
        {
            get
            {
                return true;
            }
        }

        internal static bool PinIsObscured
        {
            get
            {
                return true;
            }
        }
        internal static bool PinViewAllowPinReset
        {
            get
            {
                // PIN reset is the only switch in this class that is turned off.
                return false;
            }
        }
        internal static bool WelcomeViewIsMoreOptionsEnabled
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Groups the switches that apply only to the record download popup.
        /// </summary>
        internal static class RecordDownloadPopup
        {
            internal static bool AllowUserToContinueWorkingDuringRecordDownload
            {
                get
                {
                    return true;
                }
            }
        }
    }
}
