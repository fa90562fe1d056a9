/*
 * A waiting page with a WaitForDataViewModel that keeps the device screen on only while it is
 * shown, turning the setting on when it appears and off when it disappears.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class WaitForDataView : ViewBase
    {
        public WaitForDataView()
        {
            InitializeComponent();
            ViewModel = new WaitForDataViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            DeviceDisplay.KeepScreenOn = true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            DeviceDisplay.KeepScreenOn = false;
        }
    }
}
