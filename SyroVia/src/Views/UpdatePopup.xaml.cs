/*
 * Presents an update prompt: the view model is told whether the update is required, and a required
 * update turns off light dismiss so tapping outside cannot close it. Cancel dismisses with a null
 * result.
 */
using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using SyroVia.Features;
using SyroVia.PlatformServices;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    public partial class UpdatePopup : Popup
    {
        public UpdatePopup(bool updateRequired)
        {
            InitializeComponent();

            BindingContext = new UpdatePopupViewModel(updateRequired);
            IsLightDismissEnabled = !updateRequired;
        }

        private void CancelButton_OnTapped(object sender, EventArgs e)
        {
            Dismiss(null);
        }

        private void InstallButton_OnTapped(object sender, EventArgs e)
        {
            // Platforms with no entry in AppIds do nothing, and the popup stays open either way.
            if( FeatureSet.AppIds.TryGetValue( DeviceInfo.Platform, out var appId ) )
                DependencyService.Get<IAppLauncher>().OpenStoreListing( appId );
        }
    }
}
