/*
 * Lists nearby devices from BleManager discovery events and lets the user pick one, which is then
 * stamped as an MMDC; what happens next depends on that device's later disconnect. A private scan
 * state links these steps. Discovery events are dropped while identifying or closing, and
 * disconnects are acted on only while identifying. On an MMDC disconnect the stored connection
 * mode is applied, then a dialog either opens the options view with the device or stops monitoring
 * and dismisses the page; any other device type gets an error alert. Handlers that may run off the
 * main thread route list and property changes through ThreadHelper.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.ObjectModel;
using SyroVia.Bluetooth.Events;
using SyroVia.Common;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.Data.Models;
using System.Xml.Serialization;
using System.IO;
using SyroVia.Bluetooth.Views;
using System.Windows.Input;
using SyroVia.Localisation;

namespace SyroVia.Bluetooth.ViewModels
{
    /// <summary>
    /// View model for picking a measurement device: scans, identifies the chosen one manually, then
    /// waits for its disconnect before offering the options screen. It subscribes to the shared
    /// BleManager events in the constructor, so StopMonitoring or Dispose must run to release
    /// the instance.
    /// </summary>
    public class MmdcDevicesViewModel : BluetoothViewModelBase, IDisposable
    {
        private IBleDevice _selectedDevice;
        private ObservableCollection<IBleDevice> _availableDevices = new ObservableCollection<IBleDevice>();
        private bool _disposed;
        /// <summary>
        /// Passed to every scan start below, so each start, including the restart after each
        /// discovery, asks for 30 seconds.
        /// </summary>
        private readonly TimeSpan _scanTime = new TimeSpan(0, 0, 30);
        /// <summary>
        /// Gates the event handlers: discovery is ignored in Identifying and Closing, and
        /// disconnects are handled only in Identifying.
        /// </summary>
        private MmdcScanState _mmdcState;

        private readonly ICommand selectDeviceCommand;
        public ICommand SelectDeviceCommand => selectDeviceCommand;

        private readonly ICommand doneCommand;
        public ICommand DoneCommand => doneCommand;

        public IBleDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set { SetProperty(ref _selectedDevice, value); }
        }

        public ObservableCollection<IBleDevice> AvailableDevices
        {
            get { return _availableDevices; }
            set { _availableDevices = value; }
        }

        public MmdcDevicesViewModel()
        {
            doneCommand = new Command(HandleDoneCommand);
            // The parameter must be the concrete BleDevice, while the bound list holds IBleDevice
            // values.
            selectDeviceCommand = new AsyncCommand<BleDevice>(HandleSelectDeviceCommand);
            _mmdcState = MmdcScanState.None;
            BleManager.Instance().DeviceDiscoveredEvent += HandleDiscoveredPeripheral;
            BleManager.Instance().DeviceIdentifiedEvent += HandleDeviceIdentified;
            BleManager.Instance().DeviceDisconnectedEvent += HandleDeviceDisconnected;
        }

        #region Command Handlers

        /// <summary>
        /// The state becomes Identifying before the stamp is awaited, so the disconnect that
        /// follows identification reaches the logic in HandleDeviceDisconnected; IsBusy stays true
        /// until that handler clears it.
        /// </summary>
        private async Task HandleSelectDeviceCommand(BleDevice device)
        {
            ActivityMonitor.Current.NotifyActivity();
            if (_mmdcState == MmdcScanState.Scanning)
            {
                LogService.Debug("Stopping the scan to identify the selected device");
                BleManager.Instance().StopScanning();
            }
            _mmdcState = MmdcScanState.Identifying;
            IsBusy = true;
            await Task.Delay(100); // add a short delay, to allow the check marks to be updated, as MMDCs are identified quite quickly

            // We identify the peripheral manually, to ensure it is activated
            await BleManager.Instance().StampKnownDeviceType(device, BleDeviceType.MMDC);
        }

        /// <summary>
        /// StopMonitoring runs before Dismiss, so any active scan is stopped and the BleManager
        /// handlers are removed before the page leaves.
        /// </summary>
        private void HandleDoneCommand()
        {
            ActivityMonitor.Current.NotifyActivity();
            StopMonitoring();
            // the super steps back
            base.Dismiss();
        }

        #endregion

        #region Event Handlers

        protected override void OnBluetoothEnabled(IDictionary<string, object> arguments)
        {
            base.OnBluetoothEnabled(arguments);
            // Started without waiting, so enabling Bluetooth does not block the caller;
            // ProcessBluetoothOn runs on the main thread, as it updates the bound list.
            _ = ThreadHelper.RunOnMainThreadAsync<Task>(ProcessBluetoothOn);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            ActivityMonitor.Current.NotifyActivity();
            // Returning to the page during a scan keeps the current list and selection; otherwise
            // the list is reset and a new scan starts.
            // Until the scanner is initialised its first short scan finds the devices.
            if (_mmdcState == MmdcScanState.Scanning || !BleManager.Instance().IsScannerInitialised()) return;

            AvailableDevices.Clear();
            SelectedDevice = null;
            // Any scan still running is stopped before the state becomes Scanning and a fresh
            // 30-second scan begins with an empty list.
            BleManager.Instance().StopScanning();
            _mmdcState = MmdcScanState.Scanning;
            BleManager.Instance().StartScanReturnImmediately(_scanTime);
        }

        /// <summary>
        /// The arguments are cast to DeviceEventArgs, so any other event argument type throws. Each
        /// accepted discovery also sets Scanning, even from None, and starts the scan again.
        /// </summary>
        private void HandleDiscoveredPeripheral(object sender, EventArgs e)
        {
            if (_mmdcState == MmdcScanState.Identifying || _mmdcState == MmdcScanState.Closing) return;

            ActivityMonitor.Current.NotifyActivity();
            // The device found is listed once.
            var device = ((DeviceEventArgs)e).Device;
            ThreadHelper.RunOnMainThread(() =>
            {
                // Duplicates are matched by Id: with devices A and B listed, a second event for A
                // finds a match and adds nothing.
                if (AvailableDevices.All(d => d.Id != device.Id)) AvailableDevices.Add(device);
            });
            _mmdcState = MmdcScanState.Scanning;
            BleManager.Instance().StartScanReturnImmediately(_scanTime);
        }

        /// <summary>
        /// Runs in every state, so any identification reported by BleManager replaces the
        /// selection.
        /// </summary>
        private void HandleDeviceIdentified(object sender, DeviceEventArgs e)
        {
            ThreadHelper.RunOnMainThread(() =>
            {
                SelectedDevice = e.Device;
            });
        }

        /// <summary>
        /// As an async void handler nothing awaits it, so failures are caught below rather than
        /// reaching the caller. The state is left as Identifying after the dialogs.
        /// </summary>
        private async void HandleDeviceDisconnected(object sender, DeviceEventArgs e)
        {
            if (_mmdcState != MmdcScanState.Identifying) return;

            ThreadHelper.RunOnMainThread(() => IsBusy = false);
            var device = e.Device;

            try
            {
                // A null device or a non-MMDC type goes to the error branch, which uses
                // null-conditional access for that reason.
                if (device != null && device.DeviceType == BleDeviceType.MMDC)
                {
                    // it could be a remote connection...
                    SelectedDevice = device;
                    // ApplyConnectionMode is awaited, so the preference is applied before the
                    // dialog below appears and exceptions from it reach the surrounding try.
                    await ApplyConnectionMode();

                    // RunOnMainThreadAsync yields a task of a task here, and Unwrap makes result
                    // the dialog's bool; true leads to the options view, false stops monitoring
                    // and dismisses the page.
                    var result = await ThreadHelper.RunOnMainThreadAsync<Task<bool>>(async () =>
                        await DialogService.DisplayAlert
                        (
                            AppResources.MmdcDeviceSelection,
                            string.Format(AppResources.MmdcDeviceUpdated, SelectedDevice.Name),
                            AppResources.Continue,
                            AppResources.Return
                        )).Unwrap();

                    if (result)
                    {
                        await ThreadHelper.RunOnMainThreadAsync<Task>(HandleValidDevice);
                    }
                    else
                    {
                        HandleDoneCommand();
                    }
                }
                else
                {
                    // With a null device the type passed for naming is null as well.
                    var deviceType = BleDeviceHelper.BleDeviceTypeName(device?.DeviceType);
                    var message = string.Format(AppResources.CannotUseDevice, e.Device?.Name, BleDeviceType.MMDC, deviceType);
                    await ThreadHelper.RunOnMainThreadAsync<Task>(() => HandleInvalidDevice(message)).Unwrap();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the configuration read, the disconnect wait, the dialogs or
                // navigation ends here and is shown as a communication error.
                LogService.Error($"Cannot move to next screen after {BleDeviceType.MMDC} disconnect", ex);
                await ThreadHelper.RunOnMainThreadAsync<Task>(() =>
                    DialogService.DisplayAlert(AppResources.BluetoothConnection, AppResources.CannotCommunicateWithDevice, AppResources.OK)).Unwrap();
            }
        }

        /// <summary>
        /// Only an Automatic mode read from the stored XML can disconnect devices; an empty or
        /// whitespace value, or any other mode, leaves connections alone.
        /// </summary>
        private async Task ApplyConnectionMode()
        {
            var configurationRepository = new ConfigurationRepository();
            var value = await configurationRepository.GetStringAsync(ConfigurationKey.MmdcAppConfiguration);
            var isAutomatic = false;
            if (!string.IsNullOrWhiteSpace(value))
            {
                var serializer = new XmlSerializer(typeof(MmdcAppConfiguration));
                using var stringReader = new StringReader(value);
                var config = (MmdcAppConfiguration)serializer.Deserialize(stringReader);
                isAutomatic = config.ConnectionMode == MmdcConnectionMode.Automatic;
            }

            // The check compares IBleDevice references. Example: Automatic, first connected MMDC
            // is X, selected is Y, so all are disconnected. With no MMDC connected, FirstOrDefault
            // gives null, which also differs from a non-null selection.
            if (isAutomatic && BleManager.Instance().ConnectedPeripherals().FirstOrDefault(a => a.DeviceType == BleDeviceType.MMDC) != SelectedDevice)
            {
                // disconnect from the selected MMDC...
                BleManager.Instance().DisconnectAll();
                // Awaited so the disconnect has been waited on before the caller shows its dialog.
                await BleManager.Instance().IsConnected();
            }
        }

        /// <summary>
        /// If BleManager is already scanning, the current list is kept and the scan restarted;
        /// otherwise the list is rebuilt from BleManager's known devices.
        /// </summary>
        private async Task ProcessBluetoothOn()
        {
            await BleManager.Instance().InitialiseScannerAsync();

            if (BleManager.Instance().IsScanning())
            {
                _mmdcState = MmdcScanState.Scanning;
                BleManager.Instance().StartScanReturnImmediately(_scanTime);
                return;
            }

            AvailableDevices.Clear();
            foreach (var device in BleManager.Instance().BleDevices())
            {
                if (string.IsNullOrEmpty(device.Name))
                {
                    // The fallback name is written onto the device object itself, not only onto
                    // the displayed copy.
                    device.Name = AppResources.Unknown;
                }

                AvailableDevices.Add(device);
            }
        }

        /// <summary>
        /// Setting Closing first makes late discovery events return early instead of adding devices
        /// or restarting the scan. In Identifying or None no scan is stopped and the state is kept.
        /// </summary>
        private void StopMonitoring()
        {
            if (_mmdcState == MmdcScanState.Scanning)
            {
                _mmdcState = MmdcScanState.Closing;
                BleManager.Instance().StopScanning();
            }

            // Unsubscribing here releases this instance from the shared BleManager; Dispose
            // repeats these removals, which has no effect if they are already gone.
            BleManager.Instance().DeviceDiscoveredEvent -= HandleDiscoveredPeripheral;
            BleManager.Instance().DeviceIdentifiedEvent -= HandleDeviceIdentified;
            BleManager.Instance().DeviceDisconnectedEvent -= HandleDeviceDisconnected;
        }

        #endregion

        #region Dialog Handlers

        /// <summary>
        /// The selected device travels to MmdcOptionsView under the MmdcDevice navigation key.
        /// </summary>
        private async Task HandleValidDevice()
        {
            var options = new Dictionary<string, object>()
            {
                [NavigationParameter.MmdcDevice] = SelectedDevice
            };

            await NavigationService.Current.ShowAsync<MmdcOptionsView>(options, true);
        }

        private async Task HandleInvalidDevice(string message)
        {
            await DialogService.DisplayAlert(AppResources.BluetoothConnection, message, AppResources.OK);
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// The _disposed flag makes repeat calls do nothing; the removals run whatever the value of
        /// disposing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                BleManager.Instance().DeviceDiscoveredEvent -= HandleDiscoveredPeripheral;
                BleManager.Instance().DeviceIdentifiedEvent -= HandleDeviceIdentified;
                BleManager.Instance().DeviceDisconnectedEvent -= HandleDeviceDisconnected;

                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Follows the standard dispose pattern, telling the garbage collector that no
            // finalizer run is needed for this instance.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
