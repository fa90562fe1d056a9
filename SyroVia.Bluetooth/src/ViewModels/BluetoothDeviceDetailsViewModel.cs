/*
 * Backs a Bluetooth device details screen. It takes the device type and device from navigation
 * arguments, lets the user start or stop a measurement or read the battery level, and shows the
 * result. The constructor subscribes three BleManager singleton events, and CloseView or Dispose
 * remove them again. A run starts when StartOrStopMeasurement sets MeasurementInProgress and calls
 * Connect; the three event handlers clear that flag on the main thread, and the measurement and
 * disconnect handlers also call DisconnectAll. IsBusy, set during a battery read, feeds
 * MeasurementAvailable, which gates the measure and battery commands.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using SyroVia.Bluetooth.Events;
using SyroVia.Common;
using SyroVia.Diagnostics;
using SyroVia.Localisation;

namespace SyroVia.Bluetooth.ViewModels
{
    public class BluetoothDeviceDetailsViewModel : BluetoothViewModelBase, IDisposable
    {
        private BleDevice _selectedDevice;
        private BleDeviceType _deviceType;
        private bool _disposed;
        /// <summary>
        /// Holds the text of the last received measurement; it is emptied when a new run starts.
        /// </summary>
        private string _deviceMeasurement;
        private bool _measurementInProgress;
        private readonly ICommand _doneCommand;
        private readonly ICommand _measureCommand;
        private readonly ICommand _batteryStatusCommand;

        public BluetoothDeviceDetailsViewModel()
        {
            _doneCommand = new Command(CloseView);
            // The can-execute delegate reads MeasurementAvailable, so it returns false while a
            // battery read has IsBusy set or when Bluetooth is unsupported.
            _measureCommand = new Command((s) => StartOrStopMeasurement(), (s) => MeasurementAvailable);
            // Uses the same availability test as the measure command, so a battery read and a
            // measurement share one gate.
            _batteryStatusCommand = new AsyncCommand(CheckBatteryStatusAsync, (s) => MeasurementAvailable);

            MeasurementInProgress = false;
            // These handlers stay attached to the shared BleManager instance until CloseView or
            // Dispose removes them.
            BleManager.Instance().DeviceMeasurementReceivedEvent += MeasurementReceived;
            BleManager.Instance().MeasurementFinishedEvent += SubscribeToMeasurementStop;
            BleManager.Instance().DeviceDisconnectedEvent += DeviceDisconnected;
            // Raises a change so bindings read the availability computed from Bluetooth support
            // and IsBusy at construction time.
            OnPropertyChanged(nameof(MeasurementAvailable));
        }

        public BleDevice SelectedDevice
        {
            get => _selectedDevice;
            set => SetProperty(ref _selectedDevice, value, nameof(SelectedDevice));
        }

        public BleDeviceType DeviceType
        {
            get => _deviceType;
            set => SetProperty(ref _deviceType, value, nameof(DeviceType));
        }

        /// <summary>
        /// Recomputed from the stored device type on every read.
        /// </summary>
        public string DeviceDescription => BleDeviceHelper.BleDeviceTypeName(_deviceType);

        /// <summary>
        /// While a run is active this yields the stop text, otherwise the start text.
        /// </summary>
        public string DeviceMeasureStatus => MeasurementInProgress ? AppResources.StopMeasuring : AppResources.StartMeasuring;

        public string DeviceMeasurement
        {
            get => _deviceMeasurement;
            set => SetProperty(ref _deviceMeasurement, value, nameof(DeviceMeasurement));
        }

        public bool MeasurementAvailable => BleManager.Instance().IsBluetoothSupported() && !IsBusy;

        public bool MeasurementInProgress
        {
            get => _measurementInProgress;
            set
            {
                // DeviceMeasureStatus is derived from this flag, so its change is raised after
                // every set, even when the value is unchanged.
                SetProperty(ref _measurementInProgress, value, nameof(MeasurementInProgress));
                OnPropertyChanged(nameof(DeviceMeasureStatus));
            }
        }

        public ICommand DoneCommand => _doneCommand;

        public ICommand MeasureCommand => _measureCommand;

        public ICommand BatteryStatusCommand => _batteryStatusCommand;

        /// <summary>
        /// Both arguments are optional: a missing key leaves the earlier value in place, and a
        /// value of another type makes the cast throw.
        /// </summary>
        protected override void OnBluetoothEnabled(IDictionary<string, object> arguments)
        {
            base.OnBluetoothEnabled(arguments);
            if (arguments.ContainsKey(Constants.BluetoothDeviceType))
            {
                DeviceType = (BleDeviceType)arguments[Constants.BluetoothDeviceType];
            }

            if (arguments.ContainsKey(Constants.BluetoothDevice))
            {
                SelectedDevice = (BleDevice)arguments[Constants.BluetoothDevice];
            }
        }

        private void CloseView()
        {
            // The device window is being dismissed, so observation of the device stops here.
            ActivityMonitor.Current.NotifyActivity();
            // Dismiss the device window and stop observing
            if (MeasurementInProgress)
            {
                // Only a running measurement holds a connection that must be dropped before
                // leaving.
                BleManager.Instance().DisconnectAll();
            }

            // Removing the handlers before Dismiss keeps BleManager events from updating this
            // instance after the screen closes.
            BleManager.Instance().DeviceMeasurementReceivedEvent -= MeasurementReceived;
            BleManager.Instance().MeasurementFinishedEvent -= SubscribeToMeasurementStop;
            BleManager.Instance().DeviceDisconnectedEvent -= DeviceDisconnected;
            Dismiss();
        }

        private void StartOrStopMeasurement()
        {
            ActivityMonitor.Current.NotifyActivity();
            if (MeasurementInProgress)
            {
                LogService.Debug($"{nameof(BluetoothDeviceDetailsViewModel)} -> Stop measurement");
                BleManager.Instance().DisconnectAll();
            }
            else
            {
                LogService.Debug($"{nameof(BluetoothDeviceDetailsViewModel)} -> Starting measurement");
                // Clears the previous reading so no old value is shown during the new run.
                DeviceMeasurement = string.Empty;
                // The flag is set before the request so the button switches to the stop text
                // straight away. Connect then runs with pairing on, so it keeps retrying.
                MeasurementInProgress = true;
                BleManager.Instance().Connect(SelectedDevice, null, true);
            }
        }

        private async Task CheckBatteryStatusAsync()
        {
            ActivityMonitor.Current.NotifyActivity();
            // Setting IsBusy makes MeasurementAvailable false; the change is raised so bound views
            // see that during the read.
            IsBusy = true;
            OnPropertyChanged(nameof(MeasurementAvailable));
            var batteryStatus = await BleManager.Instance().ReadBatteryStatusAsync(SelectedDevice);
            // The result handling runs on the main thread because it changes bound properties and
            // shows a dialog.
            ThreadHelper.RunOnMainThread(async () =>
            {
                LogService.Debug($"{nameof(BluetoothDeviceDetailsViewModel)} -> Battery Level for {SelectedDevice.Name}");
                var batteryValue = AppResources.Unavailable;
                // ReadBatteryStatusAsync may return null or an empty value; either way the alert shows
                // the Unavailable text instead of a percentage.
                if (batteryStatus != null && batteryStatus.HasValue)
                {
                    var battery = batteryStatus.Value;
                    // A value of 87 gives the text "87 %".
                    batteryValue = $"{battery} %";
                }
                // The busy state is cleared before the alert, so availability returns while the
                // dialog is still shown.
                IsBusy = false;
                OnPropertyChanged(nameof(MeasurementAvailable));
                await DialogService.DisplayAlert(AppResources.BatteryStatus,
                    string.Format(AppResources.CurrentBatteryStatus, SelectedDevice.Name, batteryValue), AppResources.OK);
            });
        }

        /// <summary>
        /// A single received measurement ends the run. It is shown, the flag is cleared and the
        /// device is told to stop, so the button returns to the start text.
        /// </summary>
        private void MeasurementReceived(object sender, MeasurementEventArgs e)
        {
            ThreadHelper.RunOnMainThread(() =>
            {
                LogService.Debug($"{nameof(BluetoothDeviceDetailsViewModel)} -> Measurement Start Received");
                // The measurement is shown as its ToString form.
                DeviceMeasurement = e.Measurements.ToString();
                MeasurementInProgress = false;
                // Drops the connection, because the reading that was received ends the run.
                BleManager.Instance().DisconnectAll();
            });
        }

        private void SubscribeToMeasurementStop(object sender, EventArgs e)
        {
            ThreadHelper.RunOnMainThread(() =>
            {
                LogService.Debug($"{nameof(BluetoothDeviceDetailsViewModel)} -> Measurement Stopped Received");
                // Clears only the flag; it does not disconnect, unlike the other two handlers.
                MeasurementInProgress = false;
            });
        }

        private void DeviceDisconnected(object sender, DeviceEventArgs e)
        {
            ThreadHelper.RunOnMainThread(() =>
            {
                LogService.Debug($"{nameof(BleManager)} -> Disconnected Received");
                // A disconnect ends any run, so the button returns to the start text.
                MeasurementInProgress = false;
                BleManager.Instance().DisconnectAll();
            });
        }

        /// <summary>
        /// The _disposed guard means a second call removes nothing; the handlers removed are the
        /// same three that CloseView removes.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                BleManager.Instance().DeviceMeasurementReceivedEvent -= MeasurementReceived;
                BleManager.Instance().MeasurementFinishedEvent -= SubscribeToMeasurementStop;
                BleManager.Instance().DeviceDisconnectedEvent -= DeviceDisconnected;
                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime to skip finalization for this instance once the handlers have been
            // removed.
            GC.SuppressFinalize(this);
        }
    }
}
