/*
 * Supplies the update popup's title and message, choosing the required or the available wording
 * from a flag fixed at construction.
 */
using SyroVia.Localisation;

namespace SyroVia.ViewModels
{
    public class UpdatePopupViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Set once in the constructor, so Title and Message never change for this popup.
        /// </summary>
        private readonly bool isUpdateRequired;

        public UpdatePopupViewModel(bool isUpdateRequired)
        {
            this.isUpdateRequired = isUpdateRequired;
        }

        public bool IsUpdateRequired => isUpdateRequired;

        public string Message
            => IsUpdateRequired ?
                AppResources.UpdateRequiredMessage : AppResources.UpdateAvailableMessage;

        public string Title
            => IsUpdateRequired ?
            AppResources.UpdateRequired : AppResources.UpdateAvailable;
    }
}
