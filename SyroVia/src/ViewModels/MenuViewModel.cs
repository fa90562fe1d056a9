/*
 * Drives the side menu: it builds the menu sections, shows the current record and the two most
 * recent records, and runs a debounced, cancellable search over the user's records. Each change to
 * SearchText restarts a one-second timer. The timer's callback moves to the main thread, cancels
 * any running search and starts GetUsedRecordsAsync on the pool, which fills Records from a cached
 * record list. The view calls OnMenuOpening and OnMenuClosing around each display: opening builds
 * the menu once per display, and closing drops the cache so the next search reloads it. Session
 * record changes and imported-item messages keep CurrentRecord and Records in step. Dispose, which
 * LogoutAsync calls, detaches the timer, the event handler and the message subscriptions.
 */
using WELTEDEX.MobileToolkit.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Dalrinor.Protobuf;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.Features;
using SyroVia.Imaging;
using SyroVia.Localisation;
using SyroVia.Messages;
using SyroVia.Views;

namespace SyroVia.ViewModels
{
    /// <summary>
    /// Disposable because the constructor creates a timer and subscribes to the session's
    /// CurrentRecordChanged event and to two MessagingCenter messages; Dispose releases all of
    /// them.
    /// </summary>
    public class MenuViewModel : ViewModelBase, IDisposable
    {
        #region Fields
        private RecordIndexRepository m_recordIndexRepository;

        private ObservableCollection<RecordIndexItem> m_records;
        private RecordIndexItem m_searchSelectedRecord;
        private string m_searchText;
        /// <summary>
        /// One-shot debounce timer, created stopped. DelayedSearch arms it for one second and
        /// PerformSearch stops it again when it fires.
        /// </summary>
        private Timer m_delayedSearchTimer;
        /// <summary>
        /// The current user's records, loaded once and reused by each search. OnMenuClosing and
        /// OnItemImportedMessageReceived reset it to null, and null makes the next search reload it
        /// from the repository.
        /// </summary>
        private RecordIndex[] m_gettingUsedRecords;
        /// <summary>
        /// Source for the newest search. ProcessSearch cancels the previous source before replacing
        /// it, and GetUsedRecordsAsync reads the token from this field at each of its checkpoints.
        /// </summary>
        private CancellationTokenSource m_searchCancellationTokenSource;
        /// <summary>
        /// The text the latest search ran with; PerformSearchOnClick compares the box text against
        /// it.
        /// </summary>
        private string m_lastSearchText;

        private RecordIndexItem m_selectedRecord;
        private MenuItem m_selectedMenuItem;

        private bool m_canAddRecord;
        private bool m_showRecordSelection;
        private bool m_showScanButton;
        private bool m_canSelectRecord;
        /// <summary>
        /// Set once the list has been searched during the current menu display, so showing the
        /// panel again does not search again; OnMenuClosing clears it.
        /// </summary>
        private bool m_hasRetrievedUsedRecords;
        /// <summary>
        /// Set by OnMenuOpening so the menu is built only once per display; cleared by
        /// OnMenuClosing.
        /// </summary>
        private bool m_hasNavigatedToMenuView;
        private bool m_showCurrent;
        private bool m_isGettingRecord;

        private ObservableCollection<MenuSection> m_menuSections;
        private bool m_isSearching;
        private RecordIndexItem m_currentRecord;
        private RecordIndexItem m_mostRecentRecord;
        private RecordIndexItem m_secondMostRecentRecord;

        /// <summary>
        /// Guards m_isDisposing so the cleanup in Dispose runs once, even when two threads call
        /// Dispose at the same time.
        /// </summary>
        private readonly object m_disposeLock = new object();
        private bool m_isDisposing;

        /// <summary>
        /// Loads profile images into record items. It is built with the current user's DataKey, so
        /// a signed-in user must exist when this view model is constructed.
        /// </summary>
        private readonly ImageLoader m_imageLoader;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Requires SessionStateManager.Current.CurrentUser to be set, because the image loader and
        /// the later record queries read it.
        /// </summary>
        public MenuViewModel()
        {
            // With allowsMultipleExecutions false, a second tap cannot start another add while the
            // first one is still being awaited.
            AddRecordCommand = new AsyncCommand(AddRecord, allowsMultipleExecutions: false);
            ScanBarcodeCommand = new AsyncCommand(ScanBarcode);
            SearchCommand = new Command(PerformSearchOnClick);
            // The three record commands all use CanSelectRecord as their can-execute check.
            ToggleMostRecentRecordCommand = new Command(ToggleMostRecentRecordClick, CanToggleMostRecentRecord);
            ToggleRecordSelectionCommand = new Command(ToggleRecordSelectionClick, CanToggleRecordSelection);
            ToggleSecondMostRecentRecordCommand = new Command(ToggleSecondMostRecentRecordClick, CanToggleSecondMostRecentRecord);

            m_recordIndexRepository = new RecordIndexRepository();
            var delayedSearchTimerCallback = new TimerCallback(PerformSearch);
            m_imageLoader = new ImageLoader(SessionStateManager.Current.CurrentUser.DataKey);

            SessionStateManager.Current.CurrentRecordChanged += OnCurrentRecordChanged;
            // Fills CurrentRecord from the session at once, because the change event only reports
            // later changes.
            FormatCurrentRecord(SessionStateManager.Current.CurrentRecord);

            // Infinite due time and infinite period keep the timer idle until DelayedSearch arms
            // it.
            m_delayedSearchTimer = new Timer(delayedSearchTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
            // Both subscriptions are keyed by the message type's name, and Dispose removes them
            // with the same keys.
            MessagingCenter.Subscribe<ToggleRecordSelectionMessage>(this, nameof(ToggleRecordSelectionMessage), OnToggleRecordSelectionMessageReceived);
            MessagingCenter.Subscribe<ItemImportedMessage>(this, nameof(ItemImportedMessage), OnItemImportedMessageReceived);
        }
        #endregion Constructors

        #region Events
        /// <summary>
        /// Raised with the new value, and only when ShowRecordSelection actually changes.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ShowRecordSelectionChanged;
        /// <summary>
        /// Raised with false to ask the host to close the menu after navigation or logout. When a
        /// ToggleRecordSelectionMessage arrives, it is raised with the requested state instead.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ToggleMenuEvent;
        #endregion Events

        #region Properties
        public ICommand AddRecordCommand { get; }

        public bool CanAddRecord
        {
            get
            {
                return m_canAddRecord;
            }
            set
            {
                SetProperty(ref m_canAddRecord, value);
            }
        }

        public bool CanSelectRecord
        {
            get
            {
                return m_canSelectRecord;
            }
            set
            {
                // HasMostRecent and HasSecondMostRecent depend on this flag, so change notices for
                // them are raised as well, even when the value did not change.
                SetProperty(ref m_canSelectRecord, value);

                OnPropertyChanged(nameof(HasMostRecent));
                OnPropertyChanged(nameof(HasSecondMostRecent));
            }
        }

        public RecordIndexItem CurrentRecord
        {
            get
            {
                return m_currentRecord;
            }
            set
            {
                SetProperty(ref m_currentRecord, value);
            }
        }

        /// <summary>
        /// True only when a most recent record exists and selection is allowed. For example, a
        /// loaded record with AllowRecordSelection set to false gives false.
        /// </summary>
        public bool HasMostRecent
        {
            get
            {
                return MostRecentRecord != null && CanSelectRecord;
            }
        }

        public bool HasSecondMostRecent
        {
            get
            {
                return SecondMostRecentRecord != null && CanSelectRecord;
            }
        }

        public bool IsSearching
        {
            get
            {
                return m_isSearching;
            }
            set
            {
                SetProperty(ref m_isSearching, value);
            }
        }

        public ObservableCollection<MenuSection> MenuSections
        {
            get
            {
                return m_menuSections;
            }
            set
            {
                SetProperty(ref m_menuSections, value);
            }
        }

        public RecordIndexItem MostRecentRecord
        {
            get
            {
                return m_mostRecentRecord;
            }
            set
            {
                if (SetProperty(ref m_mostRecentRecord, value))
                {
                    OnPropertyChanged(nameof(HasMostRecent));
                }
            }
        }

        public ObservableCollection<RecordIndexItem> Records
        {
            get
            {
                return m_records;
            }
            set
            {
                SetProperty(ref m_records, value);
            }
        }

        public ICommand ScanBarcodeCommand { get; }

        public ICommand SearchCommand { get; }

        /// <summary>
        /// Picking a search result opens that record at once; setting null only stores the value.
        /// The Task from ViewSelectedRecord is not awaited, so the setter returns before the record
        /// has loaded.
        /// </summary>
        public RecordIndexItem SearchSelectedRecord
        {
            get
            {
                return m_searchSelectedRecord;
            }
            set
            {
                if (SetProperty(ref m_searchSelectedRecord, value) && value != null)
                {
                    ViewSelectedRecord(value);
                }
            }
        }

        /// <summary>
        /// Joins the localised create text and the configured record title, with a space between
        /// them.
        /// </summary>
        public string CreateRecord => $"{AppResources.CreateRecordTitle} {AppSettings.RecordTitle}";

        public string SearchText
        {
            get
            {
                return m_searchText;
            }
            set
            {
                // Each change restarts the debounce, so the search runs one second after the last
                // change. For example, three letters typed 0.4 s apart give a single search at
                // about 1.8 s after the first letter.
                if (SetProperty(ref m_searchText, value))
                {
                    DelayedSearch(value);
                }
            }
        }

        public RecordIndexItem SecondMostRecentRecord
        {
            get
            {
                return m_secondMostRecentRecord;
            }
            set
            {
                if (SetProperty(ref m_secondMostRecentRecord, value))
                {
                    OnPropertyChanged(nameof(HasSecondMostRecent));
                }
            }
        }

        public MenuItem SelectedMenuItem
        {
            get
            {
                return m_selectedMenuItem;
            }
            set
            {
                // Selecting an item runs its NavigateAction. SetProperty only reports real
                // changes, so picking the same item twice in a row runs the action once unless the
                // selection is reset in between.
                if (SetProperty(ref m_selectedMenuItem, value) && value != null)
                {
                    ViewMenuItem(value);
                }
            }
        }

        public bool ShowCurrent
        {
            get
            {
                return m_showCurrent;
            }
            set
            {
                SetProperty(ref m_showCurrent, value);
            }
        }

        public bool ShowRecordSelection
        {
            get
            {
                return m_showRecordSelection;
            }
            set
            {
                if (SetProperty(ref m_showRecordSelection, value))
                {
                    ShowRecordSelectionChanged?.Invoke(this, new EventArgs<bool>(value));
                }
            }
        }

        public bool ShowScanButton
        {
            get
            {
                return m_showScanButton;
            }
            set
            {
                SetProperty(ref m_showScanButton, value);
            }
        }

        public ICommand ToggleMostRecentRecordCommand { get; }

        public ICommand ToggleRecordSelectionCommand { get; }

        public ICommand ToggleSecondMostRecentRecordCommand { get; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Hands the add to the session; the menu is left open here.
        /// </summary>
        private async Task AddRecord()
        {
            await SessionStateManager.Current.AddRecordAsync();
        }

        /// <summary>
        /// Runs on a pool thread, started by ProcessSearch. It builds the list from the cached
        /// records, leaves out the session's current record, then posts the result to Records on
        /// the main thread and clears IsSearching. Once the token in
        /// m_searchCancellationTokenSource is cancelled, each checkpoint throws
        /// OperationCanceledException, and Records and IsSearching are left as they were.
        /// </summary>
        private async Task GetUsedRecordsAsync(string searchText)
        {
            // Only the first search after a reset queries the repository; later searches filter
            // the cached array.
            if (m_gettingUsedRecords == null)
            {
                m_gettingUsedRecords = await m_recordIndexRepository.ListAsync(SessionStateManager.Current.CurrentUser.UserId);
            }

            var matchingRecords = new List<RecordIndexItem>();

            m_searchCancellationTokenSource.Token.ThrowIfCancellationRequested();

            // Blank text keeps every record. Otherwise FilterRecordsByText matches against the
            // m_searchText field, not against the searchText argument.
            var enumerable = string.IsNullOrWhiteSpace(searchText)
                ? m_gettingUsedRecords
                : m_gettingUsedRecords.Where(FilterRecordsByText).ToArray();

            m_searchCancellationTokenSource.Token.ThrowIfCancellationRequested();

            foreach (var record in enumerable)
            {
                // The current record is shown apart from the list, so it is skipped here. With no
                // current record the comparison is against null, so no record is skipped.
                if (record.RecordIndexId != SessionStateManager.Current.CurrentRecord?.RecordIndexId)
                {
                    var item = new RecordIndexItem(record);
                    item.SetSearchText(searchText);
                    if (!string.IsNullOrWhiteSpace(item.ProfileImageId))
                    {
                        // Image loading starts without being awaited, so the item is added at once
                        // and its image arrives later.
                        m_imageLoader.LoadImagesAsync(item.ProfileImageId, item);
                    }

                    matchingRecords.Add(item);
                }
            }

            m_searchCancellationTokenSource.Token.ThrowIfCancellationRequested();

            // Records and IsSearching are bound to the view, so they are set on the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                Records = new ObservableCollection<RecordIndexItem>(matchingRecords);
                IsSearching = false;
            });
        }

        /// <summary>
        /// Used by the Home item. It starts from the session's current record. When AppSettings
        /// holds a server record id that differs from that record's, it loads the record with that
        /// id instead. For example, current server id 5 with setting 7 loads record 7, while a null
        /// setting keeps the current record. A null result leaves the session unchanged.
        /// </summary>
        private async Task SetCurrentRecordAsync()
        {
            var mostRecentRecord = SessionStateManager.Current.CurrentRecord;
            if (mostRecentRecord?.ServerRecordIndexId != AppSettings.ServerRecordIndexId && AppSettings.ServerRecordIndexId.HasValue)
            {
                mostRecentRecord = await m_recordIndexRepository.LoadByServerIdAsync(AppSettings.ServerRecordIndexId.Value);
            }

            if (mostRecentRecord != null)
            {
                await SessionStateManager.Current.ChangeCurrentRecordAsync(mostRecentRecord, true);
            }
        }

        private Task LoadMenuAsync()
        {
            // Menu building runs on the UI thread, as the properties it sets are bound to the view.
            // RunOnMainThreadAsync yields a Task<Task>; Unwrap ends with the whole build.
            return ThreadHelper.RunOnMainThreadAsync(DisplayMostRecentRecords).Unwrap();
        }

        /// <summary>
        /// Asks for at most two recent records, loads the feature and configuration flags, then
        /// builds the sections in a fixed order: default (Home, plus Current when history exists),
        /// History, custom content, then settings. MenuSections is replaced as a whole at the end.
        /// </summary>
        private async Task DisplayMostRecentRecords()
        {
            var mostRecentRecords = await m_recordIndexRepository.ListMostRecentAsync(SessionStateManager.Current.CurrentUser.UserId, 2);

            if (mostRecentRecords != null && mostRecentRecords.Any())
            {
                MostRecentRecord = new RecordIndexItem(mostRecentRecords[0]);
                // When only one recent record is returned, the second slot keeps its earlier
                // value; with none, both slots do.
                if (mostRecentRecords.Count > 1)
                {
                    SecondMostRecentRecord = new RecordIndexItem(mostRecentRecords[1]);
                }
            }

            CanAddRecord = await new FeatureRepository().CanAddRecordAsync();

            var configurationRepository = new ConfigurationRepository();
            // When a key is absent, the defaults apply: selection is allowed and the scan button
            // is hidden.
            CanSelectRecord = await configurationRepository.GetBoolAsync(ConfigurationKey.AllowRecordSelection, true);
            ShowScanButton = await configurationRepository.GetBoolAsync(ConfigurationKey.CanScanRecordBarcodes, false);

            var sections = new List<MenuSection>();

            var defaultMenuItems = new List<MenuItem>
            {
                new MenuItem
                {
                    Title = AppResources.Home,
                    ImageSource = new IconImageSource
                    {
                        Name = "fa-solid-home",
                        Color = Color.Black,
                        Size = 50,
                    },
                    NavigateAction = OnHomeMenuItemTapped
                }
            };

            // History is built before the default section is finished, because the Current item is
            // added only when history exists.
            var historySection = await GetHistory();

            if (historySection != null)
            {
                defaultMenuItems.Add(new MenuItem
                {
                    Title = AppResources.Current,
                    ImageSource = "fa-solid-file",
                    NavigateAction = OnCurrentMenuItemTapped
                });
            }

            // The default section has no header text.
            sections.Add(new MenuSection(string.Empty, defaultMenuItems));

            if (historySection != null)
            {
                sections.Add(historySection);
            }

            var contentSection = await GetCustomContent(configurationRepository);
            if (contentSection != null)
            {
                sections.Add(contentSection);
            }

            var settingsSection = GetSettings();
            sections.Add(settingsSection);

            MenuSections = new ObservableCollection<MenuSection>(sections);
        }

        private void PerformSearchOnClick()
        {
            // Runs the search at once only when the text equals the last searched text, ignoring
            // case, so a click repeats that search. For example, last "ann" with text "ANN" runs
            // it; any other text is left to the pending timer.
            if (string.Equals(SearchText, m_lastSearchText, StringComparison.OrdinalIgnoreCase))
            {
                ProcessSearch(SearchText);
            }
        }

        private void ToggleMostRecentRecordClick()
        {
            // ViewSelectedRecord ignores null, so this does nothing when there is no most recent
            // record.
            ViewSelectedRecord(MostRecentRecord);
        }

        private void ToggleRecordSelectionClick()
        {
            // ShowHideRecordSelection ignores this when selection is not allowed.
            ShowHideRecordSelection(!ShowRecordSelection);
        }

        private void ToggleSecondMostRecentRecordClick()
        {
            ViewSelectedRecord(SecondMostRecentRecord);
        }

        /// <summary>
        /// Builds a section from the MenuContents configuration JSON. It expects a menus array
        /// whose items hold icon, url, formId, and a name object keyed by lower-case culture name,
        /// with an empty key as the fallback. For example, culture fr-FR picks name "fr-fr",
        /// falling back to name "". Returns null when the key is unset, or when parsing throws,
        /// after logging the error.
        /// </summary>
        private async Task<MenuSection> GetCustomContent(ConfigurationRepository repository)
        {
            var jsonString = await repository.GetStringAsync(ConfigurationKey.MenuContents, null);

            if (jsonString != null)
            {
                try
                {
                    var menuContents = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(jsonString);

                    var menus = menuContents.SelectToken("menus");

                    // Lower-cased to match the keys of the name object.
                    var cultureName = System.Globalization.CultureInfo.CurrentCulture.Name.ToLower();

                    var menuItems = new List<MenuItem>();

                    foreach (var token in menus.Children())
                    {
                        var icon = token.Value<string>("icon");
                        var url = token.Value<string>("url");
                        var formGuid = token.Value<string>("formId");
                        var names = token.SelectToken("name");
                        var entry = names.Value<string>(string.Empty);
                        var translated = names.Value<string>(cultureName);

                        var title = (string.IsNullOrEmpty(translated) ? entry : translated);

                        Action action = null;

                        // Captures this item's title and url, closes the menu, then shows
                        // WebBrowserPage with those two values.
                        async void performUrlAction()
                        {
                            ToggleMenuEvent?.Invoke(this, new(false));

                            await NavigationService.Current.ShowAsync<WebBrowserPage>(new Dictionary<string, object>
                            {
                                { WebBrowserPageViewModel.ArgumentNames.Title, title },
                                { WebBrowserPageViewModel.ArgumentNames.Url, url }
                            }, true);
                        }

                        // A url takes precedence over a formId. An item with neither, or with a
                        // formId that is not a Guid, gets a null action, and ViewMenuItem then
                        // does nothing when it is tapped.
                        if (!string.IsNullOrEmpty(url))
                        {
                            action = performUrlAction;
                        }
                        else if (!string.IsNullOrEmpty(formGuid) && Guid.TryParse(formGuid, out var formId))
                        {
                            async void performFormAction()
                            {
                                await DisplaySelectedForm(formId);
                            }

                            action = performFormAction;
                        }

                        menuItems.Add(new MenuItem
                        {
                            ImageSource = new IconImageSource
                            {
                                Name = icon,
                                Color = Color.Black,
                                Size = 50,
                            },
                            NavigateAction = action,
                            Title = title,
                        });
                    }

                    return new MenuSection(string.Empty, menuItems);
                }
                catch (Exception e)
                {
                    LogService.Error("Unable to deserialize custom menu items", e);
                }
            }

            return null;
        }

        /// <summary>
        /// Lists the saved data for the session's current form and CurrentRecord as one item per
        /// entry. Each item is titled with its local sort date and coloured by status. Returns null
        /// when there is no current form or there are no entries, which also leaves out the Current
        /// item. Reads CurrentRecord, which the constructor always fills.
        /// </summary>
        private async Task<MenuSection> GetHistory()
        {
            var currentForm = SessionStateManager.Current.CurrentForm;

            if (currentForm == null)
            {
                return null;
            }

            var usedForms = await new FormDataRepository().ListMenuDataAsync(currentForm, CurrentRecord.RecordIndexId);

            var fileRepository = new FileRepository();
            var menuItems = new List<MenuItem>();
            var formTextColor = (Color)Application.Current.Resources["Primary"];
            var invalidBackgroundColor = (Color)Application.Current.Resources["Warning"];
            var conflictBackgroundColor = (Color)Application.Current.Resources["Red"];
            var savedBackgroundColor = (Color)Application.Current.Resources["Senary"];

            foreach (var usedForm in usedForms)
            {
                MenuItem item = new MenuItem
                {
                    Status = !usedForm.IsValid ? AppResources.Invalid :
                    usedForm.IsConflicted ? AppResources.Conflict :
                    usedForm.IsLocked ? AppResources.Complete : AppResources.Saved
                };

                // Full month name and 12-hour clock with AM/PM, in the UI culture.
                item.Title = usedForm.SortDate.ToLocalTime().ToString("MMMM d yyyy - hh:mm tt", System.Globalization.CultureInfo.CurrentUICulture);

                // There is no locked colour, so a complete entry uses the saved background.
                item.StatusBackgroundColor = !usedForm.IsValid
                    ? invalidBackgroundColor :
                    usedForm.IsConflicted ? conflictBackgroundColor : savedBackgroundColor;

                item.StatusTextColor = formTextColor;
                // Captures this entry, so a tap opens this exact form and saved data.
                item.NavigateAction = () => DisplaySelectedForm(usedForm.FormId, usedForm.FormDataId);

                item.ImageSource = string.IsNullOrWhiteSpace(usedForm.DisplayImageId)
                    ? (ImageSource)"fa-solid-file"
                    : ImageSource.FromStream(() => fileRepository.GetFileStream(usedForm.DisplayImageId));

                menuItems.Add(item);
            }

            if (menuItems.Any())
            {
                return new MenuSection(AppResources.History, menuItems);
            }

            return null;
        }

        /// <summary>
        /// Settings appears only when the feature flag allows it. Logout is always added, so this
        /// section is never empty.
        /// </summary>
        private MenuSection GetSettings()
        {
            var items = new List<MenuItem>();

            if (FeatureSet.MenuViewIsSettingsEnabled)
            {
                items.Add(new MenuItem
                {
                    Title = AppResources.Settings,
                    ImageSource = new IconImageSource
                    {
                        Name = "fa-solid-cog",
                        Color = Color.Black,
                        Size = 50,
                    },
                    NavigateAction = OnSettingsMenuItemTapped
                });
            }

            items.Add(new MenuItem
            {
                Title = AppResources.Logout,
                ImageSource = new IconImageSource
                {
                    Name = "fa-solid-sign-out-alt",
                    Color = Color.Black,
                    Size = 50,
                },
                NavigateAction = OnLogoutMenuItemTapped
            });

            return new MenuSection(string.Empty, items);
        }

        private async void OnLogoutMenuItemTapped()
        {
            await LogoutAsync();
        }

        /// <summary>
        /// With no navigation view, logout goes ahead. Otherwise the view's PerformLogoutAsync
        /// decides, and a false result cancels the logout. On logout the menu closes and this view
        /// model disposes itself, stopping its timer and dropping its subscriptions.
        /// </summary>
        private async Task LogoutAsync()
        {
            var navigationView = NavigationService.Current.CurrentNavigationView;

            if (navigationView is null
                || await navigationView.PerformLogoutAsync())
            {
                await SessionStateManager.Current.LogoutAsync(false);
                ToggleMenuEvent?.Invoke(this, new(false));
                Dispose();
            }
        }

        private async void OnHomeMenuItemTapped()
        {
            await SetCurrentRecordAsync();
        }

        private void OnCurrentMenuItemTapped()
        {
            // The Current item exists only when GetHistory found a current form while building the
            // menu.
            _ = DisplaySelectedForm(SessionStateManager.Current.CurrentForm.FormId);
        }

        private void OnSettingsMenuItemTapped()
        {
            DisplaySettingsPage();
        }

        /// <summary>
        /// Opens the form's view without saved data. It asks whether the current view can be left
        /// when another form is shown or saved data is open. When the same form is already shown
        /// with no saved data, changeForm stays false and nothing navigates. The menu closes in
        /// every case.
        /// </summary>
        private async Task DisplaySelectedForm(Guid formId)
        {
            var usedData = SessionStateManager.Current.CurrentForm;
            var usedRecord = SessionStateManager.Current.CurrentFormDataId;
            bool changeForm = false;

            if (usedData?.FormId != formId || usedRecord != null)
            {
                changeForm = await SessionStateManager.Current.CheckCanLeaveCurrentViewAsync();
            }

            if (changeForm)
            {
                await NavigationService.Current.NavigateToAsync(typeof(FormView), new Dictionary<string, object>
                {
                    { FormViewModel.ArgumentNames.FormId, formId },
                });
            }

            ToggleMenuEvent?.Invoke(this, new(false));
        }

        /// <summary>
        /// Same as the overload above, but it compares both the form id and the saved data id. For
        /// example, tapping the entry that is already open asks nothing and only closes the menu.
        /// </summary>
        private async Task DisplaySelectedForm(Guid formId, int formDataId)
        {
            var usedData = SessionStateManager.Current.CurrentForm;
            var usedRecord = SessionStateManager.Current.CurrentFormDataId;
            bool changeForm = false;

            if (usedData.FormId != formId || usedRecord != formDataId)
            {
                changeForm = await SessionStateManager.Current.CheckCanLeaveCurrentViewAsync();
            }

            if (changeForm)
            {
                await NavigationService.Current.NavigateToAsync(typeof(FormView), new Dictionary<string, object>
                {
                    { FormViewModel.ArgumentNames.FormId, formId },
                    { FormViewModel.ArgumentNames.FormDataId, formDataId }
                });
            }

            ToggleMenuEvent?.Invoke(this, new(false));
        }

        private void DisplaySettingsPage()
        {
            // Closes the menu first, then navigates on the main thread.
            ToggleMenuEvent?.Invoke(this, new(false));
            NavigationService.Current.NavigateOnMainThread(typeof(SettingsPage));
        }

        /// <summary>
        /// Shows the scanner. For a non-empty code it opens the record loaded for that code, or
        /// offers to create one when adding is allowed, or else shows a not-found alert. A
        /// cancelled scan or an empty code does nothing.
        /// </summary>
        private async Task ScanBarcode()
        {
            var result = await NavigationService.Current.ShowAsync<BarcodeScanView, BarcodeScanResult>(null, true);

            if (!string.IsNullOrEmpty(result?.Code))
            {
                var repo = new FeatureRepository();
                var usedRecord = await m_recordIndexRepository.LoadAsync(result.Code);
                if (usedRecord != null)
                {
                    ViewSelectedRecord(new RecordIndexItem(usedRecord));
                }
                else if (await repo.CanAddRecordAsync())
                {
                    // When the dialog returns true, the menu closes and a new record is added with
                    // the scanned code preset as its IdNumber.
                    if (await DialogService.MessageBox(string.Format(System.Globalization.CultureInfo.CurrentCulture, AppResources.CreateRecordTitleWithIdNumber, AppSettings.RecordTitle, AppSettings.IdNumberTitle, result.Code), AppResources.DontCreateRecord, AppResources.CreateRecordTitle + AppSettings.RecordTitle))
                    {
                        ToggleMenuEvent?.Invoke(this, new(false));
                        await SessionStateManager.Current.AddRecordAsync(new Dictionary<string, object>
                        {
                            { nameof(RecordIndex.IdNumber), result.Code}
                        });
                    }
                }
                else
                {
                    await DialogService.DisplayAlert(null, string.Format(System.Globalization.CultureInfo.CurrentCulture, AppResources.RecordDoesNotExist, result.Code), AppResources.OK);
                }
            }
        }

        /// <summary>
        /// A fully loaded record becomes the session's current record, the menu is rebuilt and the
        /// current form reopens. A light record is only fetched, with no navigation. Null and any
        /// other load state do nothing.
        /// </summary>
        private async Task ViewSelectedRecord(RecordIndexItem record)
        {
            if (record is not null)
            {
                // The flag stops a second tap from starting another load while one is still
                // running. It is cleared once the load ends, even when one of the awaits throws,
                // so later selections are taken again.
                if (!m_isGettingRecord)
                {
                    m_isGettingRecord = true;
                    try
                    {
                        if (record.LoadedState == RecordLoadedState.Full)
                        {
                            await SessionStateManager.Current.ChangeCurrentRecordAsync(record.RecordIndex, true);
                            await LoadMenuAsync();
                            CurrentRecord = record;

                            // The form on screen was built for the record before, so it opens again
                            // for this one and the menu closes on it.
                            await NavigationService.Current.NavigateToAsync(typeof(FormView), new Dictionary<string, object>
                            {
                                { FormViewModel.ArgumentNames.FormId, SessionStateManager.Current.CurrentForm.FormId },
                            });
                            ToggleMenuEvent?.Invoke(this, new(false));
                        }
                        else if (record.LoadedState == RecordLoadedState.Light)
                        {
                            await SessionStateManager.Current.FetchRecordAsync(record.RecordIndex);
                        }
                    }
                    finally
                    {
                        m_isGettingRecord = false;
                    }
                }

            }
        }

        private void DelayedSearch(string obj)
        {
            // Due time one second with period zero fires the timer once; each call before it fires
            // pushes the shot back. The callback reads m_searchText when it fires, so it searches
            // the latest text.
            m_delayedSearchTimer?.Change(TimeSpan.FromSeconds(1), TimeSpan.Zero);
        }

        private void PerformSearch(object state)
        {
            // Stops the timer so it cannot fire again until DelayedSearch rearms it.
            m_delayedSearchTimer?.Change(Timeout.Infinite, Timeout.Infinite);

            // The timer calls back on a pool thread, and the search sets IsSearching, which is bound
            // to the view.
            ThreadHelper.RunOnMainThread(() => ProcessSearch(m_searchText));
        }

        /// <summary>
        /// Cancels the previous source, marks the search as running, records the text so a click
        /// can repeat it, and starts GetUsedRecordsAsync on the pool with a new source. The token
        /// passed to Task.Run only stops the task from starting if it is cancelled before being
        /// scheduled.
        /// </summary>
        private void ProcessSearch(string obj)
        {
            if (m_searchCancellationTokenSource != null)
            {
                m_searchCancellationTokenSource.Cancel();
            }

            IsSearching = true;

            m_searchCancellationTokenSource = new CancellationTokenSource();
            m_lastSearchText = obj;

            Task.Run(() => GetUsedRecordsAsync(obj), m_searchCancellationTokenSource.Token);
        }

        /// <summary>
        /// Keeps the shown record list in step with imported record changes. It ignores other item
        /// types and any import that arrives while a search runs. With the panel hidden it only
        /// resets the menu state, so the next display reloads. Otherwise it drops the cache, loads
        /// the record and changes the list on the main thread.
        /// </summary>
        private async void OnItemImportedMessageReceived(ItemImportedMessage obj)
        {
            if (obj.ItemType != XPacketType.PtRecordIndex || IsSearching)
            {
                return;
            }

            if (!ShowRecordSelection)
            {
                OnMenuClosing();
                return;
            }

            m_gettingUsedRecords = null;

            var record = await m_recordIndexRepository.LoadAsync(obj.ItemId);

            Device.BeginInvokeOnMainThread(() =>
            {
                var existingItem = Records.FirstOrDefault(recordItem => recordItem.RecordIndexId == obj.ItemId);

                // First case: a deleted, missing or no longer matching record loses its list entry
                // when it has one.
                if (record == null || obj.ActionType == XAction.Delete || !FilterRecordsByText(record))
                {
                    if (existingItem != null)
                    {
                        Records.Remove(existingItem);
                        return;
                    }
                }

                // Second case: a matching record not yet listed is added, with SetSearchText given
                // the current text.
                if (record != null && existingItem == null && FilterRecordsByText(record))
                {
                    var item = new RecordIndexItem(record);
                    item.SetSearchText(m_searchText);
                    Records.Add(item);
                    return;
                }

                // Third case: a record that is listed and still matches is updated in place.
                if (record != null && existingItem != null && FilterRecordsByText(record))
                {
                    existingItem.UpdateRecord(record);
                }
            });
        }

        private void ViewMenuItem(MenuItem menuItem)
        {
            menuItem?.NavigateAction?.Invoke();
        }

        /// <summary>
        /// Matches m_searchText, ignoring case, anywhere in the full name, the id number or the
        /// date of birth's ToString text. For example, "smi" matches the full name "Smith, Jo".
        /// Empty text matches every record.
        /// </summary>
        private bool FilterRecordsByText(RecordIndex record)
        {
            if (string.IsNullOrEmpty(m_searchText))
            {
                return true;
            }

            if (record.FullName?.Contains(m_searchText, StringComparison.OrdinalIgnoreCase) == true
                || record.IdNumber?.Contains(m_searchText, StringComparison.OrdinalIgnoreCase) == true
                || record.DateOfBirth?.ToString().Contains(m_searchText, StringComparison.OrdinalIgnoreCase) == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// With no record, it shows a placeholder item whose surname is the select-a-record prompt,
        /// created with true as the second constructor argument. In both cases the profile image
        /// loads in the background when the item has an image id.
        /// </summary>
        private void FormatCurrentRecord(RecordIndex recordIndex)
        {
            if (recordIndex != null)
            {
                CurrentRecord = new RecordIndexItem(recordIndex);
            }
            else
            {
                CurrentRecord = new RecordIndexItem
                (
                    new RecordIndex
                    {
                        Surname = AppResources.SelectARecord
                    },
                    true
                );
            }

            if (!string.IsNullOrWhiteSpace(CurrentRecord.ProfileImageId))
            {
                _ = m_imageLoader.LoadImagesAsync(CurrentRecord.ProfileImageId, CurrentRecord);
            }
        }

        /// <summary>
        /// Does nothing when selection is not allowed. The first time the panel is shown during a
        /// menu display, it searches with the current text; later shows reuse Records until
        /// OnMenuClosing clears the flag.
        /// </summary>
        private void ShowHideRecordSelection(bool canShow = true)
        {
            if (!CanSelectRecord)
            {
                return;
            }

            ShowRecordSelection = canShow;

            if (ShowRecordSelection && !m_hasRetrievedUsedRecords)
            {
                ProcessSearch(SearchText);

                m_hasRetrievedUsedRecords = true;
            }
        }

        internal void OnMenuClosing()
        {
            // Clearing the cache and both flags makes the next opening rebuild the menu and the
            // next shown panel search again.
            m_gettingUsedRecords = null;
            m_hasRetrievedUsedRecords = false;
            m_hasNavigatedToMenuView = false;
        }

        /// <summary>
        /// Runs once per display. It starts the menu build without awaiting it and reapplies the
        /// current panel state.
        /// </summary>
        internal void OnMenuOpening()
        {
            if (m_hasNavigatedToMenuView)
            {
                return;
            }

            _ = LoadMenuAsync();
            // Passing the current value keeps the panel as it was, but still runs the first search
            // when the panel is open.
            ShowHideRecordSelection(ShowRecordSelection);

            m_hasNavigatedToMenuView = true;
        }

        private void OnCurrentRecordChanged(object sender, EventArgs<RecordIndex> e)
        {
            // The session may change its record on a pool thread; CurrentRecord is bound to the view.
            ThreadHelper.RunOnMainThread(() => FormatCurrentRecord(e.Value));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The lock only swaps the flag. The first caller does the cleanup outside the lock, and
        /// every later call does nothing. The disposing argument is not read.
        /// </summary>
        private void Dispose(bool disposing)
        {
            bool wasDisposing;

            lock (m_disposeLock)
            {
                wasDisposing = m_isDisposing;
                m_isDisposing = true;
            }

            if (!wasDisposing)
            {
                m_delayedSearchTimer?.Change(Timeout.Infinite, Timeout.Infinite);
                m_delayedSearchTimer?.Dispose();

                SessionStateManager.Current.CurrentRecordChanged -= OnCurrentRecordChanged;

                MessagingCenter.Unsubscribe<ItemImportedMessage>(this, nameof(ItemImportedMessage));
                MessagingCenter.Unsubscribe<ToggleRecordSelectionMessage>(this, nameof(ToggleRecordSelectionMessage));
            }
        }

        /// <summary>
        /// All three can-execute checks follow CanSelectRecord.
        /// </summary>
        private bool CanToggleMostRecentRecord()
        {
            return CanSelectRecord;
        }

        private bool CanToggleRecordSelection()
        {
            return CanSelectRecord;
        }

        private bool CanToggleSecondMostRecentRecord()
        {
            return CanSelectRecord;
        }

        /// <summary>
        /// Applies the requested panel state, then asks the host to open or close the menu to match
        /// it.
        /// </summary>
        private void OnToggleRecordSelectionMessageReceived(ToggleRecordSelectionMessage args)
        {
            ShowHideRecordSelection(args.ShowRecordSelection);
            ToggleMenuEvent?.Invoke(this, new(args.ShowRecordSelection));
        }
        #endregion Methods
    }
}
