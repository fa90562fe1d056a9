/*
 * Shows the known Bluetooth devices for selection. The device list is read again from the shared
 * BleManager on every get. Choosing a device opens its detail view, and Done dismisses the dialog.
 * Once the base class has confirmed permissions, scanner initialisation is started.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using SyroVia.Data.Models;
using System.Collections.Generic;

namespace SyroVia.Bluetooth.ViewModels
{
	public class BluetoothDevicesViewModel : BluetoothViewModelBase
    {
        readonly ICommand viewDeviceCommand;
        readonly ICommand doneCommand;

        public BluetoothDevicesViewModel()
        {
            viewDeviceCommand = new AsyncCommand<BleDevice>(ViewDevice, CanViewDevice);
            doneCommand = new Command(Cancel);
        }

        public ObservableCollection<BleDevice> HealthDevices => BleManager.Instance().KnownDevices();

        public ICommand ViewDeviceCommand => viewDeviceCommand;

        public ICommand DoneCommand => doneCommand;

        protected override void OnBluetoothEnabled(IDictionary<string, object> arguments)
        {
            base.OnBluetoothEnabled(arguments);
            // The scanner is initialised on a thread-pool task that is not awaited, so this method
            // returns before initialisation finishes.
            Task.Run(async () => await BleManager.Instance().InitialiseScannerAsync());
        }

        void Cancel()
        {
            ActivityMonitor.Current.NotifyActivity();
            Dismiss();
        }

        Task ViewDevice(BleDevice device)
        {
            ActivityMonitor.Current.NotifyActivity();
            // Both the device type and the device itself are passed as navigation arguments under
            // their constant keys.
            return NavigationService.Current.ShowAsync<Views.BluetoothDeviceView>(new Dictionary<string, object>
            {
                { Constants.ARG_DeviceType, device.DeviceType },
                { Constants.ARG_BluetoothDeviceInfo, device }
            }, true);
        }

        bool CanViewDevice(object device)
        {
            // The device argument is ignored, so viewing is allowed only while IsBluetoothEnabled
            // is true.
            return IsBluetoothEnabled;
        }
    }
}
