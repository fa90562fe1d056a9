/*
 * Code-behind page that loads its compiled XAML layout, then attaches a new LandingViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LandingView : ViewBase
    {
        public LandingView()
        {
            InitializeComponent();

            // Each page instance gets its own view model.
            ViewModel = new LandingViewModel();
        }
    }
}
