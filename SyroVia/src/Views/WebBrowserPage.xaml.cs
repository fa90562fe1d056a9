/*
 * A dialog page with a WebBrowserPageViewModel that pauses the activity monitor while it is
 * visible: monitoring stops when the page appears and resumes when it disappears.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using SyroVia.Localisation;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    public partial class WebBrowserPage : DialogViewBase
    {
        public WebBrowserPage()
        {
            InitializeComponent();
            ViewModel = new WebBrowserPageViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Stays paused until OnDisappearing resumes it.
            ActivityMonitor.Current.StopMonitoring();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            ActivityMonitor.Current.ResumeMonitoring();
        }
    }
}
