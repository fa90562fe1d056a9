using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using Google.Protobuf.Collections;
using Dalrinor.Protobuf;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.FormControls;
using SyroVia.FormControls.Controllers;
using SyroVia.FormControls.Items;
using SyroVia.FormControls.Expressions;
using SyroVia.Imaging;
using SyroVia.PlatformServices;
using Color = Xamarin.Forms.Color;
using SyroVia.Diagnostics;
using Item = SyroVia.FormControls.Items.Item;
using ViewState = SyroVia.FormControls.ViewState;

namespace SyroVia.ViewModels
{
    public partial class FormViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Starts the item load without awaiting it, so the items can still be loading when this
        /// method returns and the rest of the form setup goes on.
        /// </summary>
        private void InitializeItemsController(
            IMediaContainer control,
            ControlState controlState,
            XControl xControl,
            XControlData xControlData)
        {
            control.ItemsController.LoadItemsAsync(
                controlState,
                xControl,
                xControlData,
                control,
                _renderState.RecordIndexId,
                SessionStateManager.Current.CurrentUser.UserId);
        }

#if SITE_FORMS_OF_ANOTHER_APP_VERSION // site forms, ParameterList, toasts and page popping exist nowhere in this app; built: LoadAsync (FormViewModel.Load.cs)
        private async Task LoadFormVersionInfo(
            FormRepository formRepository,
            FormDataRepository formDataRepository,
            bool isNewRecord,
            string defaultValues,
            DateTime? uploadStartTime,
            DateTime? completionDate,
            bool isGetLatestFormVersion)
        {
            FormVersion siteFormVersion;

            if (isNewRecord)
            {
                siteFormVersion = isGetLatestFormVersion
                    ? await formRepository.GetLatestFormVersionAsync(irp!.Value)
                    : formRepository.GetNewFormVersion(irp!.Value);

                // A failure while loading the version is reported and the page is popped, but
                // execution still continues to the refresh and external value steps below.
                try
                {
                    LoadFormVersion(formRepository, formDataRepository, siteFormVersion, isi);
                }
                catch (Exception ex)
                {
                    await HandleLoadFormVersionError(ex);
                }
                
                irs.OnNewFormRefreshed();

                irj.SetExternalValue(AttachedProperties.SiteFormIdParameterName, irp);
                // siteFormVersion may be null here, in which case a null version id is published.
                irj.SetExternalValue(AttachedProperties.SiteFormVersionIdParameterName, siteFormVersion?.SiteFormVersionId);

                // The default values are a base64 string holding a serialized ParameterList. A
                // string that is not valid base64 makes Convert.FromBase64String throw a
                // FormatException, which is not caught here.
                if (defaultValues != null)
                {
                    // The active record parameters are replaced, not merged. SaveFormDataAsync
                    // later passes this same list to FormSaveHelper.Save, so the defaults travel
                    // with the saved record.
                    SyroVia.SessionStateManager.Current.ActiveRecordParameters = new ParameterList();
                    SyroVia.SessionStateManager.Current.ActiveRecordParameters.Read(
                        System.Convert.FromBase64String(defaultValues).ToInputStream());

                    foreach (var kvp in SyroVia.SessionStateManager.Current.ActiveRecordParameters)
                    {
                        irj.SetExternalValue(kvp.Key, kvp.Value);
                    }
                }
            }
            else
            {
                // For an existing record the form id comes from the stored record index, so any
                // SiteFormId argument passed in is overwritten.
                recordIndex = formDataRepository.GetRecordIndex(irr);

                irp = recordIndex.SiteFormId;

                siteFormVersion = await formRepository.LoadByIdAsync(
                    recordIndex.SiteFormVersionId);

                try
                {
                    LoadFormVersion(formRepository, formDataRepository, siteFormVersion, isi);
                }
                catch (Exception ex)
                {
                    await HandleLoadFormVersionError(ex);
                }

                // Historic transactions and metadata are loaded only for existing records; a new
                // record has neither.
                await LoadHistoricTransactions(recordIndex);
                SetFormMetaData(siteFormVersion, uploadStartTime, completionDate);
            }
        }

        /// <summary>
        /// Marks the form invalid before popping the page, so anything that checks FormIsInvalid
        /// during or after the pop sees a form that failed to load.
        /// </summary>
        private async Task HandleLoadFormVersionError(Exception exception)
        {
            irs.FormIsInvalid = true;
            toastNotificationService.Show(exception.Message);
            await PopAsync();
        }
#endif

        private void RenderForm(
            IEnumerable<PanelControl> panels,
            Color backgroundColor,
            LayoutAlignment verticalAlignment)
        {
            (CurrentForm as Layout<View>)?.Children.Clear();

            // The old form's children are cleared before a new layout replaces it, so panels from
            // the previous layout are detached before being reused.
            CurrentForm = new StackLayout
            {
                BackgroundColor = backgroundColor,
                Spacing = 0,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = new LayoutOptions(verticalAlignment, false)
            };

            FormBackgroundColor = backgroundColor;

            // Header and footer panels are kept out of the scrolling stack and exposed as separate
            // properties. If several panels share a position, the last one wins.
            foreach (var panel in panels)
            {
                if (panel.Position == XPanelPosition.FixedTop)
                {
                    HeaderPanel = panel;
                    HeaderPanel.HorizontalOptions = new LayoutOptions(verticalAlignment, false);
                }
                else if (panel.Position == XPanelPosition.FixedBottom)
                {
                    FooterPanel = panel;
                    FooterPanel.HorizontalOptions = new LayoutOptions(verticalAlignment, false);
                }
                else
                {
                    CurrentForm.Children.Add(panel);
                }
            }

            // Dimensions are computed after all body panels have been added, because they are
            // summed from the stack's children.
            CalculateFormDimensions();

            OnPropertyChanged(nameof(HeaderPanel));
            OnPropertyChanged(nameof(FooterPanel));
        }

        private void LoadControlData(
            RepeatedField<XControlData> xControlDataRecords,
            IDictionary<string, Action> defaultValueLoader,
            XControl xControl,
            IFormControl formControl, 
            ControlState controlState)
        {
            // In read-only mode the control shows exactly the stored value, and original media
            // items are remembered for later comparison. Defaults are not applied.
            if (IsReadOnly)
            {
                var xControlData = xControlDataRecords?.FirstOrDefault(
                    cd => cd.ControlID == controlState.ControlId); 

                if (xControlData != null)
                {
                    object controlValue = GetControlValueOrDefault(xControl, xControlData, false, true);

                    controlState.Value = formControl.SetValue(controlValue);

                    if (formControl is IMediaContainer &&
                        controlValue is List<MediaItem> originalMediaItems)
                    {
                        controlState.SetOriginalMediaItems(originalMediaItems);
                    }
                }
            }
            else
            {
                // A control that already has a value (for example, restored from a previous view
                // state) is only refreshed, not given defaults again.
                if (controlState.HasValue == false)
                {
                    controlState.SetDefaultValue(FormControlValueConverter.GetDefaultValue(xControl, false));
                    if (xControl.IsReplicated &&
                        xControl.ControlType != XControlType.Handler)
                    {
                        var xControlData = xControlDataRecords?.FirstOrDefault(
                            cd => cd.ControlID == controlState.ControlId);

                        if (xControlData != null)
                        {
                            var controlValue = GetControlValueOrDefault(xControl, xControlData, true, true);

                            // Replicated values are deferred into defaultValueLoader and applied
                            // later as external values. Dictionary.Add throws if two controls
                            // share the same xControl.Name.
                            defaultValueLoader.Add(xControl.Name, () =>
                            {
                                _expressionManager.SetExternalValue(controlState.ControlName, controlValue);
                            });
                        }
                        else
                        {
                            if (controlState.Value == null)
                            {
                                controlState.SetOriginalValue(FormControlValueConverter.GetDefaultValue(xControl, false));
                            }
                        }
                    }
                    else
                    {
                        if (controlState.Value == null)
                        {
                            controlState.SetOriginalValue(FormControlValueConverter.GetDefaultValue(xControl, false));
                        }
                    }
                }
                else
                {
                    UpdateControl(formControl, controlState);
                }
            }
        }

        private void UpdateControl(IFormControl formControl, ControlState controlState)
        {
            formControl.IsVisible = controlState.IsVisible;
            formControl.ThemeController.IsValid = controlState.IsValid;

            // When a list control has no value, it falls back to the first item with a non-blank
            // DataValue. If none exists, or the control has no items, the value stays null.
            if (formControl is IItemsControl compositeControl)
            {
                compositeControl.ItemsList = controlState.Items;

                if (controlState.Value == null)
                {
                    controlState.Value = compositeControl.ItemsList?.FirstOrDefault(item => item.Value != null && !string.IsNullOrWhiteSpace(item.Value.ToString()));
                }
            }

            // Media controls receive their items instead of a value; every other control gets
            // SetValue.
            if (formControl is IMediaContainer mediaControl)
            {
                mediaControl.SetMediaItems(controlState.MediaItems);
                mediaControl.AllowedFlashMode = controlState.AllowedFlashMode;
            }
            else
            {
                formControl.SetValue(controlState.Value);
            }
        }

#if FORM_SAVE_HELPER_OF_ANOTHER_APP_VERSION // FormSaveHelper, SettingsStateManager and the record-index context exist nowhere in this app; built: SaveInternalAsync (FormViewModel.Save.cs)
        private async Task<bool> SaveFormDataAsync(
            bool isSaveClick,
            bool performLogoutAfterSave,
            bool refreshContentOnSuccess,
            XSaveMode saveMode)
        {
            ResetValidationMessage();

            var valueProvider = irs.CaptureValues();

            bool? isFormValid = irs.ProcessDataFromControls(valueProvider, 
                loadViewStates: false);

            // Only an explicit false stops the save. A null result from ProcessDataFromControls is
            // treated as valid.
            if (isFormValid == false)
            {
                irs.FormIsInvalid = true;
                ValidationMessage = picklist.WarningFormControlValidations;
                return false;
            }

            var context = SettingsStateManager.Current.Context;

            byte[] fileData = FormSaveHelper.Save(
                context, 
                irr, 
                recordIndex, 
                irs, 
                isSaveClick, 
                SessionStateManager.Current.ActiveRecordParameters);

            // update list ui
            if (isSaveClick &&  // only send update on a save click (not a next/back link button) 
                irs.FormDataRecordId.HasValue) // only send update on an existing form
            {
                messagingService.Send(new FormDataUpdateMessage(
                    this, 
                    irs.FormDataRecordId.Value, 
                    valueProvider, 
                    irs.SiteFormId));
            }

            // A new form has no record index time yet, so the session's timestamp is used and kept
            // for later saves.
            if (irq == null) // new form
            {
                irq = SessionStateManager.Current.RecordIndexDateTime;
            }

            // This call also performs the logout when performLogoutAfterSave is true, so it has to
            // come after the file data and the update message.
            await logoutFormSaveHelper.SaveFormDataAsync(
                context,
                irr,
                irq,
                DateTime.UtcNow,
                fileData,
                performLogoutAfterSave,
                refreshContentOnSuccess,
                saveMode);

            return true;
        }

        private async Task<RecordIndex> GetPreviousRecordIndex(int? replicatedRecordId)
        {
            // A copied record takes priority over a device-local record. Both device-local lookups
            // block on .Result inside the timing wrapper.
            if (recordIndex?.OriginalRecordIndexId != null)
            {
                /* This is a transaction of a copied record, the original record is the previous record index */
                var originalRecordIndex = PerformanceHelper.Time(() =>
                    context.RecordIndices.Find(recordIndex.OriginalRecordIndexId.Value), 
                    "Load original record index"
                );

                return originalRecordIndex;
            }
            else if (recordIndex?.RecordIndexId.HasValue == true)
            {
                /* This is a transaction on a record previously created on this device. */
                var ri = PerformanceHelper.Time(() =>
                    formDataRepository.LoadPreviousRecordIndexById(recordIndex.RecordIndexId.Value, replicatedRecordId).Result,
                    "Load previous record index by id");

                // If no previous index is found by id, the lookup falls back to the current index
                // by identifier. The result may still be null.
                if (ri == null)
                {
                    ri = PerformanceHelper.Time(() =>
                        formDataRepository.LoadCurrentRecordIndexByIdentifier(recordIndex.RecordIdentifier, replicatedRecordId).Result,
                        "Load current record index by id");
                }

                return ri;
            }
            else
            {
                var ri = PerformanceHelper.Time(() =>
                    formDataRepository.LoadCurrentRecordIndexByIdentifier(recordIndex.RecordIdentifier, replicatedRecordId).Result,
                    "Load current record index by identifier");

                return ri;
            }
        }
#endif

        private void CalculateFormDimensions()
        {
            // Items loaded while the form is first built arrive before its stack exists;
            // RenderForm measures the form once it does.
            if (_isShowingMediaView || CurrentForm == null)
            {
                return;
            }

            double totalHeight = 0d;
            double maxWidth = 0d;

            // Only visible panels count. Widths take the widest panel and heights are summed; for
            // example, panels of 300x100 and 320x50 give 320x150.
            foreach (var panel in CurrentForm.Children.OfType<PanelControl>().Where(p => p.IsVisible))
            {
                maxWidth = Math.Max(maxWidth, panel.WidthRequest);
                totalHeight += panel.HeightRequest;
            }

            CurrentForm.HeightRequest = totalHeight;
            CurrentForm.WidthRequest = maxWidth;

            OnPropertyChanged(nameof(HeaderPanel));
            OnPropertyChanged(nameof(FooterPanel));
        }

        /// <summary>
        /// Panel visibility is applied first, then each control, then historic data is loaded into
        /// the controls. That last step runs after the control updates, so the loaded historic data
        /// is what the controls end up with.
        /// </summary>
        private void ApplyViewState(ViewState viewState)
        {
            foreach (var panel in viewState.Panels)
            {
                ((View)panel).IsVisible = panel.ControlState.IsVisible;
            }

            foreach (var pair in viewState.Controls)
            {
                UpdateControl(pair.Value, pair.Value.ControlState);
            }

            _renderState.LoadHistoricFormDataIntoControls(
                _formInstanceId,
                _displayDate,
                viewState);
        }

#if VIEW_ORDER_OF_ANOTHER_APP_VERSION // ControlState.ViewOrder exists nowhere in this app; nothing calls this
        /// <summary>
        /// panelsToRerender must hold an entry for every panel id, and each list must be at least
        /// as long as that panel's control list, or the indexing throws.
        /// </summary>
        private void LoadChanges(Dictionary<int, List<int>> panelsToRerender)
        {
            int changesCount;

            foreach (PanelControl panel in irs.CurrentViewState.Panels)
            {
                var controls = panel.Children
                    .OfType<IFormControl>()
                    .OrderBy(c => c.ControlState.ViewOrder)
                    .ToList();

                var currentState = panelsToRerender[panel.ControlState.ControlId];
                bool resort = false;
                for (changesCount = 0; changesCount < controls.Count; changesCount++)
                {
                    var control = controls[changesCount];
                    // Once one control is out of the expected order, every later control is raised
                    // as well, so the tail is rebuilt in order; for example, expected [1,2,3]
                    // against actual [1,3,2] raises 3 and then 2.
                    if (control.ControlState.ControlId != currentState[changesCount] || resort)
                    {
                        resort = true;
                        panel.RaiseChild((View) control);
                    }
                }
            }
        }
#endif

#if SITE_FORMS_OF_ANOTHER_APP_VERSION // Constants.Attribute exists nowhere in this app; only LoadFormVersionInfo calls this
        private void SetFormMetaData(
            string attributePrefix,
            DateTime? completionDate,
            string username,
            DateTime? uploadStartTime)
        {
            // Both dates are stored as local time. Each value is published under a global
            // attribute name and again under the prefixed name.
            var localCompletionDate = completionDate == null
                ? (DateTime?)null
                : completionDate.GetValueOrDefault().ToLocalTime();

            var localUploadedDate = uploadStartTime == null
                ? (DateTime?)null
                : uploadStartTime.GetValueOrDefault().ToLocalTime();

            irj.SetExternalValue(Constants.Attribute.CompletionDate, localCompletionDate);
            irj.SetExternalValue(attributePrefix + ".CompletionDate", localCompletionDate);

            irj.SetExternalValue(Constants.Attribute.UploadedByUserFullName, username);
            irj.SetExternalValue(attributePrefix + ".UploadedByFullName", username);

            irj.SetExternalValue(Constants.Attribute.UploadDate, localUploadedDate);
            irj.SetExternalValue(attributePrefix + ".UploadDate", localUploadedDate);
        }
#endif

        private void CreateVersionMetaData(FormVersion formVersionInformation)
        {
            var availableViewSizes = _displayService.GetFormDesignSizes(formVersionInformation.DesignProto.Views);

            _renderState.AvailableViewSizes.Clear();
            _renderState.AvailableViewSizes.AddRange(availableViewSizes);
        }

        private void CreateRecordMetaData(
            List<DiagnosticsItem> diagnosticItems)
        {
            var orderedControlStates = _renderState.ControlStates.OrderBy(c => c.ControlName);

            foreach (var controlState in orderedControlStates)
            {
                diagnosticItems.Add(
                    new DiagnosticsItem(controlState.ControlName, controlState.ValueString, "Field"));
            }
        }

#if DICTIONARY_TAGS_OF_ANOTHER_APP_VERSION // Dictionary.Tag, Constants.Attribute and these repository calls exist nowhere in this app
        private async Task CreateSummaryItemsAsync(List<DiagnosticsItem> diagnosticItems)
        {
            var currentTransaction = await formDataRepository.LoadFormDataByIdAsync(irr);

            if (currentTransaction != null)
            {
                var formData = formDataRepository.Context.GetFormDataDictionary(currentTransaction);

                await CreateSummaryItemsAsync(
                    diagnosticItems,
                    formData,
                    recordIndexRepository,
                    userRepository);
            }
        }

        private async Task CreateSummaryItemsAsync(
            List<DiagnosticsItem> diagnosticItems, 
            IEnumerable<Dictionary> dictionary,
            RecordIndexRepository recordIndexRepository,
            UserRepository userRepository)
        {
            // Entries are sorted by Tag, and entries with a null Tag are skipped inside the loop.
            foreach (var data in dictionary.OrderBy(cv => cv.Tag))
            {
                if (data.Tag == null) continue;

                if (data.Tag.Equals(Constants.Attribute.EditedByUserId))
                {
                    var user = userRepository.LoadById(data.Value);
                    diagnosticItems.Add(new DiagnosticsItem(
                        "Edited By",
                        user?.Username ?? "",
                        "System", 
                        isBold: true));
                }
                else if (data.Tag.Equals(Constants.Attribute.EditedRemark))
                {
                    diagnosticItems.Add(new DiagnosticsItem(
                        "Edited Remark",
                        data.Value,
                        "System",
                        isEnabled: false));
                }
                else if (_showColumnTag.Contains(data.Tag))
                {
                    // int.Parse throws if a linked value is not an integer. Missing linked records
                    // are skipped silently.
                    var index = await recordIndexRepository.LoadByIdAsync(int.Parse(data.Value));

                    if (index == null)
                    {
                        continue;
                    }

                    diagnosticItems.Add(new DiagnosticsItem(
                        "Record Link", 
                        "Id: " + index.RecordExternalId, 
                        tag: "System"));
                }
                
            }
        }
#endif

        /// <summary>
        /// Items that share any tag with the comma-separated list go to the control list; all
        /// others go to the form list. An empty or null list sends everything to the form list.
        /// </summary>
        private void SplitMediaItemsByTag(IList<MediaItem> mediaItems, string tagList, out IList<MediaItem> controlMediaItems, out IList<MediaItem> formMediaItems)
        {
            var tags = string.IsNullOrEmpty(tagList)
                ? new List<string>()
                : tagList.Split(',').ToList();

            controlMediaItems = new List<MediaItem>();
            formMediaItems = new List<MediaItem>();

            foreach (var mediaItem in mediaItems)
            {
                if (mediaItem.Tag.Intersect(tags).Any())
                {
                    controlMediaItems.Add(mediaItem);
                }
                else
                {
                    formMediaItems.Add(mediaItem);
                }
            }
        }

        /// <summary>
        /// Only Android is checked; other platforms always pass. The target must be within 80–120%
        /// of the usable screen in both dimensions. For example, with a usable width of 1000,
        /// targets from 800 to 1200 pass.
        /// </summary>
        private bool IsValidMetrics(Size targetSize)
        {
            if (Device.RuntimePlatform != Device.Android)
            {
                return true;
            }

            var minHeight = 0;
            var maxWidth = 0;

            var displayInfo = DeviceDisplay.MainDisplayInfo;
            var displayOrientation = displayInfo.Orientation;

            // For orientations other than Portrait or Landscape, both limits stay 0, so only a
            // zero-sized target passes on Android.
            switch (displayOrientation)
            {
                case DisplayOrientation.Portrait:
                    minHeight = Math.Max(AppSettings.ScreenHeight, AppSettings.ScreenWidth) - AppSettings.StatusBarHeight - AppSettings.SoftButtonHeight;
                    maxWidth = Math.Min(AppSettings.ScreenHeight, AppSettings.ScreenWidth);
                    break;

                case DisplayOrientation.Landscape:
                    minHeight = Math.Min(AppSettings.ScreenHeight, AppSettings.ScreenWidth) - AppSettings.StatusBarHeight - AppSettings.SoftButtonHeight;
                    maxWidth = Math.Max(AppSettings.ScreenHeight, AppSettings.ScreenWidth);
                    break;
            }

            return targetSize.Width >= maxWidth * 0.80
                && targetSize.Width <= maxWidth * 1.20
                && targetSize.Height >= minHeight * 0.80
                && targetSize.Height <= minHeight * 1.20;
        }

        internal override bool HasChanges
        {
            get
            {
                return IsFormDirty();
            }
        }

        internal override async Task<bool> PerformLogoutAsync()
        {
            bool response = await base.PerformLogoutAsync();
            return response;
        }

        /// <summary>
        /// Calls the base logout directly, bypassing any override of PerformLogoutAsync.
        /// </summary>
        internal async Task<bool> LinkButtonLogoutAsync()
        {
            bool response = await base.PerformLogoutAsync();
            return response;
        }

        public override void OnStopActivity()
        {
            base.OnStopActivity();

            LogService.Debug($"Form Input Comparison Values for editing (r: {this._formInstanceId})");

            _externalDeviceCaptureService?.StopCapture(clearTargets: true);
        }

        internal override Task<bool> SaveChangesAsync()
        {
            return SaveInternalAsync(
                isLocked: false,
                isAutoSave: false,
                isBackgroundSave: false,
                saveMode: XSaveMode.AlwaysSave);
        }

        internal async Task OnDisplaySizeChangedAsync(Size targetSize)
        {
#if FORM_PRESENTATION_OF_ANOTHER_APP_VERSION // SetFormSizeAsync and FormPresentationMode exist nowhere in this app
            await SetFormSizeAsync(
                calculationSize: irs.CurrentViewSize, 
                calculationSizeForValidityCheck: FormPresentationMode == FormPresentationMode.Tablet 
                    ? (Size?)targetSize 
                    : null);
#else
            await UpdateLayoutForDisplaySizeAsync(targetSize);
#endif
        }


        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            if (arguments != null)
            {
                // The form id argument is required whenever arguments are passed. If it is
                // missing, the indexer throws.
                _formInstanceId = (Guid)arguments[ArgumentNames.FormId];
                _renderState.FormId = _formInstanceId;
                _renderState.RecordIndexId = SessionStateManager.Current.CurrentRecord?.RecordIndexId;

                if (arguments.ContainsKey(ArgumentNames.RecordTypeId))
                {
                    _recordTypeId = (int?)arguments[ArgumentNames.RecordTypeId];
                }

                if (arguments.ContainsKey(ArgumentNames.FormDataId))
                {
                    _recordIndexId = (int?)arguments[ArgumentNames.FormDataId];
                }

                if (arguments.ContainsKey(ArgumentNames.AdditionalControlValues))
                {
                    if (arguments[ArgumentNames.AdditionalControlValues] is IDictionary<string, object> columnValues)
                    {
                        this._presetFormData = columnValues;
                    }
                }
            }

            return base.SetArgumentsAsync(arguments);
        }

        internal Task ShowDiagnosticsViewAsync()
        {
            return Task.CompletedTask;
        }

        internal Task<int> CheckUnreadMessagesAsync()
        {
            return Task.FromResult(0);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag is read and set under the lock, so only the first call disposes.
        /// Dispose(false) resets the flag without disposing.
        /// </summary>
        private void Dispose(bool isDisposing)
        {
            bool wasDisposeCalled;

            // handle possible reentrance or thread safety issues here
            lock (_viewSizeChangedLock)
            {
                wasDisposeCalled = _isDisposed;
                _isDisposed = isDisposing;
            }

            if (!wasDisposeCalled)
            {
                // dispose of managed and unmanged resources in stages where necessary. 
                _expressionManager.Dispose();
                _imageLoader.Dispose();
                _renderState.Dispose();
                _externalFileController.Dispose();
                _valueChangedHandlers.Clear();
            }
        }

#if FORM_DATA_HELPER_OF_ANOTHER_APP_VERSION // FormDataHelper exists nowhere in this app; nothing calls RefreshFormSize
        private void RefreshFormSize()
        {
            // Fire-and-forget: exceptions from the resize are not observed by the caller.
            MainThread.InvokeOnMainThreadAsync(() => RefreshFormSizeAsync());
        }

        private async Task RefreshFormSizeAsync()
        {
            await SelectFormByTargetSizeAsync(irs.CurrentViewSize);
        }

        private async Task SelectFormByTargetSizeAsync(Size calculationSize)
        {
            await SetSelectedFormAsync(calculationSize, calculationSize);
        }

        private async Task SetSelectedFormAsync(Size size, Size xTargetSize)
        {
            ViewState findResponse = await GetViewStateByTargetSize(size, xTargetSize);

            ApplyViewState(findResponse);
        }

        /// <summary>
        /// Both parameters are ignored. The lookup uses CurrentViewSize and the current form.
        /// </summary>
        private async Task<ViewState> GetViewStateByTargetSize(Size size, Size targetSize)
        {
            ViewState findResponse = await FormDataHelper
                .GetClosestWithLoadedControlsAsync(CurrentViewSize, 
                    CurrentForm, 
                    irs.AvailableViewSizes, 
                    irs.ControlStates);

            return findResponse;
        }
#endif
    }
}
