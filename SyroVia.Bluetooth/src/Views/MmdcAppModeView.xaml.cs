/*
 * A dialog view that loads its compiled XAML layout and attaches a newly created
 * MmdcAppModeViewModel when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Localisation;
using SyroVia.ViewModels;
using SyroVia.Views;
using SyroVia.Behaviours;
using SyroVia.Bluetooth.ViewModels;
using SyroVia;

namespace SyroVia.Bluetooth.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MmdcAppModeView : DialogViewBase
	{
		public MmdcAppModeView()
		{
			InitializeComponent();
			// Each dialog instance gets its own view model.
			ViewModel = new MmdcAppModeViewModel();
		}
	}
}
