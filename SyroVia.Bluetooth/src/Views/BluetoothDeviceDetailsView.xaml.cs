using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Bluetooth.ViewModels;
using SyroVia.Common;
using SyroVia.Views;

namespace SyroVia.Bluetooth.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BluetoothDeviceDetailsView : DialogViewBase, IDisposable
    {
        private bool _disposed;
        private ToolbarItem _batteryStatusToolbarItem;
#if PEAKFLOW_APP // Another product's preferred-peakflow code (Peakflow, GlobalAppState, BluetoothController, Messages.Bluetooth exist nowhere): left out of the build
        private Peakflow _preferredPeakflow;
#endif

        public BluetoothDeviceDetailsView()
        {
            InitializeComponent();

            ViewModel = new BluetoothDeviceDetailsViewModel();
        }

        void BatteryStatusButtonClicked(object sender, EventArgs e)
        {
            ((BluetoothDeviceDetailsViewModel)ViewModel).BatteryStatusCommand.Execute(null);
        }

        void MeasureButtonClicked(object sender, EventArgs e)
        {
            ((BluetoothDeviceDetailsViewModel)ViewModel).MeasureCommand.Execute(null);
        }

        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            // A new toolbar item is created and inserted at the front on every call, so calling
            // this more than once adds another item each time.
            _batteryStatusToolbarItem = new ToolbarItem
            {
                Command = new Command(BatteryStatusToolbarItemClicked)
            };

            ToolbarItems.Insert(0, _batteryStatusToolbarItem);

#if PEAKFLOW_APP
            Peakflow preferred = GlobalAppState.Instance.GetPreferredPeakflow();

            // Seeds the page with the current preferred meter before subscribing, so later
            // messages only need to report changes.
            OnPeakflowChanged(preferred);

            MessagingCenter.Subscribe<BluetoothController>(this, Messages.Bluetooth.PreferredDevicesChanged, OnPreferredDevicesChanged);
#endif

            return base.SetArgumentsAsync(arguments);
        }

        void BatteryStatusToolbarItemClicked()
        {
        }

#if PEAKFLOW_APP
        void OnPreferredDevicesChanged(BluetoothController controller)
        {
            Peakflow premierPeakflow = controller.GetPreferredPeakflow();

            OnPeakflowChanged(premierPeakflow);
        }

  
        void OnPeakflowChanged(Peakflow preferredPeakflow)
        {
            // Reference equality on the current meter; a repeated notification for the same meter,
            // or null after null, changes nothing and queues no work on the main thread.
            if (_preferredPeakflow == preferredPeakflow) return;

            _preferredPeakflow = preferredPeakflow;

            ThreadHelper.RunOnMainThread(()=>
                {
                    // Updates are marshalled to the main thread because preferred-device messages
                    // may arrive from elsewhere.
                    if (Content is not StackLayout stackLayout) return;
                }
            );
        }
#endif

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }


        #region Disposable
        private void Dispose(bool disposing)
        {
            // Guarded by _disposed, so calling Dispose twice unsubscribes and disposes the view
            // model only once.
            if (!_disposed)
            {
                // Unsubscribe comes first so the messaging center stops calling this page once it
                // is torn down; without it a later preferred-device change would still reach
                // OnPeakflowChanged.
#if PEAKFLOW_APP
                MessagingCenter.Unsubscribe<BluetoothController>(this, Messages.Bluetooth.PreferredDevicesChanged);
#endif

                if (ViewModel is IDisposable disposableViewModel)
                {
                    disposableViewModel.Dispose();
                }

                _disposed = true;
            }
        }


        #endregion Disposable
    }
}
