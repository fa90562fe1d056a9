using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Google.Protobuf.Collections;
using Newtonsoft.Json;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Dalrinor.Protobuf;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.DocumentProcessing;
using SyroVia.FormControls;
using SyroVia.FormControls.Controllers;
using SyroVia.FormControls.Events;
using SyroVia.FormControls.Expressions;
using SyroVia.FormControls.Extraction;
using SyroVia.FormControls.Items;
using SyroVia.FormControls.Media;
using SyroVia.Imaging;
using SyroVia.PlatformServices;
using FormVersion = SyroVia.Data.Models.FormVersion;
using ViewState = SyroVia.FormControls.ViewState;

namespace SyroVia.ViewModels
{
	public partial class FormViewModel : ViewModelBase, IDisposable
	{
		private readonly FilteredDropdownController _filteredDropdownController = new FilteredDropdownController();
		private IDictionary<string, object> _presetFormData;
		private readonly IList<IControlValueChangedHandler> _valueChangedHandlers;
		private StackLayout _form;
		private readonly CachingDictionaryRepository _dictionaryRepository;
		private readonly ExpressionManager _expressionManager;
		private IDictionary<string, IList<string>> _dicCriteria;
		private readonly FilteredListViewController _filteredListViewController;
		private PanelControl _footerPanel;
		private int? _recordIndexId;
		private DateTime? _displayDate;
		private Guid _formInstanceId;
		private readonly IGroupMemberController _groupMemberController;
		private PanelControl _headerPanel;
		private readonly ImageLoader _imageLoader;
		private Color _formBackgroundColor = Color.White;
		private bool _isCapturingMedia;
		private bool _isReadOnly;
		private readonly LanguageController _languageController;
		private Exception _loadException;
		private readonly MediaController _mediaController;
		private readonly ISendPushNotificationHandler _sendPushNotificationHandler;
		private readonly DisplayDateExtractor _displayDateExtractor;
		private readonly IDisplayService _displayService;
		private readonly IMediaItemExtractionController _mediaItemExtractionController;
		private readonly ExternalFileController _externalFileController;
		private readonly IExternalDeviceCaptureService _externalDeviceCaptureService;
		private readonly IMmdcDeviceService _mmdcDeviceService;
		private FormRenderState _renderState = new FormRenderState();
		private int? _lastRenderedDesignId;
		private readonly SemaphoreSlim _resizingRefreshSemaphore = new SemaphoreSlim(1, 1);
		private readonly object _viewSizeChangedLock = new object();
		private bool _isLoaded;
		private bool _isDisposed;
		private int _controlCount;
#if CLEAR_FORM_OF_ANOTHER_APP_VERSION // the clear-form command is left out with ClearFormAsync
		private readonly ICommand _clearFormCommand;
#endif
		private bool _isShowingMediaView;
		private readonly ICommand _loadCurrentCommand;
		private Size _viewSize;
		private int? _recordTypeId;
		private bool _isItemSelectionActive;

		public FormViewModel()
		{
			_dictionaryRepository = new CachingDictionaryRepository(new DictionaryRepository());
			_expressionManager = new ExpressionManager(_dictionaryRepository,
				new CachingFormRepository(new FormRepository()), new CachingRecordIndexRepository(new RecordIndexRepository()));
			_groupMemberController = new GroupMemberController();
			_externalDeviceCaptureService = DependencyService.Get<IExternalDeviceCaptureService>(DependencyFetchTarget.NewInstance);
			_mmdcDeviceService = DependencyService.Get<IMmdcDeviceService>(DependencyFetchTarget.NewInstance);
			_displayService = DependencyService.Get<IDisplayService>();
			_imageLoader = new ImageLoader(SessionStateManager.Current.CurrentUser.DataKey);
			_mediaController = new MediaController();
			_mediaItemExtractionController =
				new MediaItemExtractionController(new KardiaPdfExtractor[] {new KardiaPdfExtractor()});
			_externalFileController = new ExternalFileController();
			_displayDateExtractor = new DisplayDateExtractor(SessionStateManager.Current.CurrentUser.ShortDate);
			_languageController = new LanguageController(new ConfigurationRepository(), new FormDataRepository(),
				_expressionManager);
			_filteredListViewController = new FilteredListViewController(_expressionManager);
			_sendPushNotificationHandler = new SendPushNotificationHandler();

			// Dropdown filters, list filters and expressions are all notified of every value
			// change, in this order, in ApplyControlValueChange.
			_valueChangedHandlers = new List<IControlValueChangedHandler>
			{
				_filteredDropdownController, _filteredListViewController, _expressionManager
			};
#if CLEAR_FORM_OF_ANOTHER_APP_VERSION // the clear-form command is left out with ClearFormAsync
			_clearFormCommand = new AsyncCommand(ClearFormAsync);
#endif
			_loadCurrentCommand = new AsyncCommand(LoadCurrentRecord);
		}

		public event EventHandler<EventArgs> Saved;

#if CLEAR_FORM_OF_ANOTHER_APP_VERSION // the clear-form command is left out with ClearFormAsync
		public ICommand ClearFormCommand => _clearFormCommand;
#endif

		public StackLayout CurrentForm
		{
			get => _form;
			set => SetProperty(ref _form, value);
		}

		public PanelControl FooterPanel
		{
			get => _footerPanel;
			set
			{
				SetProperty(ref _footerPanel, value);
				// FooterPanelIsVisible is derived from FooterPanel, so its change must be raised
				// whenever the panel is replaced.
				OnPropertyChanged(nameof(FooterPanelIsVisible));
			}
		}

		public bool FooterPanelIsVisible => FooterPanel?.IsVisible ?? false;

		public Color FormBackgroundColor
		{
			get => _formBackgroundColor;
			set => SetProperty(ref _formBackgroundColor, value);
		}

		public PanelControl HeaderPanel
		{
			get => _headerPanel;
			set
			{
				SetProperty(ref _headerPanel, value);
				OnPropertyChanged(nameof(HeaderPanelIsVisible));
			}
		}

		public bool HeaderPanelIsVisible => HeaderPanel?.IsVisible ?? false;

		/// <summary>
		/// A form becomes read-only whenever it is showing an existing record index.
		/// </summary>
		public bool IsReadOnly => _recordIndexId != null;

		public bool IsShowingMediaView => _isShowingMediaView;

		private void UpdateIsShowingMediaView(bool nowShowingMediaView)
		{
			_isShowingMediaView = nowShowingMediaView;
		}

		public bool IsCapturingMedia => _isCapturingMedia;

		private void UpdateIsCapturingMedia(bool nowCapturingMedia)
		{
			SetProperty(ref _isCapturingMedia, nowCapturingMedia);
			OnPropertyChanged(nameof(StatusBarBackgroundColor));
		}

		public ICommand LoadCurrentCommand => _loadCurrentCommand;

		internal Size ViewSize => _viewSize;

		private void UpdateViewSize(Size viewSize)
		{
			_viewSize = viewSize;
		}

		public Color SafeAreaColor
		{
			get
			{
				// The footer colour is preferred for the safe area when it is not transparent.
				// Otherwise the form background is used, and the status bar colour from resources
				// is the final fallback.
				if (FooterPanel != null && FooterPanel.BackgroundColor != Color.Transparent)
				{
					return FooterPanel.BackgroundColor;
				}

				return FormBackgroundColor != Color.Transparent
					? FormBackgroundColor
					: (Color) Application.Current.Resources["StatusBarBackgroundColor"];
			}
		}

		public Color StatusBarBackgroundColor
		{
			get
			{
				// On iOS the status bar turns transparent during media capture.
				if (_isCapturingMedia && DeviceInfo.Platform == DevicePlatform.iOS)
				{
					return Color.Transparent;
				}

				return (Color) Application.Current.Resources["StatusBarBackgroundColor"];
			}
		}

		public StatusBarStyle StatusBarForegroundStyle =>
			(StatusBarStyle) Application.Current.Resources["StatusBarColor"];

#if SCANPAGE_OF_ANOTHER_APP_VERSION // ScanPage exists nowhere in this app; built: OnRequestScanBarcode (FormViewModel.DiagnosticsAndRequests.cs)
		private async void OnControlRequestedBarcode(object sender, EventArgs e)
		{
			try
			{
				var bc = (IBarcodeScanControl) sender;
				var scanPage = new ScanPage();
				// The scan result is written back to the control that raised the request. Any
				// failure while opening the scanner is ignored.
				scanPage.onScanResult += (code) => { bc.SetBarcodeScanResult(code.Text); };

				await Navigation.PushModalAsync(scanPage);
			}
			catch
			{
			}
		}
#endif

		private static bool TryGetGuidRecordPointer(string stringValue, int recordIndex, out Guid result)
		{
			result = Guid.Empty;

			var recordIdString = stringValue;
			// A value starting with "[" is read as a JSON list of record pointers, and the pointer
			// at recordIndex is taken from it. Any other value is parsed as a single GUID.
			if (stringValue.StartsWith("["))
			{
				var listOfRecordPointers = JsonConvert.DeserializeObject<List<string>>(stringValue);
				if (listOfRecordPointers.Count <= recordIndex)
				{
					ThreadHelper.RunOnMainThread(() =>
						LogService.Error("There are fewer record pointers than expected.")
					);
					return false;
				}

				recordIdString = listOfRecordPointers[recordIndex];
			}

			// An empty GUID counts as a failure, so callers never receive Guid.Empty when this
			// returns true.
			if (!Guid.TryParse(recordIdString, out result) || result == Guid.Empty)
			{
				return false;
			}

			return true;
		}

		private static bool TryGetSingleRecordPointer(string stringValue, out int result)
		{
			var recordIdString = stringValue;
			if (stringValue.StartsWith("["))
			{
				// SingleOrDefault throws if the JSON list holds more than one pointer. An empty
				// list yields null, and int.TryParse then fails.
				recordIdString = JsonConvert.DeserializeObject<List<string>>(stringValue).SingleOrDefault();
			}

			if (!int.TryParse(recordIdString, out result))
			{
				return false;
			}

			return true;
		}

#if NAVIGATOR_OF_ANOTHER_APP_VERSION // Navigator and the navigation-target state exist nowhere in this app; built: ProcessActionAsync (FormViewModel.Actions.cs)
		private async Task NavigateToRecord(ControlState controlState, object navigationTarget)
		{
			try
			{
				// A target data key takes precedence over a target form id.
				if (!string.IsNullOrEmpty(controlState.NavigationTargetDataKey))
				{
					await Navigator.OpenFormByDataKey(controlState.NavigationTargetDataKey, navigationTarget);
				}
				else
				{
					await Navigator.OpenFormById(controlState.NavigationTargetFormId, navigationTarget);
				}
			}
			catch (DataValidationException e)
			{
				LogService.Error(e.Message);
			}
			catch (RecordNotFoundException)
			{
				// A missing form version is logged only as a warning, because it may simply not be
				// assigned to this user.
				LogService.Warning(LanguageController.TranslateByKey("FormVersion.NotFound",
					"Form version not found. It might not be assigned to you."));
			}
		}
#endif

		private void UpdateFormHeight(IFormControl control, ControlState controlState, double oldHeight, double newHeight)
		{
			if (newHeight == oldHeight)
			{
				return;
			}

			var panel = _renderState.GetParentPanel(controlState.ControlName);
			if (panel == null)
			{
				return;
			}

			var controlView = (View) control;
			var controlBounds = AbsoluteLayout.GetLayoutBounds(controlView);
			// The panel grows or shrinks to fit the control's bottom edge, which is its top plus
			// its vertical translation plus its new height. It never goes below the panel's
			// minimum height. For example, a control at top 40 with TranslationY 10 and new height
			// 200 needs a panel height of 250.
			panel.HeightRequest = Math.Max(panel.MinimumHeightRequest,
				newHeight + controlBounds.Top + controlView.TranslationY);

			CalculateFormDimensions();
		}

		private void PropagateControlValueChange(IValueProvider sender, ControlState controlState, object value)
		{
			var change = new ControlValueChange(
				controlState.ControlId,
				controlState.ControlName,
				controlState.ControlScope,
				value,
				true,
				true);
			// Every handler receives the change, in order, through ApplyControlValueChange.
			ApplyControlValueChange(change);
		}

#if MEDIA_IMPORT_OF_ANOTHER_APP_VERSION // ImportMediaAsync, ImageContainer and the media-property state exist nowhere in this app; built: ShowInAddMediaView, ViewMediaItemAsync, OnRequestItemSelection
		private async Task ExportMedia(IMediaContainer mediaContainer, AddMediaItemEventArgs e)
		{
			try
			{
				await mediaContainer.ImportMediaAsync(e.FilePath);
			}
			catch (Exception ex)
			{
				LogService.Error(ex.Message);
			}
		}

		private async Task ApplyMediaCollectionProperty(IFormControl control, ViewMediaItemEventArgs e)
		{
			try
			{
				var controlState = control.ControlState;

				var imported = false;
				var propertyName = e.PropertyName;
				var mediaItem = e.MediaItem;
				mediaItem = mediaItem.FullSizeMediaItem;
				// When there is no full-size property and the control is an image container, the
				// image is imported directly and the control's button shows the file name and
				// thumbnail. The import task is not awaited.
				if (controlState.MediaItemFullsizeProperty == null)
				{
					var imageContainer = control as ImageContainer;
					if (imageContainer != null)
					{
						controlState.ButtonTitle = mediaItem.MediaFile.Name;
						controlState.ButtonImageData = imageContainer.MyLittleImage;

						imageContainer.ImportImageAsync(mediaItem.MediaFile.Path);

						imported = true;
					}
				}

				// The media property is applied a second time, and the control notified, only when
				// the image was not imported directly above.
				if (await _mediaController.ApplyMediaItemProperty(mediaItem, _dicCriteria, propertyName))
				{
					if (!imported)
					{
						await _mediaController.ApplyMediaItemProperty(mediaItem, _dicCriteria, propertyName);
						await control.OnControlPropertyChangedAsync(propertyName, null);
					}


					// List-backed controls store the media item's summary unless the question
					// character is 'A'. All other controls store the file name.
					controlState.Value = control.SetValue(
						controlState.IntegerFromListProperty != null && control.QuestionChar != 'A'
							? mediaItem.Summary
							: mediaItem.MediaFile.Name);
				}
			}
			catch (Exception ex)
			{
				LogService.Error(ex.Message);
				return;
			}

			// Capturing mode is switched on only for editable records. A failure above returns
			// before this point.
			if (IsReadOnly)
			{
				return;
			}

			UpdateIsCapturingMedia(true);
		}

		private void HandleSelectItemRequest(object sender, SelectItemEventArgs args)
		{
			ThreadHelper.RunOnMainThread(async () =>
			{
				// Capturing mode is off while an external app is being opened. On iOS,
				// StatusBarBackgroundColor depends on this flag.
				UpdateIsCapturingMedia(!args.OpeningExternal);

				switch (args.RequestType)
				{
					case RequestType.Show:
						_mediaController.RegisterItemSelectionHandlerAsync(ApplyMediaCollectionProperty);
						await _mediaController.ShowMediaViewAsync(sender as IFormControl, args);
						break;
					case RequestType.Navigate:
						await NavigateToRecord(args.SelectedItemState, args.LaunchFormTarget);
						break;
				}
			});
		}
#endif

		private bool IsFormDirty()
		{
			// A read-only record is never dirty from its render state. Pending dictionary changes
			// still count as dirty in every case.
			return !IsReadOnly && _renderState.IsDirty ||
				_dictionaryRepository.HasChanges;
		}

		private object GetControlValueOrDefault(XControl formControl, XControlData controlData,
			bool hasCustomProperties, bool hasXmlProperties)
		{
			var value = new FormControlValueConverter(SessionStateManager.Current.CurrentUser.ShortDate)
				.ConvertToExpectedType(formControl, controlData, hasCustomProperties, hasXmlProperties);

			// Document and image choosers convert to a List<MediaItem>. Their images are loaded
			// synchronously here, so this call blocks until every image has loaded.
			if (formControl.ControlType == (XControlType.FileUpload) ||
				formControl.ControlType == XControlType.PhotoUpload)
			{
				foreach (var mediaItem in (List<MediaItem>) value)
				{
					_imageLoader.LoadImagesAsync(mediaItem.FileId, mediaItem).GetAwaiter().GetResult();
				}
			}

			return value;
		}

		/// <summary>
		/// Populates the form controls onto the given container <paramref name="containerControl"/>.
		/// </summary>
		private void PopulateFormControls(Form form,
			ViewState viewState,
			IDictionary<string, IList<string>> dictionaryCriteria,
			FormControlFactory formControlFactory,
			IEnumerable<XControl> formControls,
			RepeatedField<XControlData> formControlsData,
			IDictionary<string, Action> textCaseChangedHandlers,
			IDictionary<int, List<XControl>> childFormControls,
			IContainerControl containerControl)
		{
			foreach (var formControl in formControls)
			{
				// A control that has an expression and an invalid-message but no validation
				// expression keeps its expression as the validation expression instead. The plain
				// expression is then cleared so it is not evaluated a second time as a value
				// expression.
				if (formControl.Expression != string.Empty && formControl.ValidExp == string.Empty
					&& formControl.InvalidMessage != string.Empty)
				{
					formControl.ValidExp = formControl.Expression;
					formControl.Expression = string.Empty;
				}

				_controlCount++;

				if (!childFormControls.TryGetValue(formControl.ControlID.ToIntInvariant(), out var children))
				{
					children = new List<XControl>();
				}

				var control = formControlFactory.Create(formControl, children, ControlScope.Root);
				if (control == null)
				{
					continue;
				}

				var controlData = formControlsData?.FirstOrDefault(x => x.ControlID == formControl.ControlID.ToIntInvariant());
				if (IsReadOnly)
				{
					// In a read-only record, every control except navigation controls becomes
					// read-only, so record links still work.
					control.IsReadOnly = !formControl.IsNavigation;
				}

				var controlState = control.ControlState;
				// When control states were already loaded, the saved visibility, validity and
				// value are reapplied to the newly created control, so the user's input survives a
				// re-render.
				if (_renderState.HasLoadedControlStates)
				{
					// Restore the state the user has entered into the control.
					control.IsVisible = controlState.IsVisible;
					control.ThemeController.IsValid = controlState.IsValid;
					control.SetValue(controlState.Value);
				}

				// Hook up form control to listen for selection request.
				if (control is IItemsControl selectionControl)
				{
					// Stored control data is passed to the items provider only for read-only
					// records. New entries load their items without it.
					RelateSelectionControl(selectionControl, controlState, formControl, IsReadOnly ? controlData : null);
					selectionControl.RequestSelectItem += OnRequestItemSelection;
				}

				if (control is IBarcodeScanControl barCodeControl)
				{
					barCodeControl.RequestScanBarcode += OnRequestScanBarcode;
				}

				controlState.DoesUpdateDisplayDate = formControl.IsDisplayDate;

				if (control is IMediaContainer imageChooserControl)
				{
					InitializeItemsController(imageChooserControl, controlState, formControl, controlData);
					controlState.CanHoldData = true;
				}

				//Get the value from the dic.
				var exportId = GetExportIdOrDefault(formControl.Name);
				// A preset value overrides any value restored from saved control state above.
				if (_presetFormData != null && _presetFormData.ContainsKey(exportId))
				{
					controlState.Value = control.SetValue(_presetFormData[exportId]);
				}

				// Check for attaching a case validation handler.
				LoadControlData(formControlsData, textCaseChangedHandlers, formControl, control, controlState);

				// Register the expressions for this control to update parent object when value changes.
				_expressionManager.RegisterControlExpressions(
					dictionaryCriteria,
					formControl,
					control,
					controlState,
					ControlScope.Root);

				// Set intial values
				_renderState.LoadAttachmentDataIntoControl(
					formControlsData,
					control.ControlState.ControlId,
					control as IDataHistoryConsumer,
					formControl.Chart,
					formControl.IsAutoUpdate);

				controlState.SaveMode = formControl.SaveMode;

				if (controlState.CanHoldData)
				{
					// We only want the XDataType on controls that are 'datahistory-binding' (all other controls rely on their own logic for data).
					controlState.DataType = formControl.DataType;
					// Up/down buttons always store their data as text, whatever data type the
					// design declares.
					if (formControl.ControlType == XControlType.Increment)
					{
						controlState.DataType = XDataType.String;
					}
				}

				if (control is IExternalDeviceCaptureTarget externalControl)
				{
					_externalDeviceCaptureService?.RegisterCaptureTarget(formControl.ExternalID, formControl.Bluetooth,
						externalControl);
				}

				if (control is IExternalFileConsumer fileConsumerControl)
				{
					_externalFileController.RegisterConsumer(formControl.ExternalID, fileConsumerControl);
				}

				if (control is IExtractionTarget extractionTarget)
				{
					_mediaItemExtractionController.RegisterExtractionTarget(formControl.ExternalID, extractionTarget);
				}

				// A control with no X or Y expression, and every vector control, is placed at its
				// absolute position. Any other control is added at the container's origin and moved
				// by translation so that its position expressions can shift it later.
				if (formControl.XExpression == string.Empty && formControl.YExpression == string.Empty ||
					formControl.ControlType == XControlType.Unknown)
				{
					containerControl.AddChild(control,
						new Point(formControl.X, formControl.Y));
				}
				else
				{
					containerControl.AddChild(control);
					((View) control).TranslationX =
						formControl.X; // the expressions here take care of translating into the correct coordinates.
					((View) control).TranslationY = formControl.Y;
				}

				// Add the form control to the view state for later lookup purposes.
				viewState.AddControl(containerControl.ControlState.ControlName, control);
			}

			// Load the state after all controls have been added to container so that they can be moved to the correct panel
			// etc.
			_renderState.LoadHistoricFormDataIntoControls(_formInstanceId, _displayDate, viewState);
		}

		/// <summary>
		/// Populates the form panels and their child controls into the given <paramref name="viewState"/>.
		/// </summary>
		private void PopulatePanels(Form form, ViewState viewState,
			IDictionary<string, IList<string>> dictionaryCriteria, FormControlFactory formControlFactory,
			IEnumerable<XControl> panels,
			RepeatedField<XControlData> formControlsData,
			IDictionary<string, Action> textCaseChangedHandlers,
			IDictionary<int, List<XControl>> childFormControls)
		{
			foreach (var panel in panels)
			{
				_controlCount++;

				// Panels are created with no children here. Their child controls are populated
				// afterwards into the panel, because the panel must already exist in
				// viewState.Panels.
				var control = formControlFactory.Create(panel, Enumerable.Empty<XControl>(), ControlScope.Root);
				if (control == null)
				{
					continue;
				}

				var panelController = (PanelControl) control;

				if (_renderState.HasLoadedControlStates)
				{
					panelController.IsVisible = panelController.ControlState.IsVisible;
				}

				if (!string.IsNullOrWhiteSpace(panel.IsVisible))
				{
					_expressionManager.RegisterExpression(
						panelController.ControlState.ControlId,
						panel.Name,
						panel.IsVisible,
						(x, y) => panelController.IsVisible = bool.Parse(y.ToString()),
						dictionaryCriteria,
						ExpressionType.Visibility,
						ControlScope.Root);
				}

				_expressionManager.RegisterAppearanceExpression(
					control.ControlState.ControlId,
					panel.Name,
					panel.WidthExpression,
					(x, y) =>
					{
						((View) control).WidthRequest = double.Parse(x);
						return true;
					},
					dictionaryCriteria,
					ControlScope.Root);

				_expressionManager.RegisterAppearanceExpression(
					control.ControlState.ControlId,
					panel.Name,
					panel.HeightExpression,
					(x, y) =>
					{
						((View) control).HeightRequest = double.Parse(x);
						return true;
					},
					dictionaryCriteria,
					ControlScope.Root);

				// The panel is registered before its children are populated, so lookups made while
				// the children load can find it.
				viewState.Panels.Add(panelController);

				if (childFormControls.TryGetValue(
					control.ControlState.ControlId, out var childControls))
				{
					// Child controls are populated with the field _dicCriteria, not the
					// dictionaryCriteria parameter passed to this method.
					PopulateFormControls(form, viewState, _dicCriteria, formControlFactory, childControls,
						formControlsData, textCaseChangedHandlers, childFormControls, panelController);
				}
			}
		}

#if XCONTROLDATASERVICE_OF_ANOTHER_APP_VERSION // XControlDataService exists nowhere in this app; nothing calls this
		/// <summary>
		/// Returns all the form controls in a data structure that can be easily called when handling the loading of the form's views.
		/// </summary>
		private async Task<List<XControlData>> GetFormDataDepths()
		{
			return await Task.Run(() =>
			{
				// A new form, which has no record index, starts with no stored control data.
				// Otherwise the data is read from the stored record on a background thread.
				var controlsData = _recordIndexId == null
					? new List<XControlData>()
					: new XControlDataService().GetFromXml(_recordIndexId.GetValueOrDefault(0));
				return controlsData;
			});
		}
#endif

		private XView GetBestDesignForScreen(FormVersion formVersion, Size screenSize)
		{
			return _displayService.FindBestDesign(screenSize, formVersion.DesignProto.Views);
		}

		private string GetExportIdOrDefault(string exportId)
		{
#if SLOT_COUNTER_OF_ANOTHER_APP_VERSION // IncrementalIdea exists nowhere in this app
			return string.Equals(exportId, "SLOT_COUNTER", StringComparison.OrdinalIgnoreCase)
				? IncrementalIdea
				: exportId;
#else
			return exportId;
#endif
		}

#if CLEAR_FORM_OF_ANOTHER_APP_VERSION // FormRenderState.ClearFormAsync, ExpressionManager.UpdateControlsFromExpressions and LoadAttachementDataIntoHistoryConsumers exist nowhere in this app; nothing binds ClearFormCommand
		private async Task ClearFormAsync()
		{
			await _renderState.ClearFormAsync();

			try
			{
				// After clearing, expressions are re-evaluated so that computed values and history
				// consumers are repopulated. Any failure during this step is ignored.
				await this._expressionManager.UpdateControlsFromExpressions(
					(key, data) => _renderState.LoadAttachementDataIntoHistoryConsumers(key, data));
			}
			catch
			{
				;
			}
		}
#endif

		private async Task LoadCurrentRecord()
		{
			if (_recordIndexId == null)
			{
				return;
			}

#if NAVIGATOR_OF_ANOTHER_APP_VERSION // Navigator, LoadRecordAsync and read-only groups exist nowhere in this app; built: NewWindowAsync (FormViewModel.Navigation.cs)
			// When the active group is read-only, the form is closed instead of reloading the
			// record.
			if (_groupMemberController.ActiveGroupIsReadOnly)
			{
				await Navigator.CloseForm();
				return;
			}

			await LoadRecordAsync(_recordIndexId.GetValueOrDefault(), null);
#else
			await NewWindowAsync();
#endif
		}

		private void ApplyControlValueChange(ControlValueChange change)
		{
			if (change.UpdateControlValue)
			{
				_renderState.UpdateControlValue(change.ControlName, change.ControlScope, change.Value,
					change.IsUserDriven, false);
			}

			foreach (var handler in _valueChangedHandlers)
			{
				handler.OnControlValueChanged(new ControlIdentifier(change.ControlId, change.ControlName), null);
			}
		}

		private void RelateSelectionControl(IItemsControl selectionControl, ControlState controlState,
			XControl formControl, XControlData controlData)
		{
			// Without an items provider the control stays empty and only an error is logged.
			if (selectionControl.ItemsProvider == null)
			{
				LogService.Error("Could not load the items in the selection control.");
				return;
			}

			selectionControl.ItemsProvider.LoadItemsAsync(
				controlState,
				formControl,
				controlData,
				selectionControl,
				_renderState.RecordIndexId,
				SessionStateManager.Current.CurrentUser.UserId,
				() =>
				{
					// A list view gets its loaded items through its filter.
					if (selectionControl is ListViewControl)
						_filteredListViewController.ApplyFilter(selectionControl);
					CalculateFormDimensions();
				});
		}
	}
}
