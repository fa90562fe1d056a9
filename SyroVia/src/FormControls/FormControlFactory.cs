using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Data.Repositories;
using SyroVia.FormControls.Controllers;
using SyroVia.FormControls.Expressions;
using SyroVia.FormControls.Items.Providers;
using SyroVia.FormControls.Media;
using SyroVia.Imaging;
using SyroVia.Localisation;
using Dalrinor.Protobuf;

namespace SyroVia.FormControls
{
    internal class FormControlFactory
    {
        private readonly IRecordIndexRepository _recordIndexRepository;
        private readonly IFormDataRepository _formDataRepository;
        private readonly IFormVersionRepository _formVersionRepository;
        private readonly IDictionary<int, Theme> _themes;
        private readonly IImageLoader _imageLoader;
        private readonly FormRenderState _formRenderState;
        private readonly IMediaItemExtractionController _mediaItemExtractingHelper;
        private readonly ILanguageController _languageController;
        private readonly IGroupMemberController _groupMemberController;
        private readonly IExpressionManager _expressionManager;
        private readonly FormControlEvents _controlEvents;
        private readonly FilteredListViewController _filteredListViewController;
        private readonly IDictionaryRepository _dictionaryRepository;

        /// <summary>
        /// Constructs a new instance of <see cref="FormControlFactory"/>.
        /// </summary>
        public FormControlFactory(
            IEnumerable<XTheme> themes,
            IImageLoader imageLoader,
            FormRenderState formRenderState,
            IMediaItemExtractionController mediaItemExtractionController,
            ILanguageController languageController,
            IGroupMemberController groupMemberController,
            IExpressionManager expressionManager,
            FormControlEvents controlEvents,
            FilteredListViewController filteredListViewController,
            IDictionaryRepository dictionaryRepository)
        {
            _themes = themes.ToDictionary(key => key.ThemeID, value => new Theme(value));
            _recordIndexRepository = new RecordIndexRepository();
            _formDataRepository = new FormDataRepository();
            _formVersionRepository = new FormVersionRepository();
            _dictionaryRepository = dictionaryRepository;
            _imageLoader = imageLoader;
            _formRenderState = formRenderState;
            _mediaItemExtractingHelper = mediaItemExtractionController;
            _languageController = languageController;
            _groupMemberController = groupMemberController;
            _expressionManager = expressionManager;
            _controlEvents = controlEvents;
            _filteredListViewController = filteredListViewController;
        }

        /// <summary>
        /// Returns a <see cref="IFormControl"/> of the specified <paramref name="control"/> type.
        /// </summary>
        /// <remarks>
        /// Note the <see cref="XControl.ControlType"/> must be supported by the Dalrinor mobile application.
        /// </remarks>
        /// <param name="control">The Dalrinor form control definition containing rendering details.</param>
        internal IFormControl Create(XControl control, IEnumerable<XControl> allControls, ControlScope scope)
        {
            IFormControl formControl = null;

            var caption = control.Caption;
            var state = _formRenderState.AddControlState(control.ControlID.ToIntInvariant(), control.Name, scope);
            // The default is that navigation controls never make the form dirty. Several cases
            // below override CanGetDirty after this.
            state.CanGetDirty = !control.IsNavigation;

            switch (control.ControlType)
            {
                case XControlType.Panel:
                    formControl = new PanelControl
                    {
                        Position = control.Position,
                        MinimumHeightRequest = control.Height
                    };
                    break;
                case XControlType.TextBox:
                    formControl = CreateTextControl(control, _languageController, _controlEvents);
                    break;
                case XControlType.Date:
                    formControl = new DateControl(_controlEvents.OnValueChanged);
                    break;
                case XControlType.Label:
                    // Trailing line breaks, spaces and tabs are trimmed, but only for labels,
                    // before the caption is registered for translation.
                    caption = caption.TrimEnd('\r', '\n', ' ', '\t');
                    var labelControl = new LabelControl
                    {
                        HorizontalTextAlignment = AlignmentConversion.GetHorizontalTextAlignment(control.Alignment),
                        VerticalTextAlignment = AlignmentConversion.GetVerticalTextAlignment(control.Alignment),
                    };
                    _languageController.Register(labelControl, caption);
                    formControl = labelControl;
                    break;
                case XControlType.Image:
                    formControl = new ImageControl(_imageLoader, control.ImageID, control.CornerRadius);
                    break;
                case XControlType.DropDown:
                    formControl = CreateDropdownControl(control, _recordIndexRepository, _languageController, _controlEvents, state);
                    break;
                case XControlType.CheckBox:
                    formControl = CreateCheckBoxControl(control, _languageController, caption, _controlEvents, control.Alignment, ParsePadding(control.Padding));
                    break;
                case XControlType.RadioButton:
                    formControl = CreateRadioButtonControl(control, _languageController, _groupMemberController, caption, _controlEvents, control.Alignment, ParsePadding(control.Padding));
                    break;
                case XControlType.PhotoUpload:
                case XControlType.FileUpload:
                    formControl = CreateMediaControl(control, _mediaItemExtractingHelper, _controlEvents, _imageLoader, _formRenderState);
                    if (control.ControlType == XControlType.PhotoUpload)
                    {
                        // A Media control with a stored default value does not count as dirty. A
                        // Scanner keeps the value set from IsNavigation.
                        state.CanGetDirty = string.IsNullOrEmpty(control.DefaultValue);
                    }
                    break;
                case XControlType.Time:
                    formControl = new TimeControl(_controlEvents.OnValueChanged);
                    break;
                case XControlType.LinkButton:
                    formControl = CreateLinkButtonControl(control, _imageLoader, _languageController, caption, _controlEvents, state);
                    break;
                case XControlType.Calc:
                    {
                        formControl = new CalculationControl(control.DataType, control.Decimals)
                        {
                            HorizontalTextAlignment = AlignmentConversion.GetHorizontalTextAlignment(control.Alignment),
                            VerticalTextAlignment = AlignmentConversion.GetVerticalTextAlignment(control.Alignment),
                        };
                        state.CanGetDirty = false;
                    }
                    break;
                case XControlType.Group:
                    {
                        formControl = new GroupControl();
                    }
                    break;
                case XControlType.Compass:
                    {
                        caption = AppResources.Location;

                        // This overwrites ThemeID on the shared definition object before the theme
                        // lookup further down, so the Compass always uses theme 15 whatever was
                        // stored. The change also stays on the XControl after this call returns.
                        control.ThemeID = 15;

                        formControl = new CompassControl(
                            caption,
                            _formRenderState,
                            _formRenderState,
                            new MediaItemsController(_imageLoader),
                            _controlEvents.OnRequestViewMediaItem)
                        {
                            HorizontalTextAlignment = AlignmentConversion.GetHorizontalTextAlignment(control.Alignment),
                            VerticalTextAlignment = AlignmentConversion.GetVerticalTextAlignment(control.Alignment),
                        };
                    }
                    break;
                case XControlType.Chart:
                    formControl = new ChartControl(new ChartController(control.Chart, control.Width, control.IsAutoUpdate));
                    break;
                case XControlType.Rating:
                    // The caption is a comma-separated list of keys, one per rating item. For
                    // example "Poor,Good,Great" gives three keys, and each key is registered for
                    // translation below.
                    string[] keys = control.Caption.Split(',');

                    var ratingBarControl = new RatingControl(keys, _controlEvents.OnValueChanged)
                    {
                        NumberOfItems = control.Count,
                        Padding = ParsePadding(control.Padding),
                        SelectionMode = control.IsRadioMode ? RatingControlSelectionMode.Exclusive : RatingControlSelectionMode.Inclusive,
                        OverrideDefaultImages = !string.IsNullOrWhiteSpace(control.ImageID),
                    };
                    foreach (var key in keys)
                    {
                        _languageController.Register(ratingBarControl, key);
                    }

                    formControl = ratingBarControl;
                    break;
                case XControlType.Iframe:
                    {
                        formControl = CreateIFrameControl(control, state);
                    }
                    break;
                case XControlType.MediaLibrary:
                    {
                        formControl = CreateCaptureDeviceControl(control, _imageLoader, _formRenderState, _mediaItemExtractingHelper, _languageController, _controlEvents, state);
                        // Capture devices that take media only from the camera never mark the form
                        // dirty. Every other upload mode does.
                        state.CanGetDirty = control.Media.MediaUploadMode != XMediaUpload.Capture;
                    }
                    break;
                case XControlType.MediaViewer:
                    {
                        formControl = new MediaViewerControl(_controlEvents.OnRequestViewMediaItem);
                        state.CanGetDirty = false;
                    }
                    break;
                case XControlType.ListView:
                    formControl = CreateListControl(control, allControls, this, _recordIndexRepository, _expressionManager, _formRenderState, _controlEvents, _formDataRepository, _formVersionRepository, _dictionaryRepository, _groupMemberController, state, _filteredListViewController);
                    state.CanGetDirty = false;
                    break;
                case XControlType.RichText:
                    formControl = new RichTextControl(_controlEvents.OnValueChanged);
                    break;
                case XControlType.Pdf:
                    formControl = new PdfControl(_imageLoader, control.ImageID);
                    state.CanGetDirty = false;
                    break;
                case XControlType.ActivityIndicator:
                    formControl = new ActivityIndicatorControl();
                    break;
                default:
                    break;
            }

            // The wrappers are applied in a fixed order: scan first, then copy, so the copy
            // container always ends up outermost. They are applied even when formControl is still
            // null (an unhandled ControlType), so the null check below does not catch a wrapped
            // null.
            if (control.ShowScan)
            {
                formControl = new BarcodeScanContainer(formControl);
            }

            if (control.ShowCopyButton)
            {
                formControl = new ControlCopyContainer(formControl, state);
            }

            // Only an unknown ControlType with neither ShowScan nor ShowCopyButton set reaches
            // this check as null. The method then returns null, but the control state has already
            // been added to _formRenderState.
            if (formControl != null)
            {
                // set the theme
                var foundTheme = !_themes.ContainsKey(control.ThemeID) ? _themes.FirstOrDefault().Value : _themes[control.ThemeID];
                // Theme ID 2 is read with the indexer, so the themes passed in must contain ID 2
                // or every Create call that builds a control throws KeyNotFoundException.
                var groupTheme = _themes[2];

                // Size-overriding controls turn the stored size into their own actual size. All
                // other controls take the stored Height and Width as given.
                if (formControl is ISizeOverridingControl sizeProviderControl)
                {
                    // force size constraints to minimum size if a provider is present
                    formControl.HeightRequest = sizeProviderControl.GetActualHeight(control.Height);
                    formControl.WidthRequest = sizeProviderControl.GetActualWidth(control.Width);
                }
                else
                {
                    // simple height & width mapping control
                    formControl.HeightRequest = control.Height;
                    formControl.WidthRequest = control.Width;
                }

                // simple z-index mapping
                formControl.ZIndex = control.ZIndex;

                // simple corner radius mapping
                formControl.CornerRadius = control.CornerRadius;

                // simple style mapping
                formControl.ThemeController = new ThemeController(foundTheme, groupTheme, formControl);

                // simple control state
                formControl.ControlState = state;
                formControl.IsEnabled = control.IsEnabled;

                // specific control status
                UpdateControlStateFlags(formControl.ControlState, control);

                if (formControl is IValueProvider valueProvider)
                {
                    formControl.ControlState.PropertyMappings = valueProvider.PropertyMappings;
                    formControl.ControlState.ValuePath = valueProvider.ValuePath;
                    formControl.ControlState.CanHoldData = true;
                }

                if (formControl is IImageContainer imageContainer)
                {
                    _imageLoader.LoadImagesAsync(control.ImageID, imageContainer);

                    if (control.ControlType == XControlType.Image)
                    {
                        // The image value is seeded only when the Expression is exactly empty. A
                        // null Expression does not match string.Empty, so it leaves Value unset.
                        if (control.Expression == string.Empty)
                        {
                            formControl.ControlState.Value = control.ImageID;
                        }

                        formControl.ControlState.CanHoldData = true;
                        formControl.ControlState.DoesUpdateDisplayIcon = control.IsDisplayIcon;
                        // This copies from state rather than from control. That works because
                        // formControl.ControlState was set to state above, so it reads the
                        // DoesUpdateDisplayIcon value assigned on the previous line.
                        formControl.ControlState.CanGetDirty = state.DoesUpdateDisplayIcon;
                    }
                }
            }

            return formControl;
        }

        private static void UpdateControlStateFlags(ControlState controlState, XControl control)
        {
            controlState.IsEnabled = control.IsEnabled;
            controlState.IsReplicated = control.IsReplicated;
            controlState.IsDictionary = control.IsDictionary;
        }

        private static IFormControl CreateCaptureDeviceControl(XControl control, IImageLoader imageLoader, IControlStateProvider controlStateProvider, IMediaItemExtractionController mediaItemExtractionController, ILanguageController languageController, FormControlEvents controlEvents, ControlState controlState)
        {
            var mediaHelper = new MediaLibraryControl(mediaItemExtractionController, new MediaFileItemsController(new MediaAlbumRepository(), new MediaFileRepository(), controlStateProvider, languageController, imageLoader), control.Width, control.Height, controlEvents.OnValueChanged, controlEvents.OnRequestAddMediaItem, controlEvents.OnRequestViewMediaItem);
            switch (control.Media.MediaType)
            {
                case XMediaType.AnyMedia:
                    mediaHelper.AllowedMediaTypes = MediaTypes.All;
                    break;
                case XMediaType.ImageMedia:
                    mediaHelper.AllowedMediaTypes = GetAllowedMediaTypes(control.Media.MediaUploadMode, MediaTypes.Image, MediaTypes.ImageFile);
                    break;
                case XMediaType.VideoMedia:
                    mediaHelper.AllowedMediaTypes = GetAllowedMediaTypes(control.Media.MediaUploadMode, MediaTypes.Video, MediaTypes.VideoFile);
                    break;
                case XMediaType.AudioMedia:
                    mediaHelper.AllowedMediaTypes = MediaTypes.Audio;
                    break;
                case XMediaType.DocumentMedia:
                    mediaHelper.AllowedMediaTypes = MediaTypes.Document;
                    break;
                case XMediaType.ImageAndVideoMedia:
                    mediaHelper.AllowedMediaTypes = GetAllowedMediaTypes(control.Media.MediaUploadMode, MediaTypes.CameraBased, MediaTypes.CameraFiles);
                    break;
                default:
                    // An unrecognised media type throws here instead of building a control with no
                    // allowed types.
                    throw new ArgumentOutOfRangeException();
            }

            mediaHelper.Mode = (MediaMode)control.Media.MediaMode;
            mediaHelper.ImageSizeLimit = control.ImageSizeLimit;
            mediaHelper.FileSizeLimit = control.FileSizeLimit;
            mediaHelper.MediaLengthLimit = control.MediaLengthLimit;

            // The size limit and ServerOnly are also copied to the state, so they can be read
            // without going through the control.
            controlState.ImageSizeLimit = control.ImageSizeLimit;

            mediaHelper.ServerOnly = control.Media.ServerOnly;
            controlState.ServerOnly = control.Media.ServerOnly;

            return mediaHelper;
        }

        private static IFormControl CreateLinkButtonControl(XControl control, IImageLoader imageLoader, ILanguageController languageController, string caption, FormControlEvents controlEvents, ControlState controlState)
        {
            IList<string> actionContexts;

            // A caption that starts with the navigation-list marker is parsed as a JSON array of
            // strings. Its first element becomes the display caption, so the array must not be
            // empty or actionContexts[0] throws. A null JSON result throws in Select.
            if (caption.StartsWith(Constants.LaunchNavigationList))
            {
                actionContexts = ((List<string>)JsonConvert.DeserializeObject(caption, typeof(List<string>)))
                    .Select(key => key)
                    .ToList();

                caption = actionContexts[0];
            }
            else
            {
                actionContexts = new List<string> { ConvertRawHttpCaptionToProcessed(caption) };
            }

            // Link buttons never mark the form dirty, unless SetButtonStateOnControl below sets it
            // back for push notifications. That is why this line comes before that call.
            controlState.CanGetDirty = false;

            SetButtonStateOnControl(control, controlState);

            // When an image is set, every action context is registered as translatable text.
            // Without an image, only the caption is registered.
            if (!string.IsNullOrEmpty(control.ImageID))
            {
                var menuControl = new ImageLinkButtonControl(imageLoader, control.ImageID, actionContexts, controlEvents.OnActioned)
                {
                    HorizontalTextAlignment = AlignmentConversion.GetHorizontalTextAlignment(control.Alignment),
                    VerticalTextAlignment = AlignmentConversion.GetVerticalTextAlignment(control.Alignment)
                };

                foreach (var context in actionContexts)
                {
                    languageController.Register(menuControl, context);
                }

                return menuControl;
            }

            var linkButtonControl = new LinkButtonControl(controlEvents.OnActioned)
            {
                HorizontalTextAlignment = AlignmentConversion.GetHorizontalTextAlignment(control.Alignment),
                VerticalTextAlignment = AlignmentConversion.GetVerticalTextAlignment(control.Alignment),
            };
            languageController.Register(linkButtonControl, caption);

            return linkButtonControl;
        }

        private static IFormControl CreateMediaControl(XControl control, IMediaItemExtractionController mediaItemExtractionController, FormControlEvents controlEvents, IImageLoader imageLoader, FormRenderState formRenderState)
        {
            var mediaControl = new MediaControl(mediaItemExtractionController, new MediaItemsController(imageLoader), controlEvents.OnValueChanged, controlEvents.OnRequestAddMediaItem, controlEvents.OnRequestViewMediaItem, formRenderState);

            switch (control.UploadMode)
            {
                case XUploadMode.CameraOnly:
                    mediaControl.AllowedMediaTypes = MediaTypes.Image;
                    break;
                case XUploadMode.VideoOnly:
                    mediaControl.AllowedMediaTypes = MediaTypes.Video;
                    break;
                case XUploadMode.ImageFileOnly:
                    mediaControl.AllowedMediaTypes = MediaTypes.ImageFile;
                    break;
                case XUploadMode.VideoFileOnly:
                    mediaControl.AllowedMediaTypes = MediaTypes.VideoFile;
                    break;
                default:
                    // With no explicit upload mode, a Media control allows only images. A Scanner
                    // allows both images and videos, whether captured or from file.
                    mediaControl.AllowedMediaTypes = control.ControlType == XControlType.PhotoUpload
                        ? MediaTypes.Image | MediaTypes.ImageFile
                        : MediaTypes.Image | MediaTypes.Video | MediaTypes.ImageFile | MediaTypes.VideoFile;
                    break;
            }

            // A single-image control is capped at one item. Otherwise the control's own default
            // applies.
            if (control.IsSingleImage)
            {
                mediaControl.MaximumAllowedItems = 1;
            }

            mediaControl.ImageSizeLimit = control.ImageSizeLimit;

            return mediaControl;
        }

        private static IFormControl CreateCheckBoxControl(XControl control, ILanguageController languageController, string caption, FormControlEvents controlEvents, XAlignment horizontalAlignment, Thickness padding)
        {
            if (!string.IsNullOrEmpty(control.ImageID))
            {
                // The image kind is chosen by file extension: SVG images use the SVG variant, and
                // any other image uses the bitmap variant.
                if (control.ImageID.EndsWith(Constants.SvgFileExtension))
                {
                    var svgCheckBot = new SvgImageCheckBoxControl(
                        controlEvents.OnValueChanged,
                        horizontalAlignment,
                        padding);
                    languageController.Register(svgCheckBot, caption);

                    return svgCheckBot;
                }

                var imageCheckBoxControl = new ImageCheckBoxControl(
                    controlEvents.OnValueChanged,
                    horizontalAlignment,
                    padding);
                languageController.Register(imageCheckBoxControl, caption);

                return imageCheckBoxControl;
            }

            var checkBoxControl = new CheckBoxControl(controlEvents.OnValueChanged);
            languageController.Register(checkBoxControl, caption);

            return checkBoxControl;
        }

        private static IFormControl CreateRadioButtonControl(XControl control, ILanguageController languageController, IGroupMemberController groupMemberController, string caption, FormControlEvents controlEvents, XAlignment horizontalAlignment, Thickness padding)
        {
            if (!string.IsNullOrEmpty(control.ImageID))
            {
                if (control.ImageID.EndsWith(Constants.SvgFileExtension))
                {
                    var svgCheckBot = new SvgImageRadioButtonControl(
                        groupMemberController,
                        control.GroupName,
                        controlEvents.OnValueChanged,
                        horizontalAlignment,
                        padding);
                    languageController.Register(svgCheckBot, caption);

                    return svgCheckBot;
                }

                var imageCheckBoxControl = new ImageRadioButtonControl(
                    groupMemberController,
                    control.GroupName,
                    controlEvents.OnValueChanged,
                    horizontalAlignment,
                    padding);
                languageController.Register(imageCheckBoxControl, caption);

                return imageCheckBoxControl;
            }

            // Radio Button Handling
            var radioButtonControl = new RadioButtonControl(groupMemberController, control.GroupName, controlEvents.OnValueChanged);
            languageController.Register(radioButtonControl, caption);

            return radioButtonControl;
        }

        private static IFormControl CreateDropdownControl(XControl control, IRecordIndexRepository recordIndexRepository, ILanguageController languageController, FormControlEvents controlEvents, ControlState controlState)
        {
            IItemsProvider dataProvider;
            string placeholder;

            // A non-empty Filter means the items come from the record index, and an empty
            // placeholder is replaced with the "no selection" text. Without a filter, the
            // placeholder is used as stored. A null Filter also takes the record index branch,
            // because null differs from string.Empty.
            if (control.Filter != string.Empty)
            {
                dataProvider = new RecordIndexItemsProvider(recordIndexRepository, languageController);
                placeholder = string.IsNullOrWhiteSpace(control.PlaceHolder) ? AppResources.NoSelection : control.PlaceHolder;
            }
            else
            {
                dataProvider = new DropdownItemsProvider(languageController);
                placeholder = control.PlaceHolder;
            }

            var dropDownControl = new DropdownControl(control.UseSearch, dataProvider, placeholder, controlEvents.OnValueChanged, controlEvents.OnActioned);
            // The placeholder is registered for translation only when search is enabled, and it is
            // the raw PlaceHolder, not the substituted one.
            if (dropDownControl.AllowSearch)
            {
                languageController.Register(dropDownControl, control.PlaceHolder);
            }

            SetButtonStateOnControl(control, controlState);

            return dropDownControl;
        }

        private static IFormControl CreateTextControl(XControl control, ILanguageController languageController, FormControlEvents controlEvents)
        {
            var backgroundText = control.BackgroundText;

            // Multi-line text takes priority over data type, and none of MaxLength, alignment or
            // background text is applied to it.
            if (control.IsMultiLine)
            {
                return new MultiLineTextControl(controlEvents.OnValueChanged);
            }

            if (control.DataType == XDataType.Integer || control.DataType == XDataType.Float)
            {
                var numericTextControl = new NumericTextControl(control.DataType, control.Decimals, controlEvents.OnValueChanged)
                {
                    HorizontalTextAlignment = AlignmentConversion.GetHorizontalTextAlignment(control.Alignment),
                };
                // A MaxLength of zero means no limit, so the control keeps its default.
                if (control.MaxLength != 0)
                {
                    numericTextControl.MaxLength = control.MaxLength;
                }
                languageController.Register(numericTextControl, backgroundText);

                return numericTextControl;
            }

            var textControl = new TextControl(control.DataType, control.Decimals, controlEvents.OnValueChanged)
            {
                HorizontalTextAlignment = AlignmentConversion.GetHorizontalTextAlignment(control.Alignment),
            };
            if (control.MaxLength != 0)
            {
                textControl.MaxLength = control.MaxLength;
            }
            languageController.Register(textControl, backgroundText);

            return textControl;
        }

        private static IFormControl CreateListControl(XControl control, IEnumerable<XControl> allControls, FormControlFactory formControlFactory, IRecordIndexRepository recordIndexRepository, IExpressionManager expressionManager, FormRenderState formRenderState, FormControlEvents formControlEvents, IFormDataRepository formDataRepository, IFormVersionRepository formVersionRepository, IDictionaryRepository dictionaryRepository, IGroupMemberController groupMemberController, ControlState controlState, FilteredListViewController filteredListViewController)
        {
            IItemsProvider itemsProvider = null;

            // Any data source not listed leaves the provider null, and it is passed to the list
            // view as null.
            switch (control.DataSource)
            {
                case XDataSource.PlateDataSource:
                    itemsProvider = new ListViewFormDataItemsProvider(formDataRepository, formVersionRepository);
                    break;
                case XDataSource.RecordIndexDataSource:
                    itemsProvider = new ListViewRecordIndexItemsProvider(recordIndexRepository);
                    break;
                case XDataSource.TableObjectSource:
                    itemsProvider = new ListViewTableObjectItemsProvider(dictionaryRepository);
                    break;
            }

            var listControl = new ListViewControl(
                formControlFactory,
                allControls,
                control.Height,
                control.MaxHeight,
                expressionManager,
                itemsProvider,
                groupMemberController,
                formRenderState,
                formControlEvents.OnHeightChanged,
                formControlEvents.OnValueChanged);

            // The list is registered against its Filter so the filtered list view controller can
            // update it later.
            filteredListViewController.Register(control.Filter, controlState, listControl);

            return listControl;
        }

        private static IFormControl CreateIFrameControl(XControl control, ControlState controlState)
        {
            var id = control.LinkID;

            // Placeholder tokens in the link are replaced with the current user's ID and the
            // record's server index ID. This requires a current user and a current record in the
            // session.
            id = ReplaceFirst(id, Constants.Contact_ID, SessionStateManager.Current.CurrentUser.UserId.ToString());
            id = ReplaceFirst(id, Constants.RecordID, SessionStateManager.Current.CurrentRecord.ServerRecordIndexId.ToString());

            controlState.ActionType = ActionType.View;

            controlState.ActionContext = id;

            controlState.CanGetDirty = false;

            return new IFrameControl();
        }

        private static string ReplaceFirst(string text, string search, string replace)
        {
            // Although named ReplaceFirst, Regex.Replace without a count replaces every
            // case-insensitive match, not just the first. The search text is escaped so its
            // characters match literally, and "$" in the replacement is doubled so it is inserted
            // literally instead of being read as a group substitution.
            return Regex.Replace(text, Regex.Escape(search), replace.Replace("$", "$$"), RegexOptions.IgnoreCase);
        }

        private Thickness ParsePadding(string paddingString)
        {
            var padding = new Thickness();

            // The string must have exactly four comma-separated parts, in the order top, right,
            // bottom, left. For example "1,2,3,4" gives Top 1, Right 2, Bottom 3, Left 4. A part
            // that fails to parse stays at 0, and any other number of parts gives zero padding.
            // The string must not be null.
            var tokens = paddingString.Split(',');
            if (tokens.Length == 4)
            {
                double parsed = 0.0d;

                if (double.TryParse(tokens[0], out parsed))
                {
                    padding.Top = parsed;
                }

                if (double.TryParse(tokens[1], out parsed))
                {
                    padding.Right = parsed;
                }

                if (double.TryParse(tokens[2], out parsed))
                {
                    padding.Bottom = parsed;
                }

                if (double.TryParse(tokens[3], out parsed))
                {
                    padding.Left = parsed;
                }
            }

            return padding;
        }

        private static void SetButtonStateOnControl(XControl control, ControlState controlState)
        {
            switch (control.ButtonMode)
            {
                case XButtonMode.Normal:
                    controlState.ActionType = ActionType.Navigate;
                    break;
#if BUTTON_MODES_OF_ANOTHER_APP_VERSION // Calendar, Roster, Attendance, Mmdc and Toolkit have no XButtonMode in 006
                case XButtonMode.Calendar:
                    controlState.ActionType = ActionType.Unsupported;
                    break;
                case XButtonMode.Roster:
                    controlState.ActionType = ActionType.Unsupported;
                    break;
                case XButtonMode.Attendance:
                    controlState.ActionType = ActionType.Unsupported;
                    break;
#endif
                case XButtonMode.ReportToPdf:
                    controlState.ActionType = ActionType.View;
                    break;
#if BUTTON_MODES_OF_ANOTHER_APP_VERSION
                case XButtonMode.Mmdc:
                    controlState.ActionType = ActionType.Unsupported;
                    break;
#endif
                case XButtonMode.File:
                    controlState.ActionType = ActionType.View;
                    break;
#if BUTTON_MODES_OF_ANOTHER_APP_VERSION
                case XButtonMode.Toolkit:
                    controlState.ActionType = ActionType.Unsupported;
                    break;
#endif
                case XButtonMode.ToRecordList:
                    controlState.ActionType = ActionType.RecordList;
                    break;
                case XButtonMode.ShowMenu:
                    controlState.ActionType = ActionType.ShowMenu;
                    break;
                case XButtonMode.Logout:
                    controlState.ActionType = ActionType.Logout;
                    break;
                case XButtonMode.UserRecord:
                    controlState.ActionType = ActionType.UserRecord;
                    break;
                case XButtonMode.NewRecord:
                    controlState.ActionType = ActionType.NewRecord;
                    break;
                case XButtonMode.Action:
                    // A push notification button is the one button mode that can make the form
                    // dirty.
                    controlState.ActionType = ActionType.SendPushNotification;
                    controlState.CanGetDirty = true;
                    break;
                case XButtonMode.DeviceConfig:
                    controlState.ActionType = ActionType.ShowCaptureDeviceSettings;
                    break;
                case XButtonMode.MmdcConfig:
                    controlState.ActionType = ActionType.ShowMmdcDeviceSettings;
                    break;
            }

            // Unsupported modes store the mode name as the action context. All other modes store
            // LinkID.
            controlState.ActionContext = controlState.ActionType == ActionType.Unsupported ? control.ButtonMode.ToString() : control.LinkID;
        }

        /// <summary>
        /// This combines the capture flag and the file flag according to the upload mode. For
        /// example, Any with Image and ImageFile gives both flags. VideoCaptureImageAny
        /// ignores the arguments and always returns image, video and image-file. Any other mode
        /// throws.
        /// </summary>
        internal static MediaTypes GetAllowedMediaTypes(XMediaUpload uploadMode, MediaTypes captureMediaType, MediaTypes mediaFilesType)
        {
            switch (uploadMode)
            {
                case XMediaUpload.Any:
                    return captureMediaType | mediaFilesType;
                case XMediaUpload.Capture:
                    return captureMediaType;
                case XMediaUpload.Storage:
                    return mediaFilesType;
                case XMediaUpload.VideoCaptureImageAny:
                    return MediaTypes.Image | MediaTypes.Video | MediaTypes.ImageFile;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        internal static string ConvertRawHttpCaptionToProcessed(string caption)
        {
            if (caption == "http://")
            {
                caption = string.Empty;
            }

            return caption;
        }
    }
}
