/*
 * Code-behind for a compiled XAML dialog that loads its XAML-defined layout, then gives itself a
 * new single-media view model.
 */
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Behaviours;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SingleMediaView : DialogViewBase
    {
        public SingleMediaView()
        {
            InitializeComponent();
            // Each dialog instance gets its own new view model, so no state is shared between
            // instances.
            ViewModel = new SingleMediaViewModel();
        }
    }
}
