/*
 * Dialog view that creates a BluetoothDeviceViewModel and, once given arguments, adds a toolbar
 * command, records the current BLE adapter and listens for adapter messages sent under the
 * IAdapter name. SetArgumentsAsync does this setup before deferring to the base, and Dispose
 * removes the subscription and disposes the view model.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SyroVia.Bluetooth.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Common;
using SyroVia.ViewModels;
using SyroVia.Views;
using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;

namespace SyroVia.Bluetooth.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BluetoothDeviceView : DialogViewBase, IDisposable
    {
        /// <summary>
        /// Guards Dispose so a second call skips unsubscribing and view model disposal.
        /// </summary>
        private bool _disposed = false;
        private ToolbarItem _connectBluetoothDevice;
        private IAdapter _adapter;

        public BluetoothDeviceView()
        {
            InitializeComponent();
            ViewModel = new BluetoothDeviceViewModel();
        }

        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            _connectBluetoothDevice = new ToolbarItem()
            {
                Command = new Command(OnConnectBluetoothDevice)
            };
            // Index 0 places this item before any toolbar items already present.
            ToolbarItems.Insert(index: 0, item: _connectBluetoothDevice);

            var adapter = CrossBluetoothLE.Current.Adapter;
            // Called directly so _adapter holds the current adapter before any message arrives.
            OnAdapterStatusChanged(adapter);
            MessagingCenter.Subscribe<IAdapter>(this, nameof(IAdapter), OnAdapterStatusChanged);

            return base.SetArgumentsAsync(arguments);
        }

        private void OnConnectBluetoothDevice()
        {
        }

        /// <summary>
        ///     更新藍牙元件的狀態資訊
        /// </summary>
        private void OnAdapterStatusChanged(IAdapter adapter)
        {
            // Reference comparison, so repeated messages carrying the same adapter instance do
            // nothing.
            if (_adapter != adapter)
            {
                _adapter = adapter;
                ThreadHelper.RunOnMainThread(() =>
                {
                });
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Matches the sender type and message name used when subscribing, so this view
                // stops receiving adapter messages.
                MessagingCenter.Unsubscribe<IAdapter>(this, nameof(IAdapter));

                if (ViewModel is IDisposable disposable)
                    disposable.Dispose();
                _disposed = true;
            }
        }
    }

}
