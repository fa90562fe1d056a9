/*
 * XAML dialog view, compiled at build time, that loads its markup and then attaches a fresh
 * Bluetooth devices view model.
 */
using Xamarin.Forms.Xaml;
using SyroVia.Bluetooth.ViewModels;
using SyroVia.Views;

namespace SyroVia.Bluetooth.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BluetoothDevicesView : DialogViewBase
{
    public BluetoothDevicesView()
    {
        InitializeComponent();
        // Each dialog instance creates its own view model after its XAML components are loaded.
        ViewModel = new BluetoothDevicesViewModel();
    }
}
