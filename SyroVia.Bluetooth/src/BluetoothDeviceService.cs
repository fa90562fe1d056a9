/*
 * Connects a shared BLE manager to registered capture targets. Registration records one active
 * device type and target; capture then either connects once to a known device, or runs an
 * automated background loop. The loop moves between Disconnected, Scanning and Connected in
 * _captureStatus, and BLE event handlers on other threads change that field to end its one-second
 * waits. StopCapture sets Closed and cancels the tokens to end the loop. Measurements and debug
 * text are marshalled to the UI thread, and for MMDC devices the screen wake lock is released
 * while capturing and acquired again on stop.
 */
using Plugin.BLE;
using System.Diagnostics;
using Xamarin.Forms;
using SyroVia.Data.Models;
using SyroVia.PlatformServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SyroVia.Bluetooth.Events;
using Plugin.BLE.Abstractions;
using SyroVia.Bluetooth.HealthDevices;
using SyroVia.Data.Repositories;
using System.Threading;
using System.Collections.Concurrent;
using SyroVia.Common;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth
{
    public partial class BluetoothDeviceCaptureService : IExternalDeviceCaptureService
    {
        /// <summary>
        /// Keyed by registration id; only ids starting with "Ble" are stored, and each id keeps
        /// every target added for it, repeats included.
        /// </summary>
        private readonly Dictionary<string, IList<IExternalDeviceCaptureTarget>>
            _captureTargets = new Dictionary<string, IList<IExternalDeviceCaptureTarget>>();

        private readonly object _lock = new object();

        /// <summary>
        /// Holds the type from the most recent registration that matched a switch case;
        /// StopCapture(true) resets it to None.
        /// </summary>
        private BleDeviceType _bluetoothDeviceType;
        /// <summary>
        /// The one target the capture methods act on, replaced only when a registration maps to a
        /// usable type.
        /// </summary>
        private IExternalDeviceCaptureTarget _captureTarget;
        /// <summary>
        /// Cancels the automated loop and its delays; a new source is made on each
        /// StartAutomatedCaptureAsync call.
        /// </summary>
        private CancellationTokenSource _connectTokenSource;
        /// <summary>
        /// Cancelled by the DeviceConnected handler to cut short the wait in ConnectToDeviceAsync,
        /// which reads that cancellation as a successful connection.
        /// </summary>
        private CancellationTokenSource _customConnectTokenSource;
        /// <summary>
        /// Written under _lock through SetStatus but read without it by the loop and the event
        /// handlers.
        /// </summary>
        private BluetoothDeviceCaptureStatus _captureStatus;
        /// <summary>
        /// Kept from StartAutomatedCaptureAsync so that ConnectToDeviceAsync can pass it to the
        /// manager.
        /// </summary>
        private IKeyValuePairProvider parameterProvider;
        /// <summary>
        /// How long each connect attempt waits for the connected event before it counts as failed.
        /// </summary>
        private TimeSpan _customDeviceConnectTimeInterval = TimeSpan.FromSeconds(5);

        public BluetoothDeviceCaptureService()
        {
        }

        /// <summary>
        /// An enum value that matches no case leaves _bluetoothDeviceType as it was. Registering
        /// Weight and then an unmapped value therefore still leaves Weight active.
        /// </summary>
        public void RegisterCaptureTarget(string id, Dalrinor.Protobuf.XBluetooth bluetoothDeviceType,
            IExternalDeviceCaptureTarget captureTarget)
        {
            switch (bluetoothDeviceType)
            {
                case Dalrinor.Protobuf.XBluetooth.Temperature:
                    _bluetoothDeviceType = BleDeviceType.Temperature;
                    break;
                case Dalrinor.Protobuf.XBluetooth.Weight:
                    _bluetoothDeviceType = BleDeviceType.Weight;
                    break;
                case Dalrinor.Protobuf.XBluetooth.PeakFlow:
                    _bluetoothDeviceType = BleDeviceType.PeakFlow;
                    break;
                case Dalrinor.Protobuf.XBluetooth.PulseOximeter:
                    _bluetoothDeviceType = BleDeviceType.PulseOximeter;
                    break;
                case Dalrinor.Protobuf.XBluetooth.BloodPressure:
                    _bluetoothDeviceType = BleDeviceType.BloodPressure;
                    break;
                case Dalrinor.Protobuf.XBluetooth.BloodGlucose:
                    _bluetoothDeviceType = BleDeviceType.BloodGlucose;
                    break;
                case Dalrinor.Protobuf.XBluetooth.ActivityMonitor:
                    _bluetoothDeviceType = BleDeviceType.ActivityMonitor;
                    break;
                case Dalrinor.Protobuf.XBluetooth.Ecg:
                    _bluetoothDeviceType = BleDeviceType.ECG;
                    break;

                case Dalrinor.Protobuf.XBluetooth.Mmdc:
                    _bluetoothDeviceType = BleDeviceType.MMDC;
                    break;
            }

            // The target is kept only for a nonzero enum value while a device type is active. A
            // later valid registration overwrites the earlier target.
            if ((bluetoothDeviceType != 0) &&
                (_bluetoothDeviceType != BleDeviceType.None))
            {
                _captureTarget = captureTarget;
            }

            // The prefix test ignores case and skips a null id, but the dictionary keys still
            // differ by case, so "ble1" and "BLE1" are separate entries.
            if (id?.StartsWith("Ble", StringComparison.OrdinalIgnoreCase) == true)
            {
                if (!_captureTargets.ContainsKey(id))
                {
                    _captureTargets.Add(id,
                        new List<IExternalDeviceCaptureTarget>());
                }

                _captureTargets[id].Add(captureTarget);
            }
        }

        public Task ShowCaptureSettingsAsync()
        {
            return NavigationService.Current.ShowAsync<Views.BluetoothDevicesView>(null, true);
        }

        /// <summary>
        /// Does nothing when no device type is registered; otherwise it passes the active type to
        /// the view as its "BluetoothDeviceType" parameter.
        /// </summary>
        public Task ShowDeviceCaptureSettingsAsync()
        {
            if (_bluetoothDeviceType == BleDeviceType.None)
            {
                return Task.CompletedTask;
            }

            if ((_bluetoothDeviceType == BleDeviceType.MMDC) &&
                ScreenWakeLock.Current.IsSupported())
            {
                ScreenWakeLock.Current.Release();
            }

            return NavigationService.Current.ShowAsync<Views.BluetoothDeviceView>(
                new Dictionary<string, object>
                {
                    ["BluetoothDeviceType"] = _bluetoothDeviceType
                }, true);
        }

        /// <summary>
        /// Makes a one-shot connect to the first known device of the registered type, without the
        /// automated loop or its status tracking.
        /// </summary>
        public async Task StartCaptureAsync(IKeyValuePairProvider parameterProvider)
        {
            if ((_captureTarget != null) && (_bluetoothDeviceType != BleDeviceType.None))
            {
                if ((_bluetoothDeviceType == BleDeviceType.MMDC) &&
                    ScreenWakeLock.Current.IsSupported())
                {
                    ScreenWakeLock.Current.Release();
                }

                if (await BleManager.Instance().InitialiseScannerAsync())
                {
                    var device = BleManager.Instance().KnownDevices().FirstOrDefault(IsCaptureDeviceType);

                    // Removing the handler before adding it keeps at most one subscription, so
                    // repeated calls do not deliver each measurement twice.
                    BleManager.Instance().DeviceMeasurementReceivedEvent -= CrossBleAdapter_MeasurementReceived;
                    BleManager.Instance().DeviceMeasurementReceivedEvent += CrossBleAdapter_MeasurementReceived;

                    BleManager.Instance().Connect(device, parameterProvider, true);
                }
            }
        }

        public async Task StartAutomatedCaptureAsync(IKeyValuePairProvider parameterProvider)
        {
            // Fresh token sources mean a cancellation left over from an earlier StopCapture cannot
            // end this run at once.
            _connectTokenSource?.Dispose();
            _connectTokenSource = new CancellationTokenSource();

            _customConnectTokenSource?.Dispose();
            _customConnectTokenSource = new CancellationTokenSource();

            SetStatus(BluetoothDeviceCaptureStatus.Disconnected);

            // Stored before the guard below, so it is set even when the method returns early.
            this.parameterProvider = parameterProvider;

            // The configuration is read before the try block, so a failure to deserialize it
            // reaches this method's caller.
            var isMmdcApp = await GetIsMmdcAppAsync();

            if ((_captureTarget == null) || (_bluetoothDeviceType == BleDeviceType.None))
            {
                return;
            }

            if ((_bluetoothDeviceType == BleDeviceType.MMDC) &&
                ScreenWakeLock.Current.IsSupported())
            {
                ScreenWakeLock.Current.Release();
            }

            DebugEvent("Starting automated capture.");

            // If the scanner cannot start, a location-permission callback restarts this whole
            // method once permission is granted. StopCapture unregisters that callback.
            if (!await BleManager.Instance().InitialiseScannerAsync())
            {
                DependencyService.Get<IPermissionService>().RegisterForStateChange(Permission.Location, async state =>
                {
                    if (state.State)
                    {
                        await StartAutomatedCaptureAsync(parameterProvider);
                    }
                });

                return;
            }

            DebugEvent("Bluetooth ready. Searching for devices.");

            // The loop runs on the thread pool, and awaiting it means this method completes only
            // after the loop exits or throws.
            await Task.Run(async () =>
            {
                try
                {
                    // Handlers are added here on each run and removed together in StopCapture.
                    BleManager.Instance().DeviceConnectedEvent += CrossBleAdapter_DeviceConnected;
                    BleManager.Instance().DeviceConnectFailEvent += CrossBleAdapter_DeviceConnectFail;
                    BleManager.Instance().DeviceMeasurementReceivedEvent += CrossBleAdapter_MeasurementReceived;

                    BleManager.Instance().DeviceDiscoveredEvent += CrossBleAdapter_CustomDeviceConnected;
                    BleManager.Instance().DeviceDisconnectedEvent += CrossBleAdapter_DeviceDisconnected;

                    BleManager.Instance().ScanningFinishedEvent += CrossBleAdapter_ScanStopped;
                    BleManager.Instance().BluetoothStateChangedEvent += CrossBleAdapter_StateChanged;

                    // Ends when StopCapture sets Closed or cancels the connect token.
                    while ((_captureStatus != BluetoothDeviceCaptureStatus.Closed) &&
                           (_connectTokenSource?.IsCancellationRequested == false))
                    {
                        var connected = false;
                        // The known device of the registered type is the one to connect to.
                        var device = BleManager.Instance().KnownDevices().FirstOrDefault(_ =>
                            _ != null && IsCaptureDeviceType(_));

                        // Devices with an empty Guid id are not tried.
                        if ((device != null) &&
                            (device.Id != Guid.Empty))
                        {
                            connected = await ConnectToDeviceAsync(device);
                        }

                        // After a connect, the loop polls every second until a handler moves the
                        // status off Connected (connect failure, Bluetooth state change or
                        // disconnect) or cancellation occurs.
                        if (connected)
                        {
                            SetStatus(BluetoothDeviceCaptureStatus.Connected);

                            while ((_captureStatus == BluetoothDeviceCaptureStatus.Connected) &&
                                   (_connectTokenSource?.IsCancellationRequested == false))
                            {
                                // A cancelled token makes Task.Delay throw, which leaves the loop
                                // through the catch block and skips the status reset and log after
                                // the loop.
                                await Task.Delay(1000, _connectTokenSource.Token);
                                DebugEvent("Waiting for measurements...");
                            }
                        }
                        else if ((_bluetoothDeviceType == BleDeviceType.MMDC) && isMmdcApp)
                        {
                            await Task.Delay(1000, _connectTokenSource.Token);
                            DebugEvent("Looking for new device on existing bonded list");
                        }
                        else if ((_bluetoothDeviceType == BleDeviceType.Temperature) &&
                                 (device != null) && (device.Id != Guid.Empty))
                        {
                            await Task.Delay(1000, _connectTokenSource.Token);
                            DebugEvent("Looking for new device on existing bonded list");
                        }
                        else
                        {
                            // Any scan still running is stopped before the status changes, so a
                            // new 10-second scan starts cleanly.
                            if (BleManager.Instance().IsScanning())
                            {
                                BleManager.Instance().StopScanning();
                            }

                            SetStatus(BluetoothDeviceCaptureStatus.Scanning);

                            // No scan starts while a measurement is in progress; the wait below
                            // then lasts until ScanningFinishedEvent fires or the loop is
                            // cancelled.
                            if (!BleManager.Instance().IsMeasurementInProgress())
                            {
                                // Devices found during this scan reach
                                // CrossBleAdapter_CustomDeviceConnected, which stamps them with
                                // the registered type so the next pass can find them in the known
                                // list.
                                BleManager.Instance().StartScanReturnImmediately(new TimeSpan(0, 0, 10));
                            }

                            // ScanningFinishedEvent resets Scanning to Disconnected, which ends this wait
                            // and lets the outer loop try the device list again.
                            while ((_captureStatus == BluetoothDeviceCaptureStatus.Scanning) &&
                                   (_connectTokenSource?.IsCancellationRequested == false))
                            {
                                await Task.Delay(1000, _connectTokenSource.Token);
                                DebugEvent("Scanning for devices...");
                            }
                        }
                    }

                    SetStatus(BluetoothDeviceCaptureStatus.Disconnected);
                    DebugEvent("Bluetooth Capture Closed.");
                }
                catch (Exception e)
                {
                    LogService.Error("Error starting automated capture.", e);
                }
            }, _connectTokenSource.Token);

            LogService.Debug("Automated capture finished.");
        }

        public void StopCapture(bool clearTargets)
        {
            if (_captureTarget != null && _bluetoothDeviceType != BleDeviceType.None)
            {
                // The permission callback is unregistered only when a capture was configured.
                DependencyService.Get<IPermissionService>().UnregisterForStateChange(Permission.Location);
            }

            // Copied before clearTargets can reset the field, so the MMDC wake lock is still
            // reacquired below.
            var deviceType = _bluetoothDeviceType;

            if (BleManager.Instance().IsBluetoothSupported())
            {
                // True only once automated capture has started. Cancelling, unsubscribing and
                // setting Closed here end its loop and abort any pending connect wait.
                if (_connectTokenSource != null)
                {
                    _connectTokenSource?.Cancel();

                    BleManager.Instance().DeviceConnectedEvent -= CrossBleAdapter_DeviceConnected;
                    BleManager.Instance().DeviceConnectFailEvent -= CrossBleAdapter_DeviceConnectFail;
                    BleManager.Instance().DeviceMeasurementReceivedEvent -= CrossBleAdapter_MeasurementReceived;
                    BleManager.Instance().DeviceDiscoveredEvent -= CrossBleAdapter_CustomDeviceConnected;
                    BleManager.Instance().DeviceDisconnectedEvent -= CrossBleAdapter_DeviceDisconnected;

                    BleManager.Instance().ScanningFinishedEvent -= CrossBleAdapter_ScanStopped;
                    BleManager.Instance().BluetoothStateChangedEvent -= CrossBleAdapter_StateChanged;

                    SetStatus(BluetoothDeviceCaptureStatus.Closed);
                    _customConnectTokenSource?.Cancel();
                }

                // Removed outside the token check because StartCaptureAsync subscribes this
                // handler without creating a token source.
                BleManager.Instance().DeviceMeasurementReceivedEvent -= CrossBleAdapter_MeasurementReceived;

                if (BleManager.Instance().IsScanning())
                {
                    BleManager.Instance().StopScanning();
                }

                // Clearing the registration makes later Start calls return early until a target is
                // registered again.
                if (clearTargets)
                {
                    _captureTarget = null;
                    _bluetoothDeviceType = BleDeviceType.None;
                    _captureTargets.Clear();
                }
            }

            // Runs even when Bluetooth is unsupported, so MMDC always gets the wake lock back.
            if ((deviceType == BleDeviceType.MMDC) &&
                ScreenWakeLock.Current.IsSupported())
            {
                ScreenWakeLock.Current.Acquire();
            }
        }

        /// <summary>
        /// Makes up to two attempts, and an attempt succeeds only if the DeviceConnected handler
        /// cancels the custom token within the 5-second wait. If Connect returns false the next
        /// attempt starts immediately without waiting. For example, a false result followed by a
        /// true result with no event in 5 seconds returns false.
        /// </summary>
        private async Task<bool> ConnectToDeviceAsync(IBleDevice device)
        {
            var attempt = 0;
            while (attempt < 2)
            {
                attempt++;

                if (!BleManager.Instance().Connect(
                        device, this.parameterProvider, false))
                {
                    continue;
                }

                // The cancellation exception is swallowed because cancellation here is the success
                // signal, which is checked just below.
                try
                {
                    await Task.Delay(_customDeviceConnectTimeInterval,
                        _customConnectTokenSource.Token);
                }
                catch (TaskCanceledException)
                {
                }

                // The cancelled source is replaced so that the next connect attempt has a live
                // token to wait on.
                if (_customConnectTokenSource?.IsCancellationRequested == true)
                {
                    _customConnectTokenSource?.Dispose();
                    _customConnectTokenSource = new CancellationTokenSource();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Manager events can arrive off the UI thread, so the measurement is handed to
        /// CaptureMeasurement on the main thread.
        /// </summary>
        private void CrossBleAdapter_MeasurementReceived(object sender, MeasurementEventArgs e)
        {
            ThreadHelper.RunOnMainThread(() => CaptureMeasurement(e));
        }

        private void CrossBleAdapter_DeviceConnected(object sender, DeviceEventArgs e)
        {
            // Cancelling wakes ConnectToDeviceAsync early and marks its attempt as connected.
            _customConnectTokenSource?.Cancel();
            DebugEvent("Device Connected");
        }

        private void CrossBleAdapter_DeviceConnectFail(object sender, DeviceEventArgs e)
        {
            // Dropping to Disconnected ends the loop's Connected wait, so the next pass tries to
            // connect again.
            SetStatus(BluetoothDeviceCaptureStatus.Disconnected);
            DebugEvent("Bluetooth Capture Closed.");
        }

        private void CrossBleAdapter_ScanStopped(object sender, EventArgs e)
        {
            // Only a Scanning status is reset, so a scan that finishes after a connection leaves
            // Connected in place.
            if (_captureStatus == BluetoothDeviceCaptureStatus.Scanning)
            {
                SetStatus(BluetoothDeviceCaptureStatus.Disconnected);
                DebugEvent("Bluetooth Capture Closed.");
            }
        }

        private void CrossBleAdapter_StateChanged(object sender, EventArgs e)
        {
            // Any Bluetooth state change during a connection drops the status so that the loop
            // reconnects.
            if (_captureStatus == BluetoothDeviceCaptureStatus.Connected)
            {
                SetStatus(BluetoothDeviceCaptureStatus.Disconnected);
                DebugEvent("Bluetooth Capture Closed.");
            }
        }

        /// <summary>
        /// Marks a newly discovered device with the registered type when the manager recognises its
        /// name for that type, so that KnownDevices returns it on the next loop pass.
        /// </summary>
        private async void CrossBleAdapter_CustomDeviceConnected(object sender, DeviceEventArgs e)
        {
            if ((_bluetoothDeviceType != BleDeviceType.None) &&
                BleManager.Instance().IsDeviceKnown(e?.Device?.Name, _bluetoothDeviceType))
            {
                await BleManager.Instance().StampKnownDeviceType(e.Device, _bluetoothDeviceType);
            }
        }

        private async void CrossBleAdapter_DeviceDisconnected(object sender, DeviceEventArgs e)
        {
            // Only a disconnect of a device of the registered type clears the connections and
            // bonds, then sets Disconnected so that the loop retries.
            if ((_bluetoothDeviceType != BleDeviceType.None) &&
                (e?.Device?.DeviceType == _bluetoothDeviceType))
            {
                BleManager.Instance().DisconnectAll();
                BleManager.Instance().DisconnectAll();
                await BleManager.Instance().ClearBondedDevices();

                SetStatus(BluetoothDeviceCaptureStatus.Disconnected);
                DebugEvent("Disconnected. Trying to reconnect...");
            }
        }

        private void SetStatus(BluetoothDeviceCaptureStatus status)
        {
            // Serialises writes from the loop thread and the event handlers.
            lock (_lock)
            {
                _captureStatus = status;
            }
        }

        private void DebugEvent(string data)
        {
            // Debug text is shown to the user as a measurement entry with empty outer fields and a
            // false flag, and is also logged.
            ShowMeasurements(new HealthDeviceMeasurements(new HealthDeviceMeasurement(
                    string.Empty, data, string.Empty), false));
            LogService.Debug("Bluetooth: " + data);
        }

        private void ShowMeasurements(HealthDeviceMeasurements measurements)
        {
            try
            {
                // Only exceptions raised while scheduling onto the main thread are caught here.
                ThreadHelper.RunOnMainThread(() => UpdateMeasurements(measurements));
            }
            catch (Exception e)
            {
                LogService.Error("Unable to update captured measurements.", e);
            }
        }

        private async Task<bool> GetIsMmdcAppAsync()
        {
            // Reads the stored XML configuration; a missing or blank value means false, and
            // ConnectionMode 1 means true.
            var connectionData = await new ConfigurationRepository()
                .GetStringAsync(ConfigurationKey.MmdcAppConfiguration);

            var isMmdcApp = false;
            if (!string.IsNullOrWhiteSpace(connectionData))
            {
                System.Xml.Serialization.XmlSerializer serializer =
                    new System.Xml.Serialization.XmlSerializer(typeof(MmdcAppConfiguration));

                using (System.IO.TextReader reader = new System.IO.StringReader(connectionData))
                {
                    MmdcAppConfiguration connConfig =
                        (MmdcAppConfiguration) serializer.Deserialize(reader);

                    isMmdcApp = connConfig.ConnectionMode == 1;
                }
            }

            return isMmdcApp;
        }

        /// <summary>
        /// Used by both captures to pick the first known device of the registered type; a null
        /// result is passed on unchanged.
        /// </summary>
        private bool IsCaptureDeviceType(BleDevice device)
        {
            return device.DeviceType == _bluetoothDeviceType;
        }
    }

    /// <summary>
    /// Disconnected is the default value. Closed is set only by StopCapture and is the state that
    /// ends the automated loop.
    /// </summary>
    public enum BluetoothDeviceCaptureStatus
    {
        Disconnected,
        Scanning,
        Connected,
        Closed
    }
}
