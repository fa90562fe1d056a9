/*
 * Code-behind for a diagnostics dialog that builds its view model and clears list selections,
 * reporting each tap as user activity.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Data;
using SyroVia.Data.Models;
using SyroVia.PlatformServices;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagnosticsView : DialogViewBase, IInteractiveView
	{
		public DiagnosticsView() : base()
		{
            InitializeComponent();
            // The view model gets the platform full-screen service from the DependencyService.
            ViewModel = new DiagnosticsViewModel(DependencyService.Get<IFullScreenService>());
        }

        /// <summary>
        /// Clearing the selection lets a re-tapped row raise ItemSelected again.
        /// </summary>
        void OnSelected(object sender, SelectedItemChangedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            ActivityMonitor.Current.NotifyActivity(UserActivityType.None);
        }

        /// <summary>
        /// Exposes the XAML-named inactivity view.
        /// </summary>
        public InactivityView InactivityView => inactivityView;
	}
}
