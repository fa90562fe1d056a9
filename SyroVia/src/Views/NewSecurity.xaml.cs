/*
 * Page code-behind that builds its compiled XAML layout, then attaches a new NewSecurityViewModel.
 */
using Xamarin.CommunityToolkit.Extensions;
using SyroVia.ViewModels;
using Xamarin.Forms.Xaml;

namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewSecurityView : ViewBase
    {
        public NewSecurityView()
        {
            InitializeComponent();
            // Each page instance gets its own view model.
            ViewModel = new NewSecurityViewModel();
        }
    }
}
