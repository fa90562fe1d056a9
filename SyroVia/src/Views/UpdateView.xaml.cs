/*
 * A XAML page whose UpdateViewModel is created and bound once in the constructor, after
 * InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class UpdateView : ViewBase
    {
        public UpdateView()
        {
            InitializeComponent();
            ViewModel = new UpdateViewModel();
        }
    }
}
