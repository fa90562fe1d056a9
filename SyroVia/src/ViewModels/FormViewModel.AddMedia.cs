using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Essentials;
using Xamarin.Forms;

using Dalrinor.Protobuf;

using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.FormControls;
using SyroVia.FormControls.Events;
using SyroVia.Imaging;
using SyroVia.Localisation;

namespace SyroVia.ViewModels
{
    public partial class FormViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Checks whether the given form is the key form of the given record type
        /// </summary>
        /// <param name="recordTypeId">The record type id.</param>
        /// <param name="formId">The form id.</param>
        /// <returns>True if the form is the key form of the record type, false otherwise.</returns>
        public async Task<bool> ExistingMediaItems(int? recordTypeId, Guid formId)
        {
            if (recordTypeId == null)
                return false;

            // The method name does not match what it does: it compares the record type's KeyFormId
            // with formId. A null record type id returns false without querying the repository.
            return (await new RecordTypeRepository().LoadAsync(recordTypeId.Value)).KeyFormId == formId;
        }

#if FORM_CONTROLLER_OF_ANOTHER_APP_VERSION // record, formController and the form-data loaders exist nowhere in this app
        /// <summary>
        /// Loads the record for this form. This will either load data into the form or initialise the form with the data already loaded.
        /// </summary>
        /// <param name="formDataReferences">The form data that store information about the record.</param>
        /// <param name="formDataRepository">The form data repository.</param>
        /// <param name="formVersionRepository">The form version repository.</param>
        public async Task LoadRecord(IDictionary<string, IList<string>> formDataReferences, FormDataRepository formDataRepository, FormVersionRepository formVersionRepository)
        {
            foreach (var formDataReference in formDataReferences)
            {
                // Reset for each reference, so data loaded for one key never leaks into the next
                // when no index id is present.
                var formData = default(FormData);

                // Saved data can only exist for a record that has an index id; without one, every
                // reference falls through to initialising the form fresh.
                if (record.RecordIndexId != null)
                    formData = await formDataRepository.LoadLatestAsync(formDataReference.Key, record.RecordIndexId.Value);

                // load form data
                if (formData != null)
                    await LoadFormDataAsync(formVersionRepository, formDataReference, formData);
                else
                    await InitialiseFormDataAsync((IFormVersionRepository)formVersionRepository, formDataReference);
            }

            // set user values
            var recordIndexRepository = new RecordIndexRepository();
            // ConfigureAwait(true) keeps the controller calls below on the captured (UI) context.
            var user = await new UserRepository().LoadAsync(SessionStateManager.Current.CurrentUser.UserId).ConfigureAwait(true);

            var recordIndex = default(RecordIndex);

            // A user with no server record index id still gets user values set, with a null record
            // index.
            if (SessionStateManager.Current.CurrentUser.ServerRecordIndexId != null)
                recordIndex = await recordIndexRepository.LoadCurrentAsync(SessionStateManager.Current.CurrentUser.ServerRecordIndexId.Value).ConfigureAwait(true);

            // User and record index values are applied after all form data has been loaded or
            // initialised, so they are not overwritten by it.
            formController.SetUserValues(user, recordIndex);

            // set record index values
            formController.SetRecordIndexValues(SessionStateManager.Current.CurrentRecord);
        }
#endif

        /// <summary>
        /// Display record in add media view
        /// </summary>
        /// <param name="mediaContainer">The media container</param>
        /// <param name="eventArgs">The add media item event args</param>
        public async Task ShowInAddMediaView(IMediaContainer mediaContainer, AddMediaItemEventArgs eventArgs)
        {
            // abort if already in media view or capturing
            if (IsShowingMediaView || IsCapturingMedia)
                return;

            try
            {
                // restrict media view display to current orientation, this prevents a crash
                UpdateIsShowingMediaView(true);
                // Orientation is locked before being read, so origOrientation matches what stays
                // on screen while the media view is shown.
#if ORIENTATION_LOCK_OF_ANOTHER_APP_VERSION // LockOrientation and RestoreOrientation exist nowhere in this app
                LockOrientation(true);
                var origOrientation = DeviceDisplay.MainDisplayInfo.Orientation;
#endif

                ActivityMonitor.Current.NotifyActivity(UserActivityType.AddMediaViewDisplayed, _renderState.FormId);

                // special case: this prevents the add button from appearing super wide while display is in animation
                await mediaContainer.ItemsController.AddAsync(MediaItem.EmptyMediaItem, mediaContainer).ConfigureAwait(true);

                // get the media item from the add media service
                var mediaItem = await _mediaController.AddMediaItemAsync(
                    eventArgs.AllowedMediaTypes,
                    ThumbnailSizes.MaxMediaControlThumbnailSize,
                    eventArgs.FileSizeLimit,
                    eventArgs.MediaLengthLimit,
                    mediaContainer.ItemsController.DefaultMetadata).ConfigureAwait(true);

                // resume control behaviour as normal
                ActivityMonitor.Current.NotifyActivity(UserActivityType.AddMediaViewDismissed, _renderState.FormId);
                // The placeholder is removed before the real item is added, including when the
                // user cancels, so it never remains in the container.
                mediaContainer.ItemsController.Remove(MediaItem.EmptyMediaItem, mediaContainer);

                // if null, this indicates the user has cancelled, do nothing
                if (mediaItem != null)
                    await mediaContainer.ItemsController.AddAsync(mediaItem, mediaContainer).ConfigureAwait(true);

#if ORIENTATION_LOCK_OF_ANOTHER_APP_VERSION // LockOrientation and RestoreOrientation exist nowhere in this app
                // set orientation back to original.
                ThreadHelper.RunOnMainThread(() =>
                {
                    // The restore only runs when the capture finishes without an exception; the
                    // finally block unlocks orientation either way.
                    RestoreOrientation(origOrientation);
                });
#endif
            }
            catch (Exception ex)
            {
                // Any failure in the capture, including one from the items controller, is shown to
                // the user and then logged; it is not rethrown.
                await DialogService.DisplayAlert(AppResources.CaptureError, AppResources.GeneralErrorMessage, AppResources.OK);
                LogService.Error(nameof(ShowInAddMediaView), ex);
            }
            finally
            {
                // Always cleared, so a failed capture does not leave the view stuck, which would
                // make every later call return early.
                UpdateIsShowingMediaView(false);
#if ORIENTATION_LOCK_OF_ANOTHER_APP_VERSION // LockOrientation and RestoreOrientation exist nowhere in this app
                LockOrientation(false);
#endif
            }
        }
    }
}
