/*
 * Dialog view backed by an ItemSelectionViewModel created at construction; list selections are
 * cleared at once and reported as user activity.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Data.Models;
using SyroVia.Localisation;
using SyroVia.ViewModels;


namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemSelectionView : DialogViewBase, IInteractiveView
    {
        public ItemSelectionView()
        {
            InitializeComponent();

            ViewModel = new ItemSelectionViewModel();
        }


        /// <summary>
        /// Exposes the inactivityView element declared in the XAML.
        /// </summary>
        public InactivityView InactivityView => inactivityView;

        private void OnFormControlSelected(object sender, SelectedItemChangedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            // Setting SelectedItem to null above also raises this handler again, so activity is
            // reported for that change too.
            ActivityMonitor.Current.NotifyActivity(UserActivityType.None, null);
        }
    }
}
