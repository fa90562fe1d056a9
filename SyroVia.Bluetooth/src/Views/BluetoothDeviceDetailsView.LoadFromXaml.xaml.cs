/*
 * Loads this dialog's XAML layout, then caches its named buttons, layout and loader in fields.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Views;

namespace SyroVia.Bluetooth.Views
{
    public partial class BluetoothDeviceDetailsView : DialogViewBase, System.IDisposable
    {
        /// <summary>
        /// Forwards to the other ber overload with the result of source.boe().
        /// </summary>
        private void ber(o source)
        {
            ber(source.boe());
        }

        private void InitializeComponent()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(BluetoothDeviceDetailsView));

            ben = this.FindByName<Button>("DoneButton");
            beo = this.FindByName<Button>("CancelButton");
            bep = this.FindByName<StackLayout>("truckView");
            beq = this.FindByName<ActivityIndicator>("Loader");
        }
    }
}
