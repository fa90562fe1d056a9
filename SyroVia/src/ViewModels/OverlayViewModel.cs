namespace SyroVia.ViewModels
{
    /// <summary>
    /// Boilerplate code for Overlay dialogs.
    /// </summary>
    public class OverlayViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Adds nothing to the dialog base; it only gives overlay dialogs a concrete type.
        /// </summary>
        public OverlayViewModel()
        {
        }
    }
}
