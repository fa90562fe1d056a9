using System;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Collections.Generic;
using Dalrinor.Protobuf;
using Dalrinor.IO;
using Dalrinor.Expressions;
using SyroVia.Data.Models;
using SyroVia.FormControls;
using SyroVia.FormControls.Items;
using SyroVia.Data.Repositories;
using Xamarin.Forms;
using System.Collections;
using SyroVia.FormControls.Expressions;
using SyroVia.Data;
using Xamarin.Essentials;
using System.ComponentModel;
using MetadataExtractor;
using SyroVia.Comms.Handlers;
using MetadataExtractor.Formats.Exif;
using SyroVia.FormControls.Media;
using SyroVia.Diagnostics;
using System.Net.Http;
using SyroVia.Comms;
using SyroVia.Localisation;
using Newtonsoft.Json.Linq;
using SyroVia;
using Plugin.FirebasePushNotification;

namespace SyroVia.ViewModels
{
    public partial class FormViewModel : ViewModelBase, IDisposable
    {
        #region - Private Methods -

        private Task<List<XControlData>> GetControlStatesAsync()
        {
            // Runs on a worker thread because the media loop awaits file transfers and record
            // loads for every new item.
            return Task.Run(async delegate ()
            {
                List<XControlData> controls = new List<XControlData>();
                var fileRepo = new FileRepository();
                var recordIndexRepo = new RecordIndexRepository();

#if PROPERTY_BINDING_OF_ANOTHER_APP_VERSION // ControlState.PropertyId (property-bound controls) exists nowhere in this app
                // Only controls without a PropertyId are packed; property-bound controls get no
                // XControlData from here.
                foreach (var controlState in formViewState.ControlStates.Where(m => string.IsNullOrWhiteSpace(m.PropertyId)))
#else
                foreach (var controlState in _renderState.ControlStates)
#endif
                {
                    XControlData controlData = new XControlData { Value = controlState.ValueString, ControlID = controlState.ControlId };

                    if (controlState.HasMultiItems)
                    {
                        foreach (Item item in controlState.AllItems)
                        {
                            var Item = new XItem();
                            Item.ID = item.Id;
                            Item.Text = item.Display;
                            Item.Value = item.Value;
                            controlData.Items.Add(Item);
                        }
                    }

                    if (controlState.HasMedia)
                    {
                        foreach (var mediaItem in controlState.MediaItems)
                        {
                            // If the mediaItem is new and has a resident file,
                            // then the file needs to be uploaded to FileStorage
                            if (mediaItem.IsNew && mediaItem.RetentionPolicy != MediaRetentionPolicy.DisposeImmediately)
                            {
                                // If the file is currently in the form's temp directory, then it does not exist
                                // in the file repo, and needs to be transferred first
                                if (mediaItem.FilePath == null)
                                {
                                    // The lookup uses the id the item had before upload. A file
                                    // already in the repository is taken from there, otherwise
                                    // from the temporary area.
                                    if (fileRepo.Exists(mediaItem.FileId, false))
                                        mediaItem.FilePath = fileRepo.GetFilePath(mediaItem.FileId);
                                    else
                                        mediaItem.FilePath = fileRepo.GetTemporaryFilePath(mediaItem.FileId);
                                }


                                // Save the main file to file storage
                                mediaItem.FileId = await fileRepo.TransferToFileStorageAsync(mediaItem.FilePath);

                                // If there is a thumbnail at the side of the file, that needs to be also transferred across
                                if (mediaItem.AcceptsThumbnails)
                                {
                                    // FilePath is not changed by the transfer, so the thumbnail is
                                    // found beside the local file with the thumbnail extension.
                                    var thumbnailPath = Path.ChangeExtension(mediaItem.FilePath, Dalrinor.IO.Format.Image.JPEG.PreferredExtension);
                                    await fileRepo.TransferToFileStorageAsync(thumbnailPath);
                                }

                                // Update the SavedDate for the media
                                mediaItem.SavedDate = DateTime.UtcNow;
                            }

                            // Only 2 types of records are saved in the protobuf message. If the media is inline (packaged with the form control),
                            // the XControlData will have the required fields. Otherwise it's a media library record, and the Media needs to be
                            // packaged in an XMediaFile item, and added to the form data instead.
                            if (controlState.MediaLocation == ControlStateMediaLocation.FormData)
                                controlData.Files.Add(new XFile { FileID = mediaItem.FileId, OriginalName = mediaItem.Filename, SavedDate = mediaItem.SavedDate.Ticks });
                            else if (controlState.MediaLocation == ControlStateMediaLocation.MediaLibrary && mediaItem.Album is RecordIndexMediaAlbum)
                            {
                                // Get the owner record index's ServerID (if the owner is a record index)
                                int? owningRecordIndexId = null;
                                // Only record-index owners get a server id. A user owner goes into
                                // OwnerUserID, and any other owner leaves both ids at their 0 or
                                // empty defaults.
                                if (mediaItem.Owner is RecordIndex owningRecordIndex)
                                {
                                    RecordIndex recordToUse = await recordIndexRepo.LoadAsync(owningRecordIndex.RecordIndexId);
                                    // If the record cannot be loaded or has no server id yet,
                                    // OwnerRecordID falls back to 0.
                                    owningRecordIndexId = recordToUse?.ServerRecordIndexId;
                                }

                                // Add the media library record, and associate it with the main form record
                                controlData.Medias.Add(new XMediaFile
                                {
                                    TempMediaLibraryID = mediaItem.TemporaryId == null ? string.Empty : mediaItem.TemporaryId.ToString(),
                                    MediaLibraryID = mediaItem.ServerId ?? 0,
                                    FileID = mediaItem.FileId,
                                    OriginalName = mediaItem.Filename,
                                    SavedDate = mediaItem.SavedDate.Ticks,
                                    OwnerRecordID = owningRecordIndexId ?? 0,
                                    OwnerUserID = (mediaItem.Owner as User)?.UserId.ToString() ?? string.Empty,
                                    Description = mediaItem.Description,
                                    FileType = mediaItem.FileType

                                });
                            }

                        }
                    }

                    // Every control is added, even one with no items or media, so its plain value
                    // is still saved.
                    controls.Add(controlData);
                }

                return controls;
            });
        }

#if EXTERNAL_VALUES_OF_ANOTHER_APP_VERSION // the external value repository, property-bound controls and background save modes exist nowhere in this app
        /// <summary>
        /// Retrieves property values for the given form from its design and stores them in the external value repository.
        /// </summary>
        private async Task LoadPropertyValuesAsync(IFormVersionRepository formVersionRepository, KeyValuePair<string, IList<string>> kvp)
        {
            // A form number that cannot be resolved sets no external values and is only logged.
            FormVersion formInfo = await formVersionRepository.LoadFormAsync(kvp.Key);

            if (formInfo != null)
            {
                for (int i = 0; i < kvp.Value.Count; i++)
                {
                    // We assume this is an item list, which means the passed value could have additional parameters such as ID=
                    string valueToUse = kvp.Value[i];
                    if (valueToUse.EndsWith(Constants.IDKey))
                    {
                        // Drops the last six characters, the ID suffix, so the remaining property
                        // name can be matched against the design.
                        valueToUse = valueToUse.Substring(0, valueToUse.Length - 6);
                    }

                    // Identiy the control that will be used to store the value
                    XControl maybeControl = formInfo.DesignProto.Views.First().Controls.FirstOrDefault(m => m.PropertyName == valueToUse);
                    object value = null;

                    // We'll first look for an itemlist
                    var maybeMatchedItem = maybeControl?.ControlType == XControlType.ItemList ? maybeControl.OriginalItems.FirstOrDefault(m => m.PropertyId == valueToUse) : null;

                    if (maybeMatchedItem != null)
                    {
                        // An unchanged name means no ID suffix was asked for, so the display text
                        // is used. With the suffix, the item's value is used instead.
                        if (string.Equals(kvp.Value[i], valueToUse, StringComparison.Ordinal))
                            value = maybeMatchedItem.Text;
                        else
                            value = maybeMatchedItem.Value;
                    }
                    else if (maybeControl != null)
                        value = FormControlValueConverter.GetDefaultValue(maybeControl, true);

                    // This is assigning the string ID or [controlname].Text type values
                    externalValueRepository.SetExternalValue(kvp.Key + Constants.ExternalValueRepository_KeyDelimiter + kvp.Value[i], value);
                }
            }
            else
                LogService.Error(nameof(LoadPropertyValuesAsync) + ": Unable to find information for document " + kvp.Key + ". Is it a valid Document Number?");
        }

        private async void CreateAction(ControlState controlState, object value, IValueProvider valueProvider)
        {
            // Dependents are copied per panel before any value changes, so the panel pass below
            // uses the lists as they stood at the start.
            Dictionary<int, List<int>> dependentsByPanelId = formViewState.CurrentViewState.Panels.ToDictionary(p => p.PanelID, p => new List<int>(p.DependentControlIds));

            List<ControlValueChange> controlChanges = new List<ControlValueChange>();

            //Check to see if the control has properties, and if it does, then update those too
            if (valueProvider.PropertyMappings != null)
            {
                // Each mapping key is used as both the control id and the name of the change. The
                // mapped value is computed from the new value.
                controlChanges.AddRange(valueProvider.PropertyMappings.Select(pm => new ControlValueChange(pm.Key, pm.Key, controlState.ControlScope, pm.Value(value))));
                // With mappings, the control's own value is written directly here instead of being
                // queued as a change, so it does not trigger its own dependents.
                formViewState.UpdateControlValue(controlState.ControlName, controlState.ControlScope, value, true, false);
            }
            else
                controlChanges.Add(new ControlValueChange(controlState.ControlId, controlState.ControlName, controlState.ControlScope, value, true, true));

            // The owner context is told of the change before the dependents run.
            formOwnerContext.ControlValueChanged(controlState.ControlId, value);

            foreach (ControlValueChange controlChange in controlChanges)
                ExecuteDependentActions(controlChange);

            // Panel dependents run after the individual changes have been applied.
            ExecuteDependentActions(dependentsByPanelId);

            if (controlState?.CanHoldData ?? false)
            {
                // Background saves never run for a new form. BackgroundSave also needs access
                // rights, while save-and-exit and delete go ahead without that check.
                if (!IsNewForm && ((controlState.SaveMode == XSaveMode.BackgroundSave && HasAccessRightsToForm()) || controlState.SaveMode == XSaveMode.BackgroundSaveAndExit || controlState.SaveMode == XSaveMode.BackgroundDelete))
                {
                    bool isSaveAndExit = controlState.SaveMode == XSaveMode.BackgroundSaveAndExit;
                    // Save-and-exit passes true for both flags, and the other modes pass false.
                    await IsEditableAsync(isSaveAndExit, false, isSaveAndExit, controlState.SaveMode);
                }
            }
        }
#endif

        #endregion
    }
}
