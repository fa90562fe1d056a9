/*
 * Builds the settings dialog from compiled XAML, then gives it a new SettingsPageViewModel as its
 * view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : DialogViewBase
    {
        public SettingsPage()
        {
            InitializeComponent();
            ViewModel = new SettingsPageViewModel();
        }
    }
}
