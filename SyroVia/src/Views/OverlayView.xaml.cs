/*
 * Code-behind for a dialog view that loads its XAML layout, attaches a new overlay view model, and
 * passes dismissal requests on to that model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    public partial class OverlayView : DialogViewBase
    {
        public OverlayView()
        {
            InitializeComponent();

            ViewModel = new OverlayViewModel();
        }

        /// <summary>
        /// Relies on ViewModel still holding the OverlayViewModel assigned in the constructor.
        /// </summary>
        public void Dismiss()
        {
            (ViewModel as OverlayViewModel).Dismiss();
        }
    }
}
