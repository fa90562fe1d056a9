/*
 * Code-behind for a compiled XAML dialog that builds its markup, then assigns a new
 * ActivationHelpViewModel as its ViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.ViewModels;
using SyroVia.Localisation;

namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivationHelpView : DialogViewBase
    {
        public ActivationHelpView()
        {
            InitializeComponent();

            ViewModel = new ActivationHelpViewModel();
        }
    }
}
