using WELTEDEX.MobileToolkit.Fonts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using SyroVia.Common;
using SyroVia.Data;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.FormControls;
using SyroVia.FormControls.Events;
using SyroVia.FormControls.Items;
using SyroVia.Localisation;
using Xamarin.Forms;
using SyroVia.ViewModels;
using System.Diagnostics;
using System.Net.Mail;

namespace SyroVia.ViewModels
{
    public partial class FormViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// This returns 0 without querying when there is no current record.
        /// </summary>
        private async Task<int> GetUnreadMessageCountAsync()
        {
            MessageRepository messageRepository = new MessageRepository();
            RecordIndex? recordIndex = SessionStateManager.Current.CurrentRecord;
            return (recordIndex == null) ? 0 : await messageRepository.UnreadMessageCountAsync(recordIndex.RecordIndexId);
        }

#if RENDER_VISITOR_OF_ANOTHER_APP_VERSION // FormDefinition, RenderVisitor, MockActionRunner and the form cache exist nowhere in this app; built: LoadAsync (FormViewModel.Load.cs)
        public async Task LoadFormAsync(Size pageSize, Size formSize)
        {
            using (StopwatchProfiler formProfiler = new StopwatchProfiler("FormViewModel.LoadFormAsync", true))
            {
                _form.FormId = _selectedFormId;
                _form.RecordIndexId = SessionStateManager.Current.CurrentRecord?.RecordIndexId;
                // Controls, symptoms and diagnoses from the previous form are dropped before
                // anything is loaded.
                _controls.Clear();
                _symptoms.Clear();
                _diagnoses.Clear();

                ActivityMonitor.Current.RecordIndexId = _form.RecordIndexId;
                ActivityMonitor.Current.NotifyActivity(UserActivityType.FormLoadStarted, _selectedFormId);
                formProfiler.Print("Record index fields loaded");

                _form.Error = null;
                _isLoadingForm = true;
                IsBusy = true;

                // RunOnMainThreadAsync<Task> yields a Task<Task>. Unwrap makes the outer await
                // wait until the whole async body has finished, not just until it has started on
                // the main thread.
                await ThreadHelper.RunOnMainThreadAsync<Task>(async () =>
                {
                    // 1. Load values or capture values already available for this form
                    FormDefinition fd;
                    Guid formId = _selectedFormId;
                    // This requires a current record. The null-forgiving operator throws here if
                    // there is none, unlike the null-tolerant read at the top of the method.
                    int recordIndexId = SessionStateManager.Current.CurrentRecord!.RecordIndexId;

                    // On a cache hit, sub-forms and record values are not reloaded. Only a cache
                    // miss fetches them along with the definition.
                    if (_cache.LinkForms.ContainsKey(formId))
                    {
                        fd = _cache.LinkForms[formId];
                        formProfiler.Print("Form definition loaded from cache");
                    }
                    else
                    {
                        RecordIndexRepository recordIndexRepo = new RecordIndexRepository();
                        FormRepository formRepository = new FormRepository();

                        // 1. Sub-forms
                        await LoadSubFormsAsync(recordIndexRepo, formRepository, formId, recordIndexId);
                        formProfiler.Print("Sub-forms loaded");

                        // 2. Record index values
                        await LoadRecordValuesAsync(recordIndexRepo, formId, recordIndexId);
                        formProfiler.Print("Record values loaded");

                        // 3. Form Definition
                        var fdEntity = await formRepository.FormDefinitionAsync(_selectedFormId);
                        fd = Protobuf.FormDefinitionManager.FormDefinitionFromBinary(fdEntity.Definition, fdEntity);

                        // The home form is never cached, so it is fetched and parsed again on
                        // every load. Its control hierarchy is still stored below.
                        if (_selectedFormId != HomeFormId) // we don't want to cache the list forms and the webview we use for our home screen.
                        {
                            _cache.LinkForms[formId] = fd;
                            _cache.InflatedDocuments[formId] = await fdEntity.Definition.HexStringToStringAsync();
                            formProfiler.Print("Form definition loaded");
                        }
                    }

                    // Cancelling here returns before rendering, so the controls cleared at the
                    // start stay empty.
                    if (IsCancelled)
                    {
                        formProfiler.Print("Caching form definition");
                        return;
                    }

                    // 2. Serialize
                    await Task.Run(() =>
                    {
                        int errors = 0;
                        var renderer = new RenderVisitor(this, fd, SessionStateManager.Current.IsReadOnly);
                        _definition = fd;
                        renderer.Render(ref errors, out var controls, out var watchForUpdates);

                        if (IsCancelled)
                        {
                            formProfiler.Print("Caching form definition");
                            // This return only leaves the background lambda. The rich text
                            // clearing and the try/finally after the Task.Run still run.
                            return;
                        }

                        // The list is cleared first so it holds only the unsupported controls of
                        // the form just rendered.
                        _cache.UnsupportedControls.Clear();
                        _cache.UnsupportedControls.AddRange(renderer.UnsupportedXControls);

                        _controls.AddRange(controls);
                        _cache.ControlHierarchies[_selectedFormId] = controls;

                        _watchForUpdates.AddRange(watchForUpdates);

                        formProfiler.Print("Form rendered");

                        // The runner is created once and reused on later loads. Each load starts
                        // it again and adds that form's actions.
                        if (_actionRunner == null)
                            _actionRunner = new MockActionRunner(this);

                        _actionRunner.Start();
                        _actionRunner.AddActions(renderer.CreateActions());
                        _actionRunner.StartDependents();
                    });

                    formProfiler.Print("Dependents started");

                    if (!LoadValue)
                    {
                        // Clear the SFRichTextEditors
                        foreach (var c in _controls)
                        {
                            var rt = c as RichTextControl;
                            if (rt != null)
                            {
                                // Before the Syncfusion update doing this trashed CPU, now it works okay.
                                // We still don't want to do it if `LoadValue` is true though.
                                Console.WriteLine($"Clearing {rt}..");
                                rt.HtmlString = "";
                            }
                        }
                    }

                    try
                    {
                        _form.Error = null;
                        FormFields = null;
                        formProfiler.Print("Inner done");
                    }
                    catch (Exception ex)
                    {
                        Diagnostics.LogService.Error("Form form, inner paths", ex);
                        // Message, source and stack trace are kept together so the form can show
                        // the full failure.
                        _form.Error = ex.Message + Environment.NewLine + ex.Source + Environment.NewLine + ex.StackTrace;
                    }
                    finally
                    {
                        // Busy and resumed state are updated only when the load was not cancelled.
                        if (!IsCancelled)
                        {
                            formProfiler.Print("Form to home");
                            IsBusy = false;
                            IsResumed = true;
                        }
                    }
                }).Unwrap().ConfigureAwait(false);
            }
        } // LoadFormAsync
#endif

        public async Task ViewMediaItemAsync(IFormControl control, ViewMediaItemEventArgs e)
        {
            if (IsShowingMediaView)
                return;

            try
            {
                UpdateIsShowingMediaView(true);
                var mediaContainer = control as IMediaContainer;

                var state = e.ControlState;
                var mediaItems = state.MediaItems;
                if (mediaItems.Any())
                {
                    ActivityMonitor.Current.NotifyActivity(UserActivityType.MediaViewDisplayed, _renderState.FormId);

                    // Media tag filter
                    IList<MediaItem> mediaItemsUnfiltered = new List<MediaItem>();
                    // With no tag filter, mediaItemsUnfiltered stays empty and mediaItems is the
                    // state's own list. e.Index always indexes whichever list mediaItems ends up
                    // as.
                    if (!string.IsNullOrEmpty(mediaContainer?.TagFilter))
                    {
                        // Filter and save unfiltered separately:
                        SplitMediaItemsByTag(state.MediaItems, mediaContainer?.TagFilter, 
                            out mediaItems, out mediaItemsUnfiltered);
                    }
                    // Fetch the media at the indicated index from the modified (filtered)list.
                    var mediaItem = mediaItems[e.Index]; // get the current MediaItem

                    MediaViewResult? result = null;
                    // The video path returns early and skips the merge below. A deletion is
                    // detected only when the viewer hands back no items.
                    if (mediaItem.IsVideo)
                    {
                        // This leaves pagination behind.
                        result = await MediaItemHelper.ViewMediaItemAsync(mediaItem, !this.IsReadOnly && mediaContainer != null 
                            ? mediaContainer.AllowDeletion : false);

                        if (!result.MediaItems.Any())
                        {
                            // The video was deleted in the viewer, remove it.
                            mediaItems.Remove(mediaItem);
                            mediaContainer.ItemsController.Remove(mediaItem, mediaContainer);
                        }

                        ActivityMonitor.Current.NotifyActivity(UserActivityType.MediaViewDismissed, _renderState.FormId);
                        return;
                    }
                    else
                    {
                        // This entails pagination as required.
                        result = await NavigationService.Current.ShowAsync<Views.MediaView, MediaViewResult>(
                             new Dictionary<string, object>
                             {
                                 { MediaViewModel.ArgumentNames.MediaItems, mediaItems },
                                 { nameof(e.Index), e.Index },
                                 { MediaViewModel.ArgumentNames.ShowDeleteButton, !this.IsReadOnly && mediaContainer != null
                                    ? mediaContainer.AllowDeletion : false },
                                 { MediaViewModel.ArgumentNames.ShowMetadataView, e.ShowMetadata },
                                 { "BackgroundColor", FormBackgroundColor }
                             }, true);
                    }

                    ActivityMonitor.Current.NotifyActivity(UserActivityType.MediaViewDismissed, _renderState.FormId);

                    if (result != null && mediaContainer != null)
                    {
                        // Put back the unfiltered mediaItems:
                        // When we exit the MediaView we need to refresh the FormView collection, because iOS
                        // does not refresh the collectionView or FlexLayout.. so we need to remove/readd MediaItems that
                        // have been changed.
                        var combinedMediaItems = result.MediaItems.Concat(mediaItemsUnfiltered).ToList();

                        // This snapshots the state list before any change. Remove may alter
                        // state.MediaItems while it is being walked, and the snapshot also marks
                        // which items already existed. If the list held A, B and C and the viewer
                        // returns A, C and D, then B is removed, D is added, and A and C are left
                        // in place.
                        List<MediaItem> itemsToRemove = state.MediaItems.ToList();
                        foreach (var mi in itemsToRemove)
                        {
                            if (!combinedMediaItems.Contains(mi))
                            {
                                // The media item is no longer in the list, remove it.
                                mediaContainer.ItemsController.Remove(mi, mediaContainer); // <- no need to call update this time
                            }
                        }

                        foreach (var mi in combinedMediaItems)
                        {
                            if (!itemsToRemove.Contains(mi))
                            {
                                // A new item is added to both the control state and the container
                                // so the two stay in step.
                                mediaContainer.ControlState.MediaItems.Add(mi);
                                mediaContainer.AddMediaItem(mi);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including an index outside the list, is shown to the user and then
                // logged. The finally still resets the media view operation.
                await DialogService.DisplayAlert(AppResources.MediaError, AppResources.GeneralErrorMessage, AppResources.OK);
                Diagnostics.LogService.Error("ViewMediaItemAsync", ex);
            }
            finally
            {
                UpdateIsShowingMediaView(false);
            }
        }

        private async Task<RecordIndex> SaveRecordIndexAsync(int? recordIndexId)
        {
            RecordIndexRepository recordIndexRepository = new RecordIndexRepository();
            RecordIndex recordIndex = new RecordIndex();

            if (recordIndexId.HasValue)
            {
                recordIndex = await recordIndexRepository.LoadAsync(recordIndexId.Value);
            }
            else
            {
                // A new record gets a temporary Guid. Its record type comes from the current
                // record, otherwise _recordTypeId, otherwise that type's default.
                recordIndex.TempRecordIndexId = Guid.NewGuid();
                recordIndex.RecordTypeId = SessionStateManager.Current.CurrentRecord?.RecordTypeId ?? _recordTypeId.GetValueOrDefault();
            }

            // Each field takes the form's value only when the root control exists and its value is
            // non-null. Otherwise the loaded or existing value is kept, so an absent control never
            // blanks a field.
            recordIndex.Address1 = _renderState.GetControlState(nameof(RecordIndex.Address1), ControlScope.Root)?.ValueString ?? recordIndex.Address1;
            recordIndex.Address2 = _renderState.GetControlState(nameof(RecordIndex.Address2), ControlScope.Root)?.ValueString ?? recordIndex.Address2;
            recordIndex.County = _renderState.GetControlState(nameof(RecordIndex.County), ControlScope.Root)?.ValueString ?? recordIndex.County;
            // A control value that is not a DateTime fails the "as" cast and leaves the stored
            // date unchanged. The Status cast to int below works the same way.
            recordIndex.DateOfBirth = (_renderState.GetControlState(nameof(RecordIndex.DateOfBirth), ControlScope.Root)?.Value as DateTime?) ?? recordIndex.DateOfBirth;
            recordIndex.Email = _renderState.GetControlState(nameof(RecordIndex.Email), ControlScope.Root)?.ValueString ?? recordIndex.Email;
            recordIndex.FirstNames = _renderState.GetControlState(nameof(RecordIndex.FirstNames), ControlScope.Root)?.ValueString ?? recordIndex.FirstNames;
            recordIndex.IdNumber = _renderState.GetControlState(nameof(RecordIndex.IdNumber), ControlScope.Root)?.ValueString ?? recordIndex.IdNumber;
            recordIndex.LastAccessDate = DateTime.UtcNow;
            recordIndex.LastEditBy = SessionStateManager.Current.CurrentUser.UserName;
            recordIndex.LastEditDate = DateTime.UtcNow;
            recordIndex.MobilePhone = _renderState.GetControlState(nameof(RecordIndex.MobilePhone), ControlScope.Root)?.ValueString ?? recordIndex.MobilePhone;
            recordIndex.Phone = _renderState.GetControlState(nameof(RecordIndex.Phone), ControlScope.Root)?.ValueString ?? recordIndex.Phone;
            recordIndex.PostCode = _renderState.GetControlState(nameof(RecordIndex.PostCode), ControlScope.Root)?.ValueString ?? recordIndex.PostCode;
            recordIndex.Status = (_renderState.GetControlState(nameof(RecordIndex.Status), ControlScope.Root)?.Value as int?) ?? recordIndex.Status.GetValueOrDefault();
            recordIndex.Surname = _renderState.GetControlState(nameof(RecordIndex.Surname), ControlScope.Root)?.ValueString ?? recordIndex.Surname;
            recordIndex.TownCity = _renderState.GetControlState(nameof(RecordIndex.TownCity), ControlScope.Root)?.ValueString ?? recordIndex.TownCity;

            ControlState profileImageState = _renderState.GetControlState(nameof(RecordIndex.ProfileImageId), ControlScope.Root);
            // Unlike the fields above, this always overwrites. A missing control or an empty media
            // list sets ProfileImageId to null. Otherwise it takes the first item's FileId.
            recordIndex.ProfileImageId = profileImageState != null ? profileImageState.MediaItems.FirstOrDefault()?.FileId : null;
            recordIndex.LoadedState = RecordLoadedState.Full;

            // Update versus create follows the parameter, not anything on the loaded record.
            if (recordIndexId.HasValue)
                await recordIndexRepository.UpdateAsync(recordIndex);
            else
                await recordIndexRepository.CreateAsync(recordIndex);

            // This receives the original parameter, which is null for a newly created record.
            await UpdateRecordGroup(recordIndex, recordIndexId);

            return recordIndex;
        }
    }
}
