/*
 * Checks and requests the location and Bluetooth runtime permissions through Xamarin.Essentials,
 * and passes Bluetooth on/off changes to a registered callback. CheckAccessAsync picks the check
 * for the requested permission. Each check reads the current status and prompts the user only when
 * access is not already granted. Below API 31 the Bluetooth state reflects whether the adapter is
 * available and on rather than a permission, and a Bluetooth check also checks location. Callbacks
 * are stored in a dictionary keyed by permission, which the BLE StateChanged handler reads.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.OS;
using Plugin.BLE;
using Plugin.BLE.Abstractions.EventArgs;
using Xamarin.Essentials;
using IPermissionService = SyroVia.PlatformServices.IPermissionService;
using XPermission = SyroVia.PlatformServices.Permission;
using XPermissionState = SyroVia.PlatformServices.PermissionState;
using XLogService = SyroVia.Diagnostics.LogService;

namespace SyroVia.Droid.PlatformServices
{
    public class AndroidPermissionService : IPermissionService
    {
        /// <summary>
        /// Holds at most one callback per permission, and registering again replaces it. Only
        /// Bluetooth is ever stored.
        /// </summary>
        readonly IDictionary<XPermission, Action<XPermissionState>> onPermissionStateChangeRegistrations;

        public AndroidPermissionService()
        {
            onPermissionStateChangeRegistrations = new Dictionary<XPermission, Action<XPermissionState>>();
        }

        /// <summary>
        /// Returns granted without prompting when access is already granted. Otherwise it requests
        /// LocationWhenInUse and reports the user's answer.
        /// </summary>
        async Task<XPermissionState> CheckHasLocationAccess()
        {
            var status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
            if (status != PermissionStatus.Granted)
            {
                var info = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
                return new XPermissionState(XPermission.Location, info == PermissionStatus.Granted);
            }
            return new XPermissionState(XPermission.Location, true);
        }

        async Task<XPermissionState> CheckHasBluetoothAccess()
        {
            // Before API 31 the result means the adapter is present and switched on, not that a
            // permission was granted. A device with Bluetooth turned off reports false.
            if ((int)Build.VERSION.SdkInt < 31)
            {
                return new XPermissionState(XPermission.Bluetooth, CrossBluetoothLE.Current.IsAvailable && CrossBluetoothLE.Current.IsOn);
            }
            // From API 31 on, the scan and connect permissions listed in BLEPermission are checked
            // and, if needed, requested.
            var status = await Permissions.CheckStatusAsync<BLEPermission>();
            if (status != PermissionStatus.Granted)
            {
                var info = await Permissions.RequestAsync<BLEPermission>();
                return new XPermissionState(XPermission.Bluetooth, info == PermissionStatus.Granted);
            }
            return new XPermissionState(XPermission.Bluetooth, true);
        }

        public async Task<IEnumerable<XPermissionState>> CheckAccessAsync(XPermission permission)
        {
            switch (permission)
            {
                case XPermission.Location:
                {
                    // Location is required for BLE API < S and everyone needs location for Maps etc.
                    var result = await CheckHasLocationAccess();
                    return new[]
                    {
                        result
                    };
                }
                case XPermission.Bluetooth:
                {
                    var btResult = await CheckHasBluetoothAccess();
                    // Below API 31 the result holds two states, location first and Bluetooth
                    // second, so callers must inspect each entry.
                    if ((int)Build.VERSION.SdkInt < 31)
                    {
                        var locResult = await CheckHasLocationAccess();
                        return new[]
                        {
                            locResult,
                            btResult
                        };
                    }
                    return new[]
                    {
                        btResult
                    };
                }
                default:
                {
                    // Thrown for any permission value not handled above.
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        public void RegisterForStateChange(XPermission permission, Action<XPermissionState> onPermissionStateChange)
        {
            switch (permission)
            {
                // Location state changes are not tracked, so registering for them stores nothing.
                case XPermission.Location:
                    break;
                case XPermission.Bluetooth:
                    onPermissionStateChangeRegistrations[permission] = onPermissionStateChange;
                    // Each call adds the handler again. Two registrations therefore mean two
                    // invocations per change, and one unregister removes only one subscription.
                    CrossBluetoothLE.Current.StateChanged += OnCurrentStateChanged;
                    break;
            }
        }

        public void UnregisterForStateChange(XPermission permission)
        {
            switch (permission)
            {
                case XPermission.Location:
                    break;
                case XPermission.Bluetooth:
                    // Unsubscribes before removing the callback, so a change arriving in between
                    // still finds it.
                    CrossBluetoothLE.Current.StateChanged -= OnCurrentStateChanged;
                    onPermissionStateChangeRegistrations.Remove(permission);
                    break;
            }
        }

        /// <summary>
        /// Reports Bluetooth as granted only when the new adapter state is On. Any other state,
        /// such as turning on or off, reports false.
        /// </summary>
        private void OnCurrentStateChanged(object sender, BluetoothStateChangedArgs e)
        {
            XLogService.Debug($"BLE State changed from: {e.OldState} to: {e.NewState}");
            if (onPermissionStateChangeRegistrations.TryGetValue(XPermission.Bluetooth, out var onPermissionStateChange))
            {
                onPermissionStateChange(new XPermissionState(XPermission.Bluetooth, e.NewState == Plugin.BLE.Abstractions.Contracts.BluetoothState.On));
            }
            else
            {
                // Reached if StateChanged fires while no Bluetooth callback is stored.
                XLogService.Error("Unable to find the registered Bluetooth callback.");
            }
        }
    }

    /// <summary>
    /// Runtime permission set for Bluetooth on API 31 and later: scan and connect, both marked as
    /// runtime permissions.
    /// </summary>
    public class BLEPermission : Permissions.BasePlatformPermission
    {
        public override (string androidPermission, bool isRuntime)[] RequiredPermissions => new List<(string androidPermission, bool isRuntime)>
        {
            (global::Android.Manifest.Permission.BluetoothScan, true),
            (global::Android.Manifest.Permission.BluetoothConnect, true),
        }.ToArray();
    }
}
