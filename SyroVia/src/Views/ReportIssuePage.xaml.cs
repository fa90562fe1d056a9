/*
 * Builds the page's compiled XAML layout, then gives the page a new ReportIssueViewModel as its
 * ViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReportIssuePage : ViewBase
    {
        public ReportIssuePage()
        {
            InitializeComponent();
            ViewModel = new ReportIssueViewModel();
        }
    }
}
