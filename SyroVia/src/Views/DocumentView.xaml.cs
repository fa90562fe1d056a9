/*
 * Shows a XAML-compiled dialog whose layout comes from markup, paired with its own new
 * DocumentViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Converters;
using SyroVia.Localisation;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentView : DialogViewBase
    {
        public DocumentView ()
        {
            InitializeComponent ();
            // Created after InitializeComponent has loaded the markup controls.
            ViewModel = new DocumentViewModel();
        }
    }
}
