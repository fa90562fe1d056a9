/*
 * Runs the app's screens end to end, driving their view models and commands on the app's main
 * thread against a comms server fixture that the whole collection shares. xUnit builds a new
 * instance for each test, so each test gets a freshly started app on an emptied device, and
 * Dispose undoes that test's changes to the server through the restore delegate. The helpers build
 * on one another: ActivateAsync, then SignInAsync, SignInToTheFormAsync and
 * SignInWithTheMenuAsync, while OpenMenuAsync feeds ChooseAsync and OpenSettingsAsync. Every
 * change to the server's data is made under lock(server.State). Waits poll through
 * app.WaitForAsync, which returns its last read instead of failing on timeout, so tests assert on
 * the returned value.
 */
extern alias Server;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using SyroVia.Localisation;
using SyroVia.Messages;
using SyroVia.PlatformServices;
using SyroVia.ViewModels;
using SyroVia.Views;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace SyroVia.Tests
{
    /// <summary>
    /// The jobs of the screens, each on the program started for it as a new device,
    /// against the comms server replacement.
    /// </summary>
    [Collection(nameof(CommsServerFixture))]
    public sealed class ScreenTests : IDisposable
    {

        /// <summary>
        /// Shared by every test in the collection, so any change to its State must be put back
        /// before the next test; changes here take lock(server.State).
        /// </summary>
        readonly CommsServerFixture server;
        readonly StartedApp app;

        public ScreenTests(CommsServerFixture server)
        {
            this.server = server;

            // The StartedApp constructor empties the device's data directory and blocks until a
            // first view other than the landing view is shown, so each test begins on a new,
            // unactivated device.
            app = new StartedApp();
        }

        /// <summary>
        /// Undo steps, added by Configure and by tests with +=, and run in the order added; it
        /// stays null until something is added, hence the ?.Invoke.
        /// </summary>
        Action restore;

        public void Dispose()
        {
            // Disposing the app first stops its comms service (StartedApp.Dispose waits until no
            // service runs), so the server's values are put back only after this device has
            // stopped polling.
            app.Dispose();
            restore?.Invoke();
        }

        /// <summary>
        /// Reads the top of the navigation on the main thread, where the app changes it.
        /// </summary>
        Task<Page> ViewAsync() => app.RunAsync<Page>(() => NavigationService.Current.CurrentView);

        /// <summary>
        /// The explicit cast throws InvalidCastException if the current view is bound to another
        /// view model type, which makes the test fail at the step that went wrong.
        /// </summary>
        async Task<T> ViewModelAsync<T>() where T : class => (T)(await ViewAsync()).BindingContext;

        /// <summary>
        /// Executes the command on the main thread, as a tap would; the parameter is passed through
        /// unchanged, null by default.
        /// </summary>
        Task RunAsync(ICommand command, object parameter = null) => app.RunAsync(() => command.Execute(parameter));

        /// <summary>
        /// app.WaitForViewAsync gives whatever page is on top once its minute runs out, so
        /// Assert.IsType turns a timeout into a failure that names the expected view.
        /// </summary>
        async Task<TView> WaitForViewAsync<TView>() where TView : Page =>
            Assert.IsType<TView>(await app.WaitForViewAsync<TView>());

        /// <summary>Types on the PIN pad and waits for the view to take the entry.</summary>
        async Task TypeAsync(PinViewModel pin, string digits)
        {
            // Each character is sent as its own key press with a one-character string parameter,
            // the form the PIN pad's command receives.
            foreach (char digit in digits)
            {
                await RunAsync(pin.KeyPressCommand, digit.ToString());
            }

            // The view has taken the entry once the typed code is cleared or entry is switched off
            // while it is checked. The wait itself does not fail if neither happens.
            await app.WaitForAsync(() => pin.Code, code => code == string.Empty || !pin.AllowPinEntry);
        }

        /// <summary>Activate on Welcome and the seed's code on the PIN view; ends on the PIN view asking for the PIN.</summary>
        async Task<PinViewModel> ActivateAsync()
        {
            // Welcome's activate command opens the PIN view in activation mode.
            await RunAsync((await ViewModelAsync<WelcomeViewModel>()).ActivateCommand);
            await WaitForViewAsync<PinView>();
            var pin = await ViewModelAsync<PinViewModel>();
            // This first PIN view takes the activation code, not the user's PIN.
            Assert.True(pin.IsActivating);
            await TypeAsync(pin, CommsServerFixture.ActivationCode);
            // Sending the activation code to the server moves the session to WaitingForPin; the
            // wait's result is asserted because a timeout alone does not fail.
            Assert.Equal(SessionState.WaitingForPin, await app.WaitForAsync(() => SessionStateManager.Current.SessionState, state => state == SessionState.WaitingForPin));

            // The PIN is asked for on a new PIN view.
            return Assert.IsType<PinViewModel>(await app.WaitForAsync(() => NavigationService.Current.CurrentView.BindingContext, context => context is PinViewModel other && other != pin));
        }

        async Task SignInAsync()
        {
            // The new PIN view returned by ActivateAsync takes the fixture's PIN.
            await TypeAsync(await ActivateAsync(), CommsServerFixture.Pin);
            // A correct PIN leads to the wait screen while the device downloads its data.
            await WaitForViewAsync<WaitForDataView>();
        }

        /// <summary>Signs in and waits for the record's form, laid out on the stand-in screen, on the main view with its menu.</summary>
        async Task SignInToTheFormAsync()
        {
            await SignInAsync();
            // The form view replaces the wait screen once the data has arrived.
            var form = await WaitForViewAsync<FormView>();
            // Gives the form the screen's size from AppSettings, so its child views are sized as
            // on a device.
            await app.LayOutAsync(form);
            // The session's current form is set only after the form has loaded, so later steps do
            // not act on a half-built form.
            await app.WaitForAsync(() => SessionStateManager.Current.CurrentForm, current => current != null);
        }

        /// <summary>Opens the main view's menu as the user swipes it in.</summary>
        async Task<MenuViewModel> OpenMenuAsync()
        {
            // After sign-in, MainPage is the flyout page that holds the menu; IsType fails if
            // sign-in has not reached it.
            var main = Assert.IsType<MainView>(await app.RunAsync(() => Application.Current.MainPage));
            // Setting IsPresented on the main thread opens the flyout, as a swipe does.
            await app.RunAsync(() => main.IsPresented = true);
            // The menu's view model is the flyout's binding context.
            var menu = (MenuViewModel)main.Flyout.BindingContext;
            // MenuSections stays null until the menu has been built for the session.
            await app.WaitForAsync(() => menu.MenuSections, sections => sections != null);
            return menu;
        }

        /// <summary>Taps the menu's item of that title.</summary>
        async Task ChooseAsync(string title)
        {
            var menu = await OpenMenuAsync();
            // Flattens all sections; Single throws if no item, or more than one, has that title.
            await app.RunAsync(() => menu.SelectedMenuItem = menu.MenuSections.SelectMany(section => section).Single(item => item.Title == title));
        }

        async Task<SettingsPageViewModel> OpenSettingsAsync()
        {
            await ChooseAsync(AppResources.Settings);
            // The settings page's binding context is its view model.
            return (SettingsPageViewModel)(await WaitForViewAsync<SettingsPage>()).BindingContext;
        }

        /// <summary>Sets a configuration on the server, under its lock, until the test ends.</summary>
        void Configure(Dalrinor.Protobuf.XKey key, string value)
        {
            // Single throws if the server holds no configuration with that key, or more than one.
            // The value is saved before the change so it can be restored.
            var configuration = server.State.Configurations.Single(item => item.Key == key);
            string seeded = configuration.Value;
            // Server data is changed under the same lock that every other change here takes.
            lock (server.State)
            {
                configuration.Value = value;
            }

            // Restores the value saved above when the test is disposed, so later tests in the
            // collection see the server's own configuration.
            restore += () =>
            {
                lock (server.State)
                {
                    configuration.Value = seeded;
                }
            };
        }

        /// <summary>
        /// Adding records is switched off: with it on, the menu stops at the query of
        /// FeatureRepository.CanAsync, which names tables and columns the database does not have.
        /// </summary>
        async Task SignInWithTheMenuAsync()
        {
            // Set before sign-in so that the configuration downloaded with the data already has
            // adding records switched off.
            Configure(Dalrinor.Protobuf.XKey.ShowAddNewRecord, "false");
            await SignInToTheFormAsync();
        }

        /// <summary>The server's record of this device, changed under its lock.</summary>
        void ChangeServerDevice(Action<Server::CommsServer.Device> change)
        {
            lock (server.State)
            {
                // The last device with a user set is taken as the one this test activated; the
                // change is made inside the lock.
                change(server.State.Devices.Last(device => device.UserId != Guid.Empty));
            }
        }

        [Fact]
        public async Task Start_NewDevice_GoesFromLandingToWelcome()
        {
            // FirstView is the first view other than the landing view after start.
            Assert.IsType<WelcomeView>(app.FirstView);
            // A new device has no comms details until it is activated.
            Assert.Equal(SessionState.NoCommsInfo, SessionStateManager.Current.SessionState);
            Assert.True((await ViewModelAsync<WelcomeViewModel>()).CanActivate);
        }

        [Fact]
        public async Task Welcome_OpensActivationHelp_AndTheLogWithItsEntries()
        {
            var welcome = await ViewModelAsync<WelcomeViewModel>();
            await RunAsync(welcome.ShowLogCommand);
            var log = (LogViewModel)(await WaitForViewAsync<LogView>()).BindingContext;
            // items?.Count handles a log that is not loaded yet (null). The start's own navigation
            // to Welcome must already be in the log.
            Assert.Contains(await app.WaitForAsync(() => log.LogItems, items => items?.Count > 0), line => line.Contains("Navigation to on main thread: WelcomeView"));
            // Done closes the log and goes back to Welcome.
            await RunAsync(log.DoneCommand);
            await WaitForViewAsync<WelcomeView>();

            // An error shown on Welcome opens the help when tapped.
            welcome.ErrorMessage = "Activation failed";
            await RunAsync(welcome.ErrorMessageClickedCommand);
            await WaitForViewAsync<ActivationHelpView>();
        }

        [Fact]
        public async Task Pin_WrongPinsAreCounted_ThirdAsksToReset_RightPinSignsIn()
        {
            // ActivateAsync returns the second PIN view, which asks for the PIN instead of the
            // activation code.
            var pin = await ActivateAsync();
            Assert.False(pin.IsActivating);

            // Three wrong PINs in turn. Before each one no popup is open, so the question can only
            // come after the third.
            for (int attempt = 1; attempt <= 3; attempt++)
            {
                Assert.Empty(NavigationExtensions.PopupStack);
                // Fixed digits that differ from the fixture's PIN.
                await TypeAsync(pin, "9999");
                // Entry comes back on once the wrong PIN has been checked; the error and the reset
                // option are read only after that.
                await app.WaitForAsync(() => pin.AllowPinEntry, allowed => allowed);
                Assert.NotNull(pin.ErrorMessage);
                // Reset is offered from the first wrong PIN onwards, not only from the third.
                Assert.True(pin.ShowPinReset);
            }

            // After the third wrong PIN, a question popup asks whether to reset.
            var question = Assert.IsType<QuestionPopup>(await app.WaitForAsync(() => NavigationExtensions.PopupStack.LastOrDefault(), popup => popup != null));
            // Answering no keeps the activation, so the session still waits for the PIN.
            await app.RunAsync(() => question.Dismiss(false));
            Assert.Equal(SessionState.WaitingForPin, SessionStateManager.Current.SessionState);

            await TypeAsync(pin, CommsServerFixture.Pin);
            await WaitForViewAsync<WaitForDataView>();
            // The right PIN is kept in the app's settings.
            Assert.Equal(CommsServerFixture.Pin, AppSettings.Pin);
        }

        [Fact]
        public async Task SignedIn_WaitsForData_ThenShowsTheMainViewWithItsMenu()
        {
            await SignInAsync();

            // The main view holds the menu, and the user's record opens in it on its default form.
            await WaitForViewAsync<FormView>();
            var main = Assert.IsType<MainView>(await app.RunAsync(() => Application.Current.MainPage));
            // The main view model reports the user as logged in.
            Assert.True(((MainViewModel)main.BindingContext).IsLoggedIn);
            // 1001 is the record the server gives this user; it opens on sign-in.
            Assert.Equal(1001, SessionStateManager.Current.CurrentRecord.ServerRecordIndexId);
        }

        [Fact]
        public async Task Diagnostics_TenTapsOnTheWaitScreen_OpenItWithTheDeviceFigures()
        {
            await SignInAsync();
            var wait = await ViewModelAsync<WaitForDataViewModel>();

            // Ten taps; before each one the wait screen is still shown, so only the tenth opens
            // diagnostics.
            for (int tap = 1; tap <= 10; tap++)
            {
                Assert.IsType<WaitForDataView>(await ViewAsync());
                await RunAsync(wait.ShowDiagnosticsCommand);
            }

            var diagnostics = (DiagnosticsViewModel)(await WaitForViewAsync<DiagnosticsView>()).BindingContext;
            var items = diagnostics.Sections.SelectMany(section => section).ToList();
            // The device row must show the same identifier as the platform's device information
            // service.
            Assert.Contains(items, item => item.Header == AppResources.DeviceIdentifier && item.Detail == DependencyService.Get<IDeviceInformationProvider>().Id);
            // The user row shows the session's signed-in user name.
            Assert.Contains(items, item => item.Header == AppResources.CurrentUser && item.Detail == SessionStateManager.Current.CurrentUserName);
        }

        [Fact]
        public async Task ServerReset_ForceShutdown_ShowsTheErrorView_ContinueDeactivates()
        {
            await SignInAsync();
            // The device's next poll receives ForceShutdown from the server.
            ChangeServerDevice(device => device.ControlState = Server::Dalrinor.CommsWebService.ControlState.ForceShutdown);

            var error = (ErrorViewModel)(await WaitForViewAsync<ErrorView>()).BindingContext;
            // Continue on the error view deactivates the device.
            await RunAsync(error.ContinueCommand);

            await WaitForViewAsync<WelcomeView>();
            // Deactivation clears the activation token, which leaves the device as new.
            Assert.Equal(string.Empty, AppSettings.ActivationToken);
        }

        [Fact]
        public async Task Update_ServerMinimumVersionAboveTheApps_ShowsTheUpdatePrompt()
        {
            var customer = server.State.Customers.Single();
            // Saved so it can be put back in finally, even if the assertion fails.
            string minimumVersion = customer.MinimumVersion;
            await SignInAsync();
            lock (server.State)
            {
                // A minimum version above the app's own version makes the next comms cycle fail.
                customer.MinimumVersion = "999.0";
            }

            try
            {
                // The comms cycle fails and the update prompt the plain code shows is the update popup.
                var update = Assert.IsType<UpdatePopup>(await app.WaitForAsync(() => NavigationExtensions.PopupStack.LastOrDefault(), popup => popup is UpdatePopup));
                // Closes the popup without a choice, so the test can end.
                await app.RunAsync(() => update.Dismiss(null));
            }
            finally
            {
                lock (server.State)
                {
                    // Put back under the lock, so later tests in the collection can sign in.
                    customer.MinimumVersion = minimumVersion;
                }
            }
        }

        [Fact]
        public async Task Menu_OpensSettings_AndLogsOutToThePin()
        {
            await SignInWithTheMenuAsync();
            // Both items' icons resolve to a glyph of the registered font.
            var items = (await OpenMenuAsync()).MenuSections.SelectMany(section => section).ToList();
            // The cast throws if an icon is not a font image; a null glyph means the glyph was not
            // found in the font.
            Assert.All(new[] { AppResources.Settings, AppResources.Logout }, title => Assert.NotNull(((FontImageSource)items.Single(item => item.Title == title).ImageSource).Glyph));

            // Settings must open from the menu before logout is chosen.
            await OpenSettingsAsync();
            // Logout keeps the activation and returns to the PIN view, not to Welcome.
            await ChooseAsync(AppResources.Logout);
            await WaitForViewAsync<PinView>();
            Assert.Equal(SessionState.WaitingForPin, SessionStateManager.Current.SessionState);
        }

        [Fact]
        public async Task Menu_SearchesRecordsByText_SwitchesToTheChosenOne_AndHomeGoesBack()
        {
            await SignInWithTheMenuAsync();
            // Kept to check that choosing a record puts a new form view in its place.
            var form = await ViewAsync();
            var menu = await OpenMenuAsync();
            // Records can be selected only once the menu allows it.
            await app.WaitForAsync(() => menu.CanSelectRecord, can => can);

            // Tapping the header opens the record list, then the user types in its search bar.
            await RunAsync(menu.ToggleRecordSelectionCommand);
            // The full list before searching, kept so the search result can be told apart from it.
            var all = await app.WaitForAsync(() => menu.Records, records => records != null);
            // Set on the main thread, as the search bar's binding would.
            await app.RunAsync(() => menu.SearchText = "bak");
            // Waits for a list other than the full one; this text must match exactly one record,
            // 1002.
            var found = Assert.Single(await app.WaitForAsync(() => menu.Records, records => records != all));
            Assert.Equal(1002, found.ServerRecordIndexId);

            // Choosing the search result switches the session to that record.
            await app.RunAsync(() => menu.SearchSelectedRecord = found);
            Assert.Equal(1002, await app.WaitForAsync(() => SessionStateManager.Current.CurrentRecord?.ServerRecordIndexId, id => id == 1002));
            // A new FormView, not the one the test started on, shows the chosen record.
            Assert.NotSame(form, Assert.IsType<FormView>(await app.WaitForAsync(() => NavigationService.Current.CurrentView, view => view is FormView && view != form)));

            // Home goes back to the record the server gave the device.
            await ChooseAsync(AppResources.Home);
            Assert.Equal(1001, await app.WaitForAsync(() => SessionStateManager.Current.CurrentRecord?.ServerRecordIndexId, id => id == 1001));
        }

        [Fact]
        public async Task Menu_ChangesWhatItsViewShows_OnTheMainThread_AsItOpensAndARecordIsChosen()
        {
            await SignInWithTheMenuAsync();
            var main = Assert.IsType<MainView>(await app.RunAsync(() => Application.Current.MainPage));
            var menu = (MenuViewModel)main.Flyout.BindingContext;
            // A concurrent queue, because the handler may run on any thread.
            var offTheMainThread = new System.Collections.Concurrent.ConcurrentQueue<string>();
            // Subscribed before the menu opens, so every property change from here on is checked.
            // Only changes raised off the main thread are recorded.
            menu.PropertyChanged += (sender, e) =>
            {
                if (!app.System.MainThread.IsMainThread)
                {
                    offTheMainThread.Enqueue(e.PropertyName);
                }
            };

            await OpenMenuAsync();
            await app.WaitForAsync(() => menu.CanSelectRecord, can => can);
            await RunAsync(menu.ToggleRecordSelectionCommand);
            var all = await app.WaitForAsync(() => menu.Records, records => records != null);
            await app.RunAsync(() => menu.SearchText = "bak");
            var found = Assert.Single(await app.WaitForAsync(() => menu.Records, records => records != all));
            await app.RunAsync(() => menu.SearchSelectedRecord = found);

            // The chosen record is shown at the top once the menu is built again for it.
            Assert.Same(found, await app.WaitForAsync(() => menu.CurrentRecord, current => current == found));
            // Every property change, from opening the menu to choosing a record, was raised on the
            // main thread.
            Assert.Empty(offTheMainThread);
        }

        [Fact]
        public async Task Menu_AChoiceOfRecordThatFails_LeavesTheNextChoiceWorking()
        {
            await SignInWithTheMenuAsync();
            var menu = await OpenMenuAsync();
            await app.WaitForAsync(() => menu.CanSelectRecord, can => can);
            await RunAsync(menu.ToggleRecordSelectionCommand);
            var all = await app.WaitForAsync(() => menu.Records, records => records != null);

            // The server lets the user add records again: the menu's rebuild after a choice then
            // stops at FeatureRepository.CanAsync's query (see SignInWithTheMenuAsync), so each
            // choice fails once its record has become the current one.
            lock (server.State)
            {
                // A new server transaction with one configuration update entry, keyed by packet
                // type, action and key, that switches adding records back on.
                server.State.NewTransaction(server.State.Customers.Single().CustomerId, false).Entries.Add(new KeyValuePair<string, Google.Protobuf.IMessage>(
                    Server::CommsServer.Packets.EntryName(Dalrinor.Protobuf.XPacketType.PtConfiguration, Dalrinor.Protobuf.XAction.Update, (int)Dalrinor.Protobuf.XKey.ShowAddNewRecord),
                    new Dalrinor.Protobuf.XConfiguration { Key = Dalrinor.Protobuf.XKey.ShowAddNewRecord, Value = "true" }));
            }

            // Waits until the device's own configuration has the setting on. The repository read
            // runs inside the main-thread lambda, with .Result.
            await app.WaitForAsync(() => new SyroVia.Data.Repositories.ConfigurationRepository().GetBoolAsync(SyroVia.Data.Models.ConfigurationKey.CanAddRecord, false).Result, on => on);
            // Record 1002 is chosen from the full list kept before searching.
            await app.RunAsync(() => menu.SearchSelectedRecord = all.Single(record => record.ServerRecordIndexId == 1002));
            // Waits until 1002 is the current record. The rebuild that follows fails, as the
            // comment above explains.
            await app.WaitForAsync(() => SessionStateManager.Current.CurrentRecord?.ServerRecordIndexId, id => id == 1002);

            // The user searches again and chooses the first record.
            await app.RunAsync(() => menu.SearchText = "able");
            var found = Assert.Single(await app.WaitForAsync(() => menu.Records, records => records != all));
            await app.RunAsync(() => menu.SearchSelectedRecord = found);
            // The second choice still switches the record, so the first failure left the menu
            // working.
            Assert.Equal(1001, await app.WaitForAsync(() => SessionStateManager.Current.CurrentRecord?.ServerRecordIndexId, id => id == 1001));
        }

        [Fact]
        public async Task Settings_LogoutImmediately_IsKeptAcrossARestart()
        {
            await SignInWithTheMenuAsync();
            var settings = await OpenSettingsAsync();
            Assert.False(settings.LogoutImmediately);
            // Flipped on the main thread, as the switch's binding would.
            await app.RunAsync(() => settings.LogoutImmediately = true);
            // Leaving the page keeps the switch.
            await RunAsync(settings.DoneCommand);
            await WaitForViewAsync<FormView>();
            // The setting is saved asynchronously; waits until it reads back as on.
            await app.WaitForAsync(() => AppSettings.GetLogoutImmediatelyAsync().Result, on => on);

            // A new process finds its settings again through the instance id in files/appsettings.json.
            typeof(AppSettings).GetField("AppInstanceId", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Guid.Empty);
            await AppSettings.InitialiseAsync();
            // The setting read from the file keeps the switch on.
            Assert.True((await OpenSettingsAsync()).LogoutImmediately);
        }

        [Fact]
        public async Task Settings_Deactivate_GoesBackToWelcome()
        {
            await SignInWithTheMenuAsync();
            var settings = await OpenSettingsAsync();

            // The user confirms on the action sheet.
            FormsAppCompatActivity.AnswerActionSheet = sheet => sheet.Destruction;
            // Removed when the test ends, so later tests do not confirm sheets on their own.
            restore += () => FormsAppCompatActivity.AnswerActionSheet = null;
            await RunAsync(settings.DeactivateCommand);
            await WaitForViewAsync<WelcomeView>();
            // An empty activation token means the device is no longer activated.
            Assert.Equal(string.Empty, AppSettings.ActivationToken);
        }

        /// <summary>
        /// The server takes the user's record out of his groups: the app shows the landing view on a
        /// new main view, in the state of the records left (none, or several to select one from).
        /// </summary>
        [Theory]
        [InlineData(new[] { 2, 1 }, LandingViewModelState.NoRecordsAndNoCreate)]
        [InlineData(new[] { 1 }, LandingViewModelState.MultipleRecordsAndNoDefault)]
        public async Task Landing_TheCurrentRecordRemovedOnTheServer_ShowsTheStateOfTheRecordsLeft(int[] recordGroupIds, LandingViewModelState expected)
        {
            // The records the device should hold before the removal: two from the server, or three
            // once the extra record is added.
            int records = 2;
            // In the several-records case a third record, with its own group row, is added so that
            // records are left to select from after the removal.
            if (expected == LandingViewModelState.MultipleRecordsAndNoDefault)
            {
                records = 3;
                lock (server.State)
                {
                    server.State.Records.Add(new Dalrinor.Protobuf.XRecordIndex { RecordID = 1003, FirstNames = "Casey", Surname = "Cole", Status = 1, RecordTypeID = 1, LastEditBy = "seed", LastEditDate = 638400000000000000 });
                    server.State.RecordGroups.Add(new Dalrinor.Protobuf.XRecordGroup { RecordGroupID = 3, RecordID = 1003, GroupID = 1, LastEditBy = "seed", LastEditDate = 638400000000000000 });
                }

                // Removes the added record and its group row, so later tests see only the server's
                // own records.
                restore += () =>
                {
                    lock (server.State)
                    {
                        server.State.Records.RemoveAll(record => record.RecordID == 1003);
                        server.State.RecordGroups.RemoveAll(group => group.RecordGroupID == 3);
                    }
                };
            }

            await SignInWithTheMenuAsync();
            // Waits until the device holds all the records, so the deletions reach a device that
            // has finished its download.
            await app.WaitForAsync(() => new SyroVia.Data.Repositories.RecordIndexRepository().CountAsync().Result, count => count == records);
            lock (server.State)
            {
                // One transaction holds one delete entry for each group row, each keyed by packet
                // type, action and row id.
                var transaction = server.State.NewTransaction(server.State.Customers.Single().CustomerId, false);
                foreach (int id in recordGroupIds)
                {
                    transaction.Entries.Add(new KeyValuePair<string, Google.Protobuf.IMessage>(
                        Server::CommsServer.Packets.EntryName(Dalrinor.Protobuf.XPacketType.PtRecordGroup, Dalrinor.Protobuf.XAction.Delete, id),
                        new Dalrinor.Protobuf.XRecordGroup { RecordGroupID = id }));
                }
            }

            // The landing view appears after the deletions arrive on the next poll.
            var landing = (LandingViewModel)(await WaitForViewAsync<LandingView>()).BindingContext;
            var main = Assert.IsType<MainView>(await app.RunAsync(() => Application.Current.MainPage));
            // The landing view is the root of the main view's detail navigation page, which shows
            // it is on a new main view.
            Assert.Same(landing, ((NavigationPage)main.Detail).RootPage.BindingContext);
            // The state can be set after the view appears, so it is waited for.
            Assert.Equal(expected, await app.WaitForAsync(() => landing.State, state => state == expected));
            // The removed record is no longer current.
            Assert.Null(SessionStateManager.Current.CurrentRecord);

            if (landing.ShowMultipleRecordsAndNoDefault)
            {
                // Select one opens the menu to choose a record in.
                await RunAsync(landing.SelectRecordCommand);
                // Select one sets IsPresented, which opens the flyout.
                Assert.True(await app.WaitForAsync(() => main.IsPresented, shown => shown));
            }
            else
            {
                Assert.True(landing.ShowNoRecordsAndNoCreate);
            }
        }

        [Fact]
        public async Task Inactivity_PastTheTimeout_LogsOut_AndTheNextSignInTakesTheServersTimeout()
        {
            // The server's inactivity timeout; the final assertion shows it is read as minutes.
            Configure(Dalrinor.Protobuf.XKey.InactivityTimeout, "2");
            await SignInToTheFormAsync();

            // Seconds for minutes, set as the sign-in and the configuration import set them.
            await app.RunAsync(() =>
            {
                // Shortened to seconds, so the logout comes within the test's wait.
                ActivityMonitor.Current.UpdateLogoutTimeout(TimeSpan.FromSeconds(3));
                // The first value (1 second) and the timeout (3 seconds) are passed as the app
                // passes them at sign-in and on configuration import.
                ActivityMonitor.Current.StartMonitoring(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(3));
            });
            // The inactivity warning is a view inside the form, with its own view model.
            var warning = (InactivityViewModel)((FormView)await ViewAsync()).InactivityView.BindingContext;
            // The warning runs before the logout.
            Assert.True(await app.WaitForAsync(() => warning.IsRunning, running => running));

            // Once the timeout passes, the app logs out to the PIN view.
            var pin = (PinViewModel)(await WaitForViewAsync<PinView>()).BindingContext;
            await TypeAsync(pin, CommsServerFixture.Pin);
            // Signing in again skips the wait screen and goes to the form.
            await WaitForViewAsync<FormView>();
            // The configuration downloaded with the data applies from this sign-in.
            Assert.Equal(TimeSpan.FromMinutes(2), ActivityMonitor.Current.InactivityTimeout);
        }
    }
}
