using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SyroVia.Bluetooth.Events;
using SyroVia.Bluetooth.Views;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;
using SyroVia.Localisation;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using SyroVia.Common;

namespace SyroVia.Bluetooth.ViewModels
{
    /// <summary>
    /// View model for choosing a measuring device of a required type. It subscribes to three
    /// BleManager events in the constructor; these are removed in OnDone and in Dispose, so
    /// the manager singleton does not keep this instance alive after the view closes.
    /// </summary>
    public class BluetoothDeviceViewModel : BluetoothViewModelBase, IDisposable
    {
        // ------------------------------------------------------------------------------------------------
        //  PRIVATE DATA
        // ------------------------------------------------------------------------------------------------

        private IBleDevice _selectedDevice;
        private BleDeviceType _deviceType;
        private bool _disposedValue;
        private readonly TimeSpan _scanDelay = new TimeSpan(0, 0, 30);
        private BTScanState _state;

        private readonly ICommand _scanCommand;
        private readonly ICommand _done;
        private readonly ICommand _viewDeviceDetailsCommand;
        private readonly ICommand _selectDeviceCommand;

        // ------------------------------------------------------------------------------------------------
        // CONSTRUCTORS
        // ------------------------------------------------------------------------------------------------

        public BluetoothDeviceViewModel()
        {
            _viewDeviceDetailsCommand = new AsyncCommand<BleDevice>(OnViewDeviceDetails);
            _scanCommand              = new Command(OnScan);
            _done                     = new Command(OnDone);
            _selectDeviceCommand      = new AsyncCommand<BleDevice>(OnSelectDevice);

            State                       = BTScanState.None;

            // The method group OnScan resolves to the (object, EventArgs) overload here; the
            // parameterless OnScan is the one bound to the scan button.
            BleManager.Instance().ScanningFinishedEvent += OnScan;
            BleManager.Instance().DeviceDiscoveredEvent += OnBleCallback;
            BleManager.Instance().DeviceIdentifiedEvent += OnDeviceDiscovered;
        }

        // ------------------------------------------------------------------------------------------------
        // PUBLIC PROPERTIES
        // ------------------------------------------------------------------------------------------------

        public ICommand ViewDeviceDetailsCommand => _viewDeviceDetailsCommand;
        public ICommand ScanCommand              => _scanCommand;
        public ICommand DoneCommand              => _done;
        public ICommand SelectDeviceCommand      => _selectDeviceCommand;

        // ------------------------------------------------------------------------------------------------

        public IBleDevice SelectedDevice
        {
            get => _selectedDevice;

            set
            {
                SetProperty(ref _selectedDevice, value);
                OnPropertyChanged(nameof(DeviceTypeValid));
            }
        }

        public BleDeviceType DeviceType
        {
            get => _deviceType;

            set
            {
                SetProperty(ref _deviceType, value);
                OnPropertyChanged(nameof(DeviceDescription));
            }
        }

        public BTScanState State
        {
            get => _state;

            set
            {
                SetProperty(ref _state, value);

                OnPropertyChanged(nameof(ScanInProgress));
                OnPropertyChanged(nameof(DeviceScanStatus));
            }
        }

        public string DeviceDescription => BleDeviceHelper.BleDeviceTypeName(DeviceType);

        public ObservableCollection<IBleDevice> AvailableDevices { get; set; } = new ObservableCollection<IBleDevice>();

        public string DeviceScanStatus => !ScanInProgress ? AppResources.StartScan : AppResources.StopScan;

        public bool ScanAvailable => BleManager.Instance().IsScanning();

        public bool ScanInProgress => (State == BTScanState.Scanning);

        /// <summary>
        /// Selection is valid only when the manager is scanning, nothing is busy, and a typed
        /// device with a non-default Id is selected.
        /// </summary>
        public bool DeviceTypeValid => ScanAvailable       &&
                                       IsBusy == false     &&
                                       SelectedDevice != null &&
                                       SelectedDevice.DeviceType != BleDeviceType.None &&
                                       SelectedDevice.Id != default;

        // ------------------------------------------------------------------------------------------------
        //  PUBLIC METHODS
        // ------------------------------------------------------------------------------------------------

        protected override void OnBluetoothEnabled(IDictionary<string, object> arguments)
        {
            // Update state.
            if (arguments.ContainsKey(StandardKeys.Device))
            {
                // The cast fails if the argument is an IBleDevice of a type other than BleDevice.
                SelectedDevice = (BleDevice)arguments[StandardKeys.Device];
            }

            if (arguments.ContainsKey(StandardKeys.DeviceType))
            {
                DeviceType     = (BleDeviceType)arguments[StandardKeys.DeviceType];

                if (SelectedDevice == null)
                {
                    // When no device is passed in, the first known device of the required type is
                    // preselected; this stays null if none exists.
                    SelectedDevice = BleManager.Instance().KnownDevices().FirstOrDefault(
                                         device => device.DeviceType == DeviceType);
                }
            }

            // The refresh is started without being awaited; it runs on the main thread, as it
            // updates the bound list and properties.
            _ = ThreadHelper.RunOnMainThreadAsync<Task>(UpdateBluetoothInformationAsync);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            ActivityMonitor.Current.NotifyActivity();

            // Do not start scanning if already scanning. Until the scanner is initialised the
            // end of its first short scan starts the scan (OnScan).
            if (State == BTScanState.Scanning || !BleManager.Instance().IsScannerInitialised())
            {
                return;
            }

            // The old list is cleared, and any manager scan is stopped before the state is set to
            // Scanning. The scan is then started again through StartScanReturnImmediately.
            AvailableDevices.Clear();

            BleManager.Instance().StopScanning();

            State = BTScanState.Scanning;

            // The 30-second delay set in _scanDelay is passed each time scanning starts or
            // restarts.
            BleManager.Instance().StartScanReturnImmediately(_scanDelay);
        }

        // ------------------------------------------------------------------------------------------------
        //  PRIVATE METHODS 
        // ------------------------------------------------------------------------------------------------

        private void OnBleCallback(object sender, DeviceEventArgs e)
        {
            ThreadHelper.RunOnMainThread(
                () =>
                {
                    var device = e.Device;

                    if (device != null &&
                        (e.State == DeviceState.Connected || e.State == DeviceState.Discovered))
                    {
                        // This replaces the collection instance with the manager's own collection.
                        // No change notification is raised for AvailableDevices, so a binding
                        // keeps the old instance until it is read again.
                        AvailableDevices = BleManager.Instance().BleDevices();
                        OnPropertyChanged(nameof(DeviceScanStatus));
                    }
                });
        }

        private void OnScan(object sender, EventArgs args)
        {
            // ScanningFinishedEvent fires when the manager ends a scan. Restarting is skipped while
            // identifying or stopping, because in those states the stop was requested on purpose
            // before selecting or leaving.
            if (State != BTScanState.Identifying && State != BTScanState.Stopping)
            {
                ActivityMonitor.Current.NotifyActivity();

                // Restart the scanning if it was stopped.
                State = BTScanState.Scanning;
                BleManager.Instance().StartScanReturnImmediately(_scanDelay);
            }
        }

        /// <summary>
        /// Runs after StampKnownDeviceType when the manager reports the device it found. Only a device
        /// whose type matches DeviceType becomes the current device; any other device, or a null
        /// one, produces the mismatch message instead.
        /// </summary>
        private async void OnDeviceDiscovered(object sender, DeviceEventArgs e)
        {
            string message;

            ThreadHelper.RunOnMainThread(
                () =>
                {
                    // The identification has ended, so the busy state set when the user confirmed
                    // the device is cleared.
                    IsBusy = false;

                    OnPropertyChanged(nameof(DeviceTypeValid));
                });

            var device = e.Device;

            try
            {
                try
                {
                    if (device != null &&
                        device.DeviceType == DeviceType)
                    {
                        SelectedDevice = device;
                        message        = string.Format(AppResources.DeviceUpdated, device.Name);
                        BleManager.Instance().UpdateKnownDevice(SelectedDevice);
                    }
                    else
                    {
                        var actualType   = BleDeviceHelper.BleDeviceTypeName(device?.DeviceType);
                        var expectedType = BleDeviceHelper.BleDeviceTypeName(DeviceType);

                        message = string.Format(AppResources.CannotUseDevice, e.Device?.Name, expectedType, actualType);
                    }

                    await ThreadHelper.RunOnMainThreadAsync(
                                          async () =>
                                          {
                                              await DialogService.DisplayAlert(
                                                  AppResources.BluetoothConnection,
                                                  message,
                                                  AppResources.OK);
                                          }).Unwrap();
                }
                catch (Exception ex)
                {
                    // On any failure the current device is reset to an empty device of the
                    // required type, so no half-updated device is left in use.
                    LogService.Error(string.Format("Bluetooth device update failed for {0}", DeviceType), ex);

                    BleManager.Instance().UpdateKnownDevice(BleDevice.None(DeviceType));

                    await ThreadHelper.RunOnMainThreadAsync(
                                          async () =>
                                          {
                                              await DialogService.DisplayAlert(
                                                  AppResources.BluetoothConnection,
                                                  AppResources.CannotCommunicateWithDevice,
                                                  AppResources.OK);
                                          }).Unwrap();
                }
            }
            finally
            {
                // SaveKnownDevicesAsync runs on every path, including after the error dialog, so
                // the manager always leaves its discovery step.
                await BleManager.Instance().SaveKnownDevicesAsync();
            }
        }

        private Task OnViewDeviceDetails(BleDevice device)
        {
            ActivityMonitor.Current.NotifyActivity();

            // Must stop scanning before starting bonding...
            if (State == BTScanState.Scanning)
            {
                LogService.Debug("Bluetooth Stop Scan device (button pressed)");

                // The state is set to Stopping before StopScanning, so the ScanningFinishedEvent
                // handler sees Stopping and does not restart the scan.
                State = BTScanState.Stopping;
                BleManager.Instance().StopScanning();
            }

            var arguments = new Dictionary<string, object>
            {
                [StandardKeys.DeviceType] = DeviceType,
                [StandardKeys.Device]     = device
            };

            return NavigationService.Current.ShowAsync<BluetoothDeviceDetailsView>(arguments, true);
        }

        private void OnScan()
        {
            ActivityMonitor.Current.NotifyActivity();

            if (State == BTScanState.Scanning)
            {
                // Stop scanning.
                LogService.Debug("Bluetooth Stop Scan device (button pressed)");

                State = BTScanState.Stopping;
                BleManager.Instance().StopScanning();
            }
            else
            {
                LogService.Debug("Bluetooth start scan device (button pressed)");

                // Start scanning.
                AvailableDevices.Clear();

                State = BTScanState.Scanning;
                BleManager.Instance().StartScanReturnImmediately(_scanDelay);
            }
        }

        private async Task OnSelectDevice(BleDevice device)
        {
            ActivityMonitor.Current.NotifyActivity();

            // Must stop scanning before starting bonding...
            if (State == BTScanState.Scanning)
            {
                LogService.Debug("Bluetooth stop scan before device selection");

                State = BTScanState.Stopping;
                BleManager.Instance().StopScanning();
            }

            // Identifying holds through the confirmation dialog, which keeps ScanningFinishedEvent
            // from restarting the scan during selection.
            State = BTScanState.Identifying;

            var result = await ThreadHelper.RunOnMainThreadAsync(
                                 async () =>
                                 {
                                     return await DialogService.DisplayAlert(
                                         AppResources.ChangeBluetoothDevice,
                                         string.Format(AppResources.UseDevice, device.Name),
                                         AppResources.OK,
                                         AppResources.Cancel);
                                 }).Unwrap();

            if (result)
            {
                // After the user confirms, the view is marked busy and selection is disabled. It
                // stays busy until OnDeviceDiscovered resets IsBusy.
                IsBusy = true;

                OnPropertyChanged(nameof(DeviceTypeValid));

                // Allow time for de-bonding
                await Task.Delay(1000);
                // The state is not reset after selection. It stays Identifying until OnDone runs,
                // or until OnScan or OnAppearing changes it.
                await BleManager.Instance().StampKnownDeviceType(device, DeviceType);
            }
            else
            {
                // If the user cancels, scanning resumes with the same delay.
                State = BTScanState.Scanning;
                BleManager.Instance().StartScanReturnImmediately(_scanDelay);
            }
        }

        private void OnDone()
        {
            ActivityMonitor.Current.NotifyActivity();

            // Identifying is included because its preceding StopScanning may not have finished;
            // calling StopScanning again ensures the scan ends before leaving.
            if (State == BTScanState.Scanning || State == BTScanState.Identifying)
            {
                // Turn off scanning.
                State = BTScanState.Stopping;
                BleManager.Instance().StopScanning();
            }

            // Deregister event handler.
            BleManager.Instance().ScanningFinishedEvent -= OnScan;
            BleManager.Instance().DeviceDiscoveredEvent -= OnBleCallback;
            BleManager.Instance().DeviceIdentifiedEvent -= OnDeviceDiscovered;

            // Leave view.
            Dismiss();
        }

        private async Task UpdateBluetoothInformationAsync()
        {
            await BleManager.Instance().InitialiseScannerAsync();

            OnPropertyChanged(nameof(ScanAvailable));
            OnPropertyChanged(nameof(DeviceTypeValid));

            // When a scan is already running, only the state is synced. Otherwise the list is
            // rebuilt from the manager's devices.
            if (BleManager.Instance().IsScanning())
            {
                State = BTScanState.Scanning;
                BleManager.Instance().StartScanReturnImmediately(_scanDelay);
            }
            else
            {
                ((Command)ScanCommand).ChangeCanExecute();
                AvailableDevices.Clear();

                foreach (var device in BleManager.Instance().BleDevices())
                {
                    // Unnamed devices get a placeholder name. This writes to the manager's device
                    // objects, not only to the displayed list.
                    if (string.IsNullOrEmpty(device.Name))
                    {
                        device.Name = AppResources.Unknown;
                    }

                    AvailableDevices.Add(device);
                }
            }

            OnPropertyChanged(nameof(DeviceTypeValid));
        }

        private bool OnIsValidDevice(IBleDevice device)
        {
            if (device == null)
            {
                return true;
            }

            return device.DeviceType != BleDeviceType.None;
        }

        protected virtual void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls harmless. Removing handlers twice, here and
            // in OnDone, is also harmless, since removing a handler that is not attached does
            // nothing.
            if (!_disposedValue)
            {
                BleManager.Instance().ScanningFinishedEvent -= OnScan;
                BleManager.Instance().DeviceDiscoveredEvent -= OnBleCallback;
                BleManager.Instance().DeviceIdentifiedEvent -= OnDeviceDiscovered;

                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
