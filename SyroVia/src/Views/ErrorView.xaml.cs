/*
 * Code-behind for a compiled XAML error page that builds its layout and then attaches a new
 * ErrorViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using SyroVia.ViewModels;

namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorView : ViewBase
    {
        public ErrorView()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the XAML-built elements already exist when the
            // view model is assigned.
            ViewModel = new ErrorViewModel();
        }
    }
}
