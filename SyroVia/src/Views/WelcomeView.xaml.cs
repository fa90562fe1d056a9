/*
 * Builds the welcome page from its compiled XAML and gives it a fresh welcome view model.
 */
namespace SyroVia.Views
{
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class WelcomeView : ViewBase
    {
        public WelcomeView()
        {
            this.InitializeComponent();
            // Set after InitializeComponent, so the XAML elements already exist when the view
            // model is assigned.
            ViewModel = new SyroVia.ViewModels.WelcomeViewModel();
        }
    }
}
