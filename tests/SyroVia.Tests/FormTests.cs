/*
 * Drives the app's form screens end to end against a local comms server, after a single sign-in
 * that all tests share. SignedInApp starts the server and the app, activates with the seed's code
 * and PIN, and makes the seed's first record current; xUnit builds it once and hands it to every
 * FormTests test through the collection. Each test opens a form as the menu does, then drives its
 * controls, navigation and menu on the app's thread through RunAsync, and polls with WaitForAsync
 * until the app's state settles. Several helpers read private fields of the form's view model by
 * reflection to reach its render state, controllers and handlers. Because every test works on the
 * same app, record, database and server state, a test that changes shared settings or signs out
 * puts them back before it ends.
 */
extern alias Server;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using SyroVia.Data;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using Dalrinor.Protobuf;
using SyroVia.FormControls;
using SyroVia.FormControls.Charts;
using SyroVia.FormControls.Controllers;
using SyroVia.FormControls.Items;
using SyroVia.FormControls.Media;
using Syncfusion.XForms.ComboBox;
using SyroVia.Views;
using SyroVia.ViewModels;
using Plugin.Media;
using Syncfusion.ListView.XForms;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using SyroVia.Controls.Compass;
using SyroVia.Localisation;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using ZXing;
using ZXing.Net.Mobile.Forms;

namespace SyroVia.Tests
{
    /// <summary>The started app, signed in against the comms server replacement with the seed's code and PIN.</summary>
    public sealed class SignedInApp : IDisposable
    {

        public SignedInApp()
        {
            // The server is created first and outside the try, so Dispose can always dispose it;
            // App may still be null there, which Dispose allows for.
            Server = new CommsServerFixture();
            try
            {
                App = new StartedApp();
                // The page on screen before activation is remembered, so the first Type waits for
                // a PIN pad that differs from any page already showing.
                lastPinView = App.RunAsync(() => NavigationService.Current.CurrentView).Result;
                // Activate on the welcome screen: the activation code, then the PIN, on the PIN pad.
                App.RunAsync(() => ((WelcomeViewModel)App.FirstView.BindingContext).ActivateCommand.Execute(null)).Wait();
                // Each step waits for the session state that the digits should lead to:
                // WaitingForPin after the activation code, Running after the PIN.
                Type("Activation", CommsServerFixture.ActivationCode, SessionState.WaitingForPin);
                Type("PIN", CommsServerFixture.Pin, SessionState.Running);
                // The seed's first record, once its full copy has arrived, chosen as the menu does.
                Record = App.WaitForAsync(() => new RecordIndexRepository().LoadByServerIdAsync(1001).Result, record => record?.LoadedState == RecordLoadedState.Full).Result;
                // RunAsync gives back the task of the change, so Result takes that inner task and
                // Wait blocks until the record change itself has finished.
                App.RunAsync(() => SessionStateManager.Current.ChangeCurrentRecordAsync(Record, true)).Result.Wait();
            }
            catch
            {
                // If the constructor throws, xUnit never gets an object to dispose, so the server
                // and any started app are disposed here before the exception is rethrown.
                Dispose();
                throw;
            }
        }

        /// <summary>After a sign-out: the PIN again, and the seed's record chosen as the menu does.</summary>
        internal void SignInAgain()
        {
            // After a sign-out the device is already activated, so only the PIN is typed, and the
            // record is chosen again so later tests find it current.
            Type("PIN", CommsServerFixture.Pin, SessionState.Running);
            App.RunAsync(() => SessionStateManager.Current.ChangeCurrentRecordAsync(Record, true)).Result.Wait();
        }

        /// <summary>Types on the PIN pad that opens next; an earlier one may still be on screen.</summary>
        void Type(string what, string digits, SessionState then)
        {
            // Waits for a PinView other than the last one handled, because the previous pad can
            // stay current for a while after its digits have been typed.
            var pin = App.WaitForAsync(() => NavigationService.Current.CurrentView, view => view is PinView && view != lastPinView).Result;
            lastPinView = pin;
            Assert.IsType<PinView>(pin);
            var model = (PinViewModel)pin.BindingContext;
            foreach (var digit in digits)
            {
                // One key press per digit, each run on the app's thread, in the same order a user
                // would tap them.
                App.RunAsync(() => model.KeyPressCommand.Execute(digit.ToString())).Wait();
            }

            var reached = App.WaitForAsync(() => SessionStateManager.Current.SessionState, state => state == then).Result;
            // The message carries the state actually reached and the view model's error text, so a
            // wrong code or PIN shows up in the test output.
            Assert.True(reached == then, what + ": " + reached + " " + model.ErrorMessage);
        }

        /// <summary>
        /// Shared between the constructor, Type and SignInAgain, so each new PIN pad is told apart
        /// from the one handled before.
        /// </summary>
        Page lastPinView;

        public CommsServerFixture Server { get; }

        public RecordIndex Record { get; }

        public StartedApp App { get; }

        public void Dispose()
        {
            App?.Dispose();
            Server.Dispose();
        }
    }

    /// <summary>
    /// The collection's name matches the one on FormTests, which is what ties this fixture to that
    /// class; parallel runs are switched off because all tests drive one app and one server.
    /// </summary>
    [CollectionDefinition(nameof(FormTests), DisableParallelization = true)]
    public class FormTestsCollection : ICollectionFixture<SignedInApp>
    {
    }

    [Collection(nameof(FormTests))]
    public class FormTests
    {
        readonly SignedInApp signedIn;

        public FormTests(SignedInApp signedIn)
        {
            this.signedIn = signedIn;
        }

        /// <summary>
        /// The seed's first form; OpenFormAsync opens it when no id is given.
        /// </summary>
        public static readonly Guid VisitForm = Guid.Parse("673dc653-3eca-49cd-9d80-f7487006ae22");

        /// <summary>The seed's second form: a list, a letter, a scanned code and the COMPASS report.</summary>
        public static readonly Guid ChecksForm = Guid.Parse("9b1f3c52-6d0e-4f7a-a8d2-3c5e7f901234");

        /// <summary>Opens a seed form as the menu does, and lays its page out on the stand-in screen.</summary>
        async Task<(FormView View, FormViewModel Model)> OpenFormAsync(Guid? form = null)
        {
            var app = signedIn.App;
            var before = await app.RunAsync(() => NavigationService.Current.CurrentView);
            // The inner await waits for the navigation task that RunAsync hands back, not just for
            // the call on the app's thread.
            await (await app.RunAsync(() => NavigationService.Current.NavigateToAsync(typeof(FormView), new Dictionary<string, object> { { FormViewModel.ArgumentNames.FormId, form ?? VisitForm } })));
            // Compares against the page on screen before navigating, so an earlier FormView still
            // showing is not taken for the new one.
            var view = (FormView)await app.WaitForAsync(() => NavigationService.Current.CurrentView, page => page is FormView && page != before);
            await app.LayOutAsync(view);
            var model = (FormViewModel)view.BindingContext;
            // The form builds its controls after the page appears, so the wait lasts until the
            // render state holds at least one control.
            await app.WaitForAsync(() => RenderState(model).CurrentViewState.Controls.Count, count => count > 0);
            return (view, model);
        }

        /// <summary>
        /// Reads the private _renderState field by reflection; a rename of that field makes every
        /// test that reads control values fail.
        /// </summary>
        static FormRenderState RenderState(FormViewModel model) =>
            (FormRenderState)typeof(FormViewModel).GetField("_renderState", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(model);

        /// <summary>
        /// Single throws when no control, or more than one, of type T has the given name, so a test
        /// fails at once on a wrong name.
        /// </summary>
        static T Control<T>(FormViewModel model, string name) =>
            RenderState(model).CurrentViewState.Controls.Values.OfType<T>().Single(control => ((IFormControl)control).ControlState.ControlName == name);

        /// <summary>
        /// Reads the value at root scope; controls inside list rows need their row's scope instead,
        /// as RowValuesAsync builds.
        /// </summary>
        static object Value(FormViewModel model, string name) => RenderState(model).GetControlState(name, ControlScope.Root).Value;

        /// <summary>A finger's tap on the first view under <paramref name="root"/> whose tap matches.</summary>
        Task TapAsync(Element root, Func<TapGestureRecognizer, bool> which) => signedIn.App.RunAsync(() =>
        {
            // Descendants walks in pre-order, so First picks the outermost matching view in
            // document order; it throws if no tap recogniser matches.
            var (view, tap) = Descendants(root).OfType<View>().SelectMany(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Where(which).Select(g => (v, g))).First();
            tap.SendTapped(view);
        });

        internal static IEnumerable<Element> Descendants(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Descendants));

        /// <summary>What the platform's layout pass gives a control: its designed size, inner views first.</summary>
        Task LayOutAsync(View control) => signedIn.App.RunAsync(() =>
        {
            // Reversing the pre-order list lays out children before their parents; each view gets
            // the control's own requested width and height at the origin.
            foreach (var view in Descendants(control).OfType<View>().Reverse())
            {
                view.Layout(new Rectangle(0, 0, control.WidthRequest, control.HeightRequest));
            }
        });

        [Fact]
        public async Task Open_BuildsAControlPerType_ShowingItsStoredValue()
        {
            var (view, model) = await OpenFormAsync();

            XFormVersion design;
            // Every read or change of the server's state in this class takes this lock, because
            // the server works on that state from its own threads.
            lock (signedIn.Server.State)
            {
                design = signedIn.Server.State.FormVersions.Single(version => version.FormID == VisitForm.ToString());
            }

            // The design's controls except those with ParentID 0, as numeric ids, are the ones
            // expected to be built.
            var designed = design.Views[0].Controls.Where(control => control.ParentID != 0).Select(control => int.Parse(control.ControlID));
            var built = RenderState(model).CurrentViewState.Controls;
            // Built entries with a null control are left out, so the ids that really have a
            // control must equal the designed ids exactly.
            Assert.Equal(designed.OrderBy(id => id), built.Keys.Where(id => built[id] != null).OrderBy(id => id));
            // The design's distinct control types are expected to be exactly one more than the
            // built control classes, the one type being that of the design's controls with
            // ParentID 0, which are not built.
            Assert.Equal(design.Views[0].Controls.Select(control => control.ControlType).Distinct().Count(), built.Values.Select(control => control.GetType()).Distinct().Count() + 1);
            Assert.Same(view, NavigationService.Current.CurrentView);
            // The image control shows the seed's stored image, read decrypted; the drop-down lists its design items.
            Assert.Equal("0827175CC7EEF1BF6BF5B776F60A92DA585F3B98.svg", Value(model, "Logo"));
            var logo = Control<ImageControl>(model, "Logo").FindByName<SyroVia.Controls.ImageView>("StackImage");
            // The image source is set after the control loads the stored file, so the wait lasts
            // until it is not null.
            var image = (StreamImageSource)await signedIn.App.WaitForAsync(() => logo.Source, source => source != null);
            using (var content = new StreamReader(await image.Stream(default)))
            {
                Assert.StartsWith("<svg", await content.ReadToEndAsync());
            }
            Assert.Equal(new[] { "Better", "Same", "Worse" }, Control<DropdownControl>(model, "Outcome").ItemsList.Select(item => item.Display));
        }

        [Fact]
        public async Task Values_SetInTheControls_ReachTheFormState_AndFormulasRecompute()
        {
            var (_, model) = await OpenFormAsync();
            var app = signedIn.App;

            await app.RunAsync(() =>
            {
                Control<TextControl>(model, "Name").Text = "Casey Cole";
                Control<NumericTextControl>(model, "Weight").Text = "80";
                Control<DateControl>(model, "SeenOn").Date = new DateTime(2026, 1, 2);
                Control<TimeControl>(model, "SeenAt").Time = new TimeSpan(10, 30, 0);
                var outcome = Control<DropdownControl>(model, "Outcome");
                // The choice goes through the inner combo box, as a user's pick would, so the
                // control's own handling of the selection runs; index 2 is the third design item.
                outcome.FindByName<SfComboBox>("SfComboBox").SelectedItem = outcome.ItemsList[2];
                Control<CheckBoxControl>(model, "Consent").IsChecked = true;
                Control<RadioButtonControl>(model, "No").FindByName<SyroVia.Controls.RadioButton>("radioButton").IsChecked = true;
                // The command each rating item's tap runs (the items are drawn once the control has a width).
                var tapItem = (System.Windows.Input.ICommand)typeof(RatingControl).GetMethod("OnRatingButtonClicked", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(Control<RatingControl>(model, "Feeling"), null);
                tapItem.Execute(2);
            });

            Assert.Equal("Casey Cole", Value(model, "Name"));
            Assert.Equal("80", Value(model, "Weight")?.ToString());
            Assert.Equal(new DateTime(2026, 1, 2), Value(model, "SeenOn"));
            Assert.Equal(new TimeSpan(10, 30, 0), Value(model, "SeenAt"));
            // The third item picked above is stored as an Item whose Value is "3".
            Assert.Equal("3", ((Item)Value(model, "Outcome")).Value);
            Assert.Equal(true, Value(model, "Consent"));
            Assert.Equal(true, Value(model, "No"));
            Assert.Equal(2, Value(model, "Feeling"));
            // [Weight] * 2, and Notes shown once [Consent] holds.
            Assert.Equal(160d, Convert.ToDouble(await app.WaitForAsync(() => Value(model, "WeightX2"), value => value != null && value.ToString() != "")));
            // Visibility rules recompute after the value change, so both checks poll until Notes
            // reaches the expected state.
            Assert.True(await app.WaitForAsync(() => RenderState(model).GetControlState("Notes", ControlScope.Root).IsVisible, visible => visible));
            await app.RunAsync(() => Control<CheckBoxControl>(model, "Consent").IsChecked = false);
            Assert.False(await app.WaitForAsync(() => RenderState(model).GetControlState("Notes", ControlScope.Root).IsVisible, visible => !visible));
        }

        [Fact]
        public async Task Dropdown_TakesAnItemByItsValue_AndKeepsTheChoiceWhenItsItemsComeAgain()
        {
            var (_, model) = await OpenFormAsync();
            var outcome = Control<DropdownControl>(model, "Outcome");

            // A formula's result names the item by its value, not by its text.
            Assert.Equal("Same", (await signedIn.App.RunAsync(() => outcome.SetValue("2")) as Item)?.Display);
            // A filter hands the list over again with the same items.
            await signedIn.App.RunAsync(() => outcome.ItemsList = outcome.ItemsList.ToList());
            // Handing the control a new list holding the same items keeps the earlier choice,
            // found again by its item.
            Assert.Equal("Same", outcome.ConcreteSelectedItem?.Display);
        }

        [Fact]
        public async Task Calc_ShowsTheCurrentRecordsAndTheUsersValues()
        {
            var (_, model) = await OpenFormAsync(ChecksForm);

            // [Surname] + ' seen by ' + [UserFirstName]: the seed's record Alex Able and its user Dana Demo.
            Assert.Equal("Able seen by Dana", await signedIn.App.WaitForAsync(() => Value(model, "SeenBy")?.ToString(), value => !string.IsNullOrEmpty(value)));
        }

        [Fact]
        public async Task Save_StoresWritesAndUploadsTheData_AndHistoryReopensIt()
        {
            var (_, model) = await OpenFormAsync();
            var app = signedIn.App;
            var server = signedIn.Server.State;
            // A random eight-character suffix makes the name unique, so this save is found among
            // rows earlier tests left in the shared database and server.
            string name = "Saved " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int onServer;
            lock (server)
            {
                // The upload count before saving lets the check below skip uploads that were
                // already on the server.
                onServer = server.FormData.Count;
            }

            // Next saves always, then opens the form again.
            await app.RunAsync(() => Control<TextControl>(model, "Name").Text = name);
            await app.RunAsync(() => Control<RadioButtonControl>(model, "No").FindByName<SyroVia.Controls.RadioButton>("radioButton").IsChecked = true);
            // Executing the Next link's command is what saves the form's data here.
            await app.RunAsync(() => Control<LinkButtonControl>(model, "Next").Command.Execute(null));

            // Finds the stored row by the current record and by the unique name in its serialised
            // data, polling until the save has been written.
            var saved = await app.WaitForAsync(
                () => Database.GetConnection().Table<FormData>().ToListAsync().Result.FirstOrDefault(data => data.RecordIndexId == signedIn.Record.RecordIndexId && data.DataProto.ToString().Contains(name)),
                data => data != null);
            Assert.NotNull(saved);
            // The saved record is the one the device keeps as the server's (Home goes back to it).
            Assert.Equal(1001, AppSettings.ServerRecordIndexId);
            // Only uploads that arrived after the count taken above are searched, each read under
            // the server's lock.
            var uploaded = await app.WaitForAsync(() => { lock (server) { return server.FormData.Skip(onServer).FirstOrDefault(data => data.ToString().Contains(name)); } }, data => data != null);
            Assert.NotNull(uploaded);
            Assert.Equal(1001, uploaded.RecordID);

            // The menu's History lists the saved entry first and the server's entry for the record
            // last; each opens its data in the form. The menu is built with adding records switched
            // off on the server (README, Known limits).
            SendToTheDevice((XPacketType.PtConfiguration, XAction.Update, (int)XKey.ShowAddNewRecord, new XConfiguration { Key = XKey.ShowAddNewRecord, Value = "false" }));
            try
            {
                // Waits until the device has stored the setting, so the menu is rebuilt with
                // CanAddRecord false.
                await app.WaitForAsync(() => new ConfigurationRepository().GetBoolAsync(ConfigurationKey.CanAddRecord, true).Result, can => !can);
                var reopened = await OpenFromHistoryAsync(history => history.First());
                Assert.Equal(name, Value(reopened, "Name"));
                Assert.Equal(true, Value(reopened, "No"));
                Assert.Equal("Alex Able", Value(await OpenFromHistoryAsync(history => history.Last()), "Name"));
            }
            finally
            {
                // Puts the setting back even when an assertion fails, since later tests share the
                // same server and device.
                SendToTheDevice((XPacketType.PtConfiguration, XAction.Update, (int)XKey.ShowAddNewRecord, new XConfiguration { Key = XKey.ShowAddNewRecord, Value = "true" }));
            }
        }

        /// <summary>Opens the menu as the user swipes it in, taps an entry of its History and gives the form's model once its controls hold their values.</summary>
        async Task<FormViewModel> OpenFromHistoryAsync(Func<MenuSection, ViewModels.MenuItem> which)
        {
            var app = signedIn.App;
            var before = await app.RunAsync(() => NavigationService.Current.CurrentView);
            // The flyout is opened by setting IsPresented, which is what a swipe does.
            var main = (MainView)await app.RunAsync(() => Application.Current.MainPage);
            await app.RunAsync(() => main.IsPresented = true);
            var menu = (MenuViewModel)main.Flyout.BindingContext;
            // MenuSections can be null or lack History until the menu is built, so the wait lasts
            // until that section exists.
            var history = await app.WaitForAsync(() => menu.MenuSections?.FirstOrDefault(section => section.Header == AppResources.History), section => section != null);
            await app.RunAsync(() => menu.SelectedMenuItem = which(history));
            // Compared with the page before the tap, so the form that was on screen is not taken
            // for the one History opens.
            var view = (FormView)await app.WaitForAsync(() => NavigationService.Current.CurrentView, page => page is FormView && page != before);
            await app.LayOutAsync(view);
            var model = (FormViewModel)view.BindingContext;
            // Value is read only once controls exist, since Value on an empty render state would
            // give nothing useful; the wait lasts until Name holds the reopened data.
            await app.WaitForAsync(() => RenderState(model).CurrentViewState.Controls.Count > 0 ? Value(model, "Name") : null, value => value != null);
            return model;
        }

        /// <summary>Packets the server sends to the device in a new transaction (as after a change on the server).</summary>
        void SendToTheDevice(params (XPacketType Type, XAction Action, int Id, Google.Protobuf.IMessage Packet)[] packets)
        {
            var server = signedIn.Server.State;
            lock (server)
            {
                // Each packet becomes an entry keyed by the server's own entry name built from its
                // type, action and id, all in one new transaction for the single seeded customer.
                server.NewTransaction(server.Customers.Single().CustomerId, false).Entries.AddRange(packets.Select(packet =>
                    new KeyValuePair<string, Google.Protobuf.IMessage>(Server::CommsServer.Packets.EntryName(packet.Type, packet.Action, packet.Id), packet.Packet)));
            }
        }

        [Fact]
        public async Task Chart_SeriesComeFromTheFormsHistory()
        {
            var (_, model) = await OpenFormAsync();

            // The weight of the server's entry for the record, which came with the record's first download.
            var chart = (ChartController)typeof(ChartControl).GetField("_chartController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Control<ChartControl>(model, "Weights"));
            // The series fill in after the history loads, so the wait lasts until the Y values
            // include 72.5.
            var points = await signedIn.App.WaitForAsync(() => chart.SeriesData.SelectMany(series => series.DataItems.Cast<ChartDataItem>()).Select(item => item.YValue).ToList(), values => values.Contains(72.5));
            Assert.Contains(72.5d, points);

            // The chart drawn from that history keeps the design's fixed Y axis, 0 to 200.
            var axis = (Syncfusion.SfChart.XForms.NumericalAxis)await signedIn.App.RunAsync(() => Control<ChartControl>(model, "Weights").FindByName<Syncfusion.SfChart.XForms.SfChart>("sfChart").SecondaryAxis);
            Assert.Equal<double?>(0, axis.Minimum);
            Assert.Equal<double?>(200, axis.Maximum);
        }

        [Fact]
        public async Task Chart_PlotsEverySeries()
        {
            // The record's stored visits, as the chart's history provider hands them on: weight (control 4) 72.5 and outcome (control 8) 1.
            var visits = (await new FormDataRepository().ListAsync(await new FormRepository().LoadAsync(VisitForm), signedIn.Record.RecordIndexId)).ToList();
            // Builds a series template of the given type, control and label for the visit form;
            // colour and form are the same for every series here.
            Func<XChartType, int, string, XChartSeries> series = (type, control, label) => new XChartSeries { Type = type, Control = control, Label = label, Color = "#2A7AB0", Form = VisitForm.ToString() };
            Func<ChartController, string, List<double>> line = (chart, label) => chart.SeriesData.Single(plotted => plotted.Label == label).DataItems.Cast<ChartDataItem>().Select(item => item.YValue).ToList();
            // Builds a chart controller from the templates and feeds it the stored visits
            // directly, with no form or page involved.
            Func<XChartSeries[], ChartController> drawn = templates =>
            {
                var config = new XChartConfig();
                config.Series.AddRange(templates);
                var chart = new ChartController(config, 300, false);
                chart.ExtractDataSets(visits);
                return chart;
            };

            // Two lines: both are drawn.
            var lines = drawn(new[] { series(XChartType.Line, 4, "Weight"), series(XChartType.Line, 8, "Outcome") });
            Assert.Contains(72.5d, line(lines, "Weight"));
            Assert.Contains(1d, line(lines, "Outcome"));

            // A second upper (or lower) half before any partner: the first becomes a line of its own control, the second pairs with the next half.
            foreach (var (waiting, next) in new[] { (XChartType.RangeUpper, XChartType.RangeLower), (XChartType.RangeLower, XChartType.RangeUpper) })
            {
                var chart = drawn(new[] { series(waiting, 4, "Weight"), series(waiting, 8, "Outcome"), series(next, 8, "Outcome too") });
                Assert.Contains(72.5d, line(chart, "Weight"));
                // Exactly one range series is expected, and its high values include the outcome's
                // 1.
                Assert.Contains((double?)1, chart.SeriesData.OfType<ChartRangeSeries>().Single().DataItems.Cast<ChartRangeDataItem>().Select(item => item.High));
            }
        }

        [Fact]
        public async Task ListView_HasARowPerStoredVisit_BuiltFromItsRowControls()
        {
            var (_, model) = await OpenFormAsync(ChecksForm);

            // The server's entry for the record, which came with the record's first download.
            Assert.Contains("Alex Able", await RowValuesAsync(model, Control<ListViewControl>(model, "Visits"), "RowName"));
        }

        [Fact]
        public async Task ListView_OfATableObject_HasARowPerTableRow_AlsoAfterTheDefinitionIsSentAgain()
        {
            var (_, model) = await OpenFormAsync(ChecksForm);
            // The record's table under the definition the list links to (seed: global.Medicines).
            string[] drugs = { "Aspirin", "Ibuprofen" };
            Assert.Equal(drugs, await RowValuesAsync(model, Control<ListViewControl>(model, "Medicines"), "RowDrug"));

            // A later cycle brings the definition again, as the server replaces it: a delete and an insert.
            XDictionary definition;
            lock (signedIn.Server.State)
            {
                definition = signedIn.Server.State.Dictionaries.Single(dictionary => dictionary.Name == "global.Medicines");
            }

            // Gives the local id of the stored definition with that name, or null while none is
            // stored.
            Func<int?> stored = () => Database.GetConnection().Table<SyroVia.Data.Models.Dictionary>().FirstOrDefaultAsync(dictionary => dictionary.Name == definition.Name).Result?.DictionaryId;
            int? before = stored();
            // Both packets go in one transaction, delete first then insert, as the server does
            // when it replaces a definition.
            SendToTheDevice((XPacketType.PtDictionary, XAction.Delete, definition.DictionaryID, definition), (XPacketType.PtDictionary, XAction.Insert, definition.DictionaryID, definition));
            // A replaced definition is stored under a new local id, so the wait lasts until the id
            // is set and differs from the one before.
            await signedIn.App.WaitForAsync(stored, id => id != null && id != before);
            (_, model) = await OpenFormAsync(ChecksForm);
            Assert.Equal(drugs, await RowValuesAsync(model, Control<ListViewControl>(model, "Medicines"), "RowDrug"));
        }

        [Fact]
        public async Task TableFormula_FindsARowByANumberInItsCells()
        {
            var (_, model) = await OpenFormAsync(ChecksForm);
            // Reads the form's private _expressionManager by reflection to evaluate a formula
            // against the opened form's data.
            var expressions = (SyroVia.FormControls.Expressions.ExpressionManager)typeof(FormViewModel).GetField("_expressionManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(model);

            // The record's table (seed: l.Medicines), whose ids are numbers: the Drug of the row with id 2.
            Assert.Equal("Ibuprofen", await signedIn.App.RunAsync(() => expressions.Evaluate<object>("GetFilteredColumn('l.Medicines', 'id', 2, 'Drug')")));
        }

        /// <summary>What a list view's rows show in their control of that name: each row made from the list's template, bound to its item.</summary>
        [Fact]
        public async Task ListView_FiltersThatReadEachOther_FilterEachListOnce()
        {
            // Both lists are filled before filters are registered, so the filter run starts from
            // lists that already hold rows.
            var (_, model) = await OpenFormAsync(ChecksForm);
            var visits = Control<ListViewControl>(model, "Visits");
            var medicines = Control<ListViewControl>(model, "Medicines");
            await RowValuesAsync(model, visits, "RowName");
            await RowValuesAsync(model, medicines, "RowDrug");
            // Reflection reaches the form's private filter controller and its list of
            // value-changed handlers.
            var filters = (FilteredListViewController)typeof(FormViewModel).GetField("_filteredListViewController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(model);
            var handlers = (IList<IControlValueChangedHandler>)typeof(FormViewModel).GetField("_valueChangedHandlers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(model);
            var heard = new Heard();
            // Inserted first, so Heard records each value change before the form's own handlers
            // react to it.
            handlers.Insert(0, heard);
            try
            {
                // Each list's filter reads the other list, as a form's Filter would (the factory registers it so).
                await signedIn.App.RunAsync(() =>
                {
                    // Each filter names the other list and is always true, so filtering one list
                    // changes a value the other filter reads.
                    filters.Register("[Medicines] = [Medicines] or true", visits.ControlState, visits);
                    filters.Register("[Visits] = [Visits] or true", medicines.ControlState, medicines);
                    filters.ApplyFilter(visits);
                });
            }
            finally
            {
                // Removed in a finally block, so the form's handler list is left as it was even
                // when Heard stops a run that never ends.
                handlers.Remove(heard);
            }

            // Exactly one change per list, in this order, shows each list was filtered once and
            // the chain stopped.
            Assert.Equal(new[] { "Visits", "Medicines" }, heard.Names);
        }

        /// <summary>Hears the value changes that the form's controllers pass on; stops a chain that never ends.</summary>
        sealed class Heard : IControlValueChangedHandler
        {
            /// <summary>
            /// Names of the controls whose value changes were heard, in arrival order.
            /// </summary>
            public List<string> Names { get; } = new();
            public void Initialise(FormRenderState formRenderState, IEnumerable<IControlValueChangedHandler> handlers) { }
            public void OnControlValueChanged(ControlIdentifier controlIdentifier, string[] initiators = null)
            {
                Names.Add(controlIdentifier.ControlName);
                // Twenty changes are taken as a chain that never ends; the message shows the first
                // six names to make the loop visible.
                Assert.True(Names.Count < 20, "the filters never stop: " + string.Join(",", Names.Take(6)));
            }
            public void OnLoaded() { }
        }

        async Task<List<string>> RowValuesAsync(FormViewModel model, ListViewControl list, string name)
        {
            // Waits until the list has at least one row item.
            var items = await signedIn.App.WaitForAsync(() => list.ItemsList, rows => rows?.Count > 0);
            return await signedIn.App.RunAsync(() => items.Select(item =>
            {
                // Each row is made from the list's template and bound to its item, which gives the
                // row's controls their state under the scope of list id and item id.
                var row = (View)list.FindByName<SfListView>("listView").ItemTemplate.CreateContent();
                row.BindingContext = item;
                return RenderState(model).GetControlState(name, new ControlScope(list.ControlState.ControlId, item.Id)).Value?.ToString();
            }).ToList());
        }

        [Fact]
        public async Task LinkButtons_OpenTheLinkedForm_StartANewRecord_AndSignOut()
        {
            var (view, model) = await OpenFormAsync(ChecksForm);
            var app = signedIn.App;

            await app.RunAsync(() => Control<LinkButtonControl>(model, "ToVisit").Command.Execute(null));
            var visit = await app.WaitForAsync(() => NavigationService.Current.CurrentView, page => page is FormView && page != view);
            // Polls the new page's render state until its form id is the visit form's.
            Assert.Equal(VisitForm, await app.WaitForAsync(() => RenderState((FormViewModel)visit.BindingContext).FormId, id => id == VisitForm));

            // The new-record button starts a record of the type its link names, as the current one; signing in again below chooses the seed's record.
            (view, model) = await OpenFormAsync(ChecksForm);
            await app.RunAsync(() => Control<LinkButtonControl>(model, "NewRecord").Command.Execute(null));
            // Waits until the current record differs from the seed's and is also the one
            // AppSettings keeps as current.
            var current = await app.WaitForAsync(() => SessionStateManager.Current.CurrentRecord, record => record.RecordIndexId != signedIn.Record.RecordIndexId && AppSettings.RecordIndexId == record.RecordIndexId);
            var added = await new RecordIndexRepository().LoadAsync(current.RecordIndexId);
            Assert.NotEqual(signedIn.Record.RecordIndexId, added.RecordIndexId);
            Assert.Equal(AppSettings.RecordIndexId, added.RecordIndexId);
            Assert.Equal(1, added.RecordTypeId);
            // A record made on the device carries a temporary id.
            Assert.NotNull(added.TempRecordIndexId);

            (view, model) = await OpenFormAsync(ChecksForm);
            await app.RunAsync(() => Control<LinkButtonControl>(model, "SignOut").Command.Execute(null));
            Assert.Equal(SessionState.WaitingForPin, await app.WaitForAsync(() => SessionStateManager.Current.SessionState, state => state == SessionState.WaitingForPin));
            // Signing out leaves the shared app waiting for the PIN, so it signs in again and
            // chooses the seed's record for the tests that follow.
            signedIn.SignInAgain();
        }

        [Fact]
        public async Task Media_APickedImage_HasAThumbnail_OpensInTheMediaView_AndItsLibraryAlbumListsIt()
        {
            var app = signedIn.App;
            // The server puts a stored image into a global album; the library control (upload mode Any) lists it.
            const string stored = "0827175CC7EEF1BF6BF5B776F60A92DA585F3B98.svg";
            // The media file and its album share id 901 and the same stored file id.
            SendToTheDevice(
                (XPacketType.PtMediaLibrary, XAction.Insert, 901, new XMediaFile { MediaLibraryID = 901, FileID = stored, OriginalName = "logo.svg", FileType = XMediaType.ImageMedia, SavedDate = DateTime.UtcNow.Ticks }),
                (XPacketType.PtMediaAlbum, XAction.Insert, 901, new XAlbum { MediaAlbumID = 901, FileID = stored }));

            // Waits until the album is in the local database before opening the form, so the
            // library control lists it when it loads.
            await app.WaitForAsync(() => Database.GetConnection().Table<MediaAlbum>().CountAsync(row => row.ServerId == 901).Result, count => count > 0);
            var (_, model) = await OpenFormAsync();
            var library = Control<MediaLibraryControl>(model, "DevicePhotos");
            Assert.Contains(stored, await app.WaitForAsync(() => library.MediaItems.Select(item => item.FileId).ToList(), listed => listed.Contains(stored)));

            string picked = Path.Combine(app.DataDirectory, "picked.png");
            // The picked file is written to the app's data directory; the media plugin returns
            // PickedFilePath in place of a real pick.
            File.WriteAllBytes(picked, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
            CrossMedia.PickedFilePath = picked;
            // Every action sheet is answered with the photo library choice, so the add tile's
            // prompt picks from the library.
            FormsAppCompatActivity.AnswerActionSheet = sheet => AppResources.PhotoLibrary;
            try
            {
                // The add tile of the media control, then the photo library in its choice.
                var photos = Control<MediaControl>(model, "Photos");
                await LayOutAsync(photos);
                // The add tile's tap carries CommandParameter -1; the layout pass above gives the
                // media control's views their size first.
                await TapAsync(photos, tap => Equals(tap.CommandParameter, -1));
                // The control starts with an empty placeholder item, so the wait lasts until a
                // real item appears.
                var image = await app.WaitForAsync(() => photos.ControlState.MediaItems.FirstOrDefault(item => item != MediaItem.EmptyMediaItem), item => item != null);
                var thumbnail = (StreamImageSource)await app.WaitForAsync(() => image.ThumbnailSource?.Value, source => source != null);
                using (var shown = await thumbnail.Stream(System.Threading.CancellationToken.None))
                {
                    // Reading at least one byte shows the thumbnail stream is not empty.
                    Assert.True(shown.ReadByte() >= 0);
                }

                // The library control's add button: the item joins its album.
                await app.RunAsync(() => library.AddTapCommand.Execute(null));
                var added = await app.WaitForAsync(() => library.MediaItems.FirstOrDefault(item => item.Filename == "picked.png"), item => item != null);
                // The added item must belong to the very album object the library control's
                // controller holds.
                Assert.Same(((MediaFileItemsController)library.ItemsController).MediaAlbum, added.Album);

                // The thumbnail's tap opens the media view.
                await TapAsync(photos, tap => Equals(tap.CommandParameter, 0));
                var media = (MediaViewModel)(await signedIn.App.WaitForViewAsync<MediaView>()).BindingContext;
                // Done closes the media view so later tests start from the form.
                await app.RunAsync(() => media.DoneCommand.Execute(null));
            }
            finally
            {
                CrossMedia.PickedFilePath = null;
                FormsAppCompatActivity.AnswerActionSheet = null;
            }
        }

        [Fact]
        public async Task Groups_ListTheRecordsGroups_AndATapPicksThemInTheItemSelectionView()
        {
            var (_, model) = await OpenFormAsync(ChecksForm);
            var app = signedIn.App;
            var groups = Control<GroupControl>(model, "Groups");
            var items = await app.WaitForAsync(() => groups.ControlState.Items, list => list?.Count > 0);
            // Exactly one item is selected, and the control's text shows it.
            Assert.Equal("Ward A", Assert.Single(items, item => item.IsSelected).Display);
            Assert.Equal("Ward A", groups.Text);

            // The tap opens the item selection view; the user unticks the record's group and is done.
            await TapAsync(groups, tap => true);
            var selection = (ItemSelectionViewModel)(await signedIn.App.WaitForViewAsync<ItemSelectionView>()).BindingContext;
            await app.RunAsync(() =>
            {
                // The view must show exactly one item, the record's group, which is unticked
                // before Done is pressed.
                Assert.Single(selection.DisplayedItems).IsSelected = false;
                selection.DoneCommand.Execute(null);
            });

            Assert.Equal(AppResources.PleaseSelect, await app.WaitForAsync(() => groups.Text, text => text != "Ward A"));
            Assert.DoesNotContain(groups.ControlState.Items, item => item.IsSelected);
            // Unticking the group marks the control's state as changed.
            Assert.True(groups.ControlState.IsDirty);
        }

        /// <summary>
        /// Opens the Checks form, fills the COMPASS inputs (age, the scores P2 to P12, procedure, number of procedures,
        /// malignancy) and taps the COMPASS button.
        /// </summary>
        async Task<(FormViewModel Model, CompassControl Compass)> RunCompassAsync(string procedure)
        {
            var (_, model) = await OpenFormAsync(ChecksForm);
            var compass = Control<CompassControl>(model, "Risk");
            // Keys are the suffixes of the input control names; only the procedure value changes
            // between callers.
            var values = new Dictionary<string, string>
            {
                ["108000000590"] = "70", ["108000000564"] = "2", ["108000000569"] = "1", ["108000000576"] = "1", ["108000000539"] = "1",
                ["108000000565"] = "1", ["108000000577"] = "1", ["108000000578"] = "1", ["108000000579"] = "2", ["108000000580"] = "1",
                ["108000000575"] = "1", ["108000000581"] = procedure, ["103950000025"] = "1", ["108000000584"] = "1",
            };
            await signedIn.App.RunAsync(() =>
            {
                foreach (var value in values)
                {
                    // Each input control's name is the COMPASS input prefix followed by its key.
                    Control<TextControl>(model, CompassInputs.cßInputs + value.Key).Text = value.Value;
                }
            });
            await signedIn.App.RunAsync(() => compass.FindByName<Button>("CompassButton").Command.Execute(null));
            return (model, compass);
        }

        [Fact]
        public async Task Compass_CompleteInputs_WriteTheRisks_AndAddTheReport()
        {
            var (model, compass) = await RunCompassAsync("22");
            var app = signedIn.App;

            // The report is added to the control's media items, so the wait lasts until the first
            // item exists.
            var report = await app.WaitForAsync(() => compass.ControlState.MediaItems.FirstOrDefault(), item => item != null);
            Assert.True(report.IsPdf);
            Assert.True(new PdfLoadedDocument(report.SourceStream).Pages.Count > 0);
            // The risk outputs must read as a percentage: digits, an optional decimal part, then a
            // percent sign, as in 12% or 12.5%.
            Assert.Matches(@"^\d+(\.\d+)?%$", Value(model, "108000000657")?.ToString());
            Assert.Matches(@"^\d+(\.\d+)?%$", Value(model, "108000000524")?.ToString());
            // No validation error is written when every input is in range.
            Assert.Null(Value(model, "108000000534"));
            // The report opens in the media view.
            var media = await signedIn.App.WaitForViewAsync<MediaView>();
            await app.RunAsync(() => ((MediaViewModel)media.BindingContext).DoneCommand.Execute(null));
        }

        [Fact]
        public async Task Compass_AProcedureOutOfRange_ShowsTheValidationError()
        {
            var (model, compass) = await RunCompassAsync("999");

            // The out-of-range procedure leaves the procedure's error text in the error field and
            // writes no risk and no report.
            Assert.Equal(CompassInputs.cscInputProcedure, await signedIn.App.WaitForAsync(() => Value(model, "108000000534"), error => error != null));
            Assert.Null(Value(model, "108000000657"));
            Assert.Empty(compass.ControlState.MediaItems);
        }

        [Fact]
        public async Task Compass_TheReportOfOneModelWithALogo_IsCreatedTwice()
        {
            // The inputs of RunCompassAsync, and a logo (one pixel) stored in the app's files.
            string logo = await new FileRepository().StoreFileAsync(new MemoryStream(Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==")), ".png", "logo.png", Database.Key, false);
            var values = new Dictionary<string, string>
            {
                ["108000000590"] = "70", ["108000000564"] = "2", ["108000000569"] = "1", ["108000000576"] = "1", ["108000000539"] = "1",
                ["108000000565"] = "1", ["108000000577"] = "1", ["108000000578"] = "1", ["108000000579"] = "2", ["108000000580"] = "1",
                ["108000000575"] = "1", ["108000000581"] = "22", ["103950000025"] = "1", ["108000000584"] = "1", [CompassInputs.cscLogoPath] = logo,
            };
            // Builds the model and the algorithm directly from the values, without a form, so the
            // logo path goes straight into the model.
            var model = new CompassModelBuilder().ValidateDataAndCreateModel(values);
            var engine = new CompassAlgorithm(model);
            Assert.NotNull(model.Logo);

            // Two runs from the same model and engine check the report can be created again, logo
            // included.
            for (int run = 0; run < 2; run++)
            {
                var report = new SyroVia.Compass.CompassPdfGenerator(model, engine.GeneralComplicationsCodes, engine.SpecificComplicationsCodes, engine.LateComplicationsCodes,
                                                                     engine.ComplicationRisk, engine.FatalityRisk, engine.LOSEstimate).CreatePdf();
                // The generator's stream is rewound before loading, since loading reads from the
                // current position.
                report.Seek(0, SeekOrigin.Begin);
                Assert.True(new PdfLoadedDocument(report).Pages.Count > 0);
            }
        }

        [Fact]
        public async Task Kardia_APdfAddedToTheMediaControl_FillsTheClaimTargets()
        {
            var (_, model) = await OpenFormAsync(ChecksForm);
            var app = signedIn.App;
            string letter = Path.Combine(app.DataDirectory, "kardia.pdf");
            var document = new PdfDocument();
            var page = document.Pages.Add();
            var font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);
            string[] lines = { "Kardia booking", "Date: 14/12/2026", "Booking number: KB-20417", "Telephone: 01632 960123", "Printed: 14/12/2026" };
            for (int line = 0; line < lines.Length; line++)
            {
                // One line of text every 20 points down the page, from the top-left corner.
                page.Graphics.DrawString(lines[line], font, PdfBrushes.Black, new Syncfusion.Drawing.PointF(0, line * 20));
            }

            // The letter is saved to the app's data directory so the media plugin can hand its
            // path back as a pick.
            using (var file = File.Create(letter))
            {
                document.Save(file);
            }

            CrossMedia.PickedFilePath = letter;
            try
            {
                var letterControl = Control<MediaControl>(model, "Letter");
                await LayOutAsync(letterControl);
                await TapAsync(letterControl, tap => Equals(tap.CommandParameter, -1));
                // Waits for the booking date, then checks booking and telephone, which are filled
                // from the same file; values are trimmed because the text read can carry spaces.
                Assert.StartsWith("14/12/2026", (await app.WaitForAsync(() => Value(model, "BookedOn")?.ToString(), value => !string.IsNullOrEmpty(value))).Trim());
                Assert.StartsWith("KB-20417", Value(model, "Booking")?.ToString().Trim());
                Assert.StartsWith("01632 960123", Value(model, "Telephone")?.ToString().Trim());
            }
            finally
            {
                CrossMedia.PickedFilePath = null;
            }
        }

        [Fact]
        public async Task Kardia_ALetterEndingInItsDate_StillFillsTheOtherClaimTargets()
        {
            var (_, model) = await OpenFormAsync(ChecksForm);
            var app = signedIn.App;
            // The date line comes last here, the case where no line follows the date.
            string letter = Path.Combine(app.DataDirectory, "kardia-date-last.pdf");
            var document = new PdfDocument();
            var page = document.Pages.Add();
            var font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);
            string[] lines = { "Kardia booking", "Booking number: KB-30518", "Telephone: 01632 960456", "Date: 15/12/2026" };
            for (int line = 0; line < lines.Length; line++)
            {
                page.Graphics.DrawString(lines[line], font, PdfBrushes.Black, new Syncfusion.Drawing.PointF(0, line * 20));
            }

            using (var file = File.Create(letter))
            {
                document.Save(file);
            }

            CrossMedia.PickedFilePath = letter;
            try
            {
                var letterControl = Control<MediaControl>(model, "Letter");
                await LayOutAsync(letterControl);
                await TapAsync(letterControl, tap => Equals(tap.CommandParameter, -1));
                // Waits for the booking number to arrive; the date is not checked in this case.
                Assert.StartsWith("KB-30518", (await app.WaitForAsync(() => Value(model, "Booking")?.ToString(), value => value?.Contains("KB-30518") == true)).Trim());
                Assert.StartsWith("01632 960456", Value(model, "Telephone")?.ToString().Trim());
            }
            finally
            {
                CrossMedia.PickedFilePath = null;
            }
        }

        [Fact]
        public async Task Pdf_AFileThatCannotBeRead_ShowsTheAlertInThePdfView()
        {
            var (_, model) = await OpenFormAsync(ChecksForm);
            var app = signedIn.App;
            var alerts = new System.Collections.Concurrent.ConcurrentQueue<string>();
            // Every alert's message is queued and the alert is answered, so the test can check
            // which alert was shown.
            FormsAppCompatActivity.AnswerAlert = alert =>
            {
                alerts.Enqueue(alert.Message);
                return true;
            };
            try
            {
                // The form's file button links the design's brochure.pdf, which holds no PDF.
                await app.RunAsync(() => Control<LinkButtonControl>(model, "Brochure").Command.Execute(null));
                var pdf = (PdfViewModel)(await app.WaitForViewAsync<PdfView>()).BindingContext;
                // The alert's message is expected to be the resource key PdfReadFileExternal.
                Assert.Equal("PdfReadFileExternal", await app.WaitForAsync(() => alerts.FirstOrDefault(), alert => alert != null));
                // The view holds no document when the file could not be read.
                Assert.Null(pdf.PdfStream);
                await app.RunAsync(() => pdf.DoneCommand.Execute(null));
            }
            finally
            {
                // Restores an answer that accepts every alert rather than leaving the capture in
                // place for later tests.
                FormsAppCompatActivity.AnswerAlert = alert => true;
            }
        }

        [Fact]
        public async Task Scan_ACodeTheScannerSees_LandsInItsControl()
        {
            var (_, model) = await OpenFormAsync(ChecksForm);
            var app = signedIn.App;

            await TapAsync(Control<BarcodeScanContainer>(model, "Code"), tap => true);
            var dialog = await signedIn.App.WaitForViewAsync<BarcodeScanView>();
            // The scanner view is taken from the dialog by name so frames can be fed to it
            // directly.
            var scanner = dialog.FindByName<ZXingScannerView>("scannerView");

            // A picked image with no code in it (one pixel) leaves the scanner open for the code it sees next.
            string blank = Path.Combine(app.DataDirectory, "blank.png");
            File.WriteAllBytes(blank, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
            CrossMedia.PickedFilePath = blank;
            try
            {
                // RunAsync gives back the command's task, so the second await waits for the pick
                // to finish.
                await await app.RunAsync(() => ((Xamarin.CommunityToolkit.ObjectModel.AsyncCommand)((BarcodeScanViewModel)dialog.BindingContext).PickImageCommand).ExecuteAsync());
            }
            finally
            {
                CrossMedia.PickedFilePath = null;
            }

            // The dialog is still current after the blank pick, so it did not close.
            Assert.Same(dialog, await app.RunAsync(() => NavigationService.Current.CurrentView));
            var code = new BarcodeWriterPixelData { Format = BarcodeFormat.QR_CODE, Options = { Width = 120, Height = 120 } }.Write("SV-4711");
            // The QR code's pixels are fed as one frame in BGRA32 order, as the scanner would get
            // from the camera.
            await app.RunAsync(() => scanner.AnalyzeFrame(new RGBLuminanceSource(code.Pixels, code.Width, code.Height, RGBLuminanceSource.BitmapFormat.BGRA32)));

            // The scanned text becomes the value of the control named Code.
            Assert.Equal("SV-4711", await app.WaitForAsync(() => Value(model, "Code"), value => "SV-4711".Equals(value)));
        }

        [Fact]
        public async Task Scan_ACodeItsValidatorRejects_LeavesTheScannerOpenForTheNextCode()
        {
            var app = signedIn.App;
            // The page before the dialog lets the wait below pick the new dialog and not an
            // earlier one.
            var before = await app.RunAsync(() => NavigationService.Current.CurrentView);
            // The scanner opened by a caller that takes only NHS numbers.
            var shown = await app.RunAsync(() => NavigationService.Current.ShowAsync<BarcodeScanView, BarcodeScanResult>(
                new Dictionary<string, object> { { DialogParameterNames.Validator, new SyroVia.Validation.NhsNumberValidator() } }));
            var dialog = (BarcodeScanView)await app.WaitForAsync(() => NavigationService.Current.CurrentView, page => page is BarcodeScanView && page != before);
            var scanner = dialog.FindByName<ZXingScannerView>("scannerView");

            foreach (var text in new[] { "SV-4711", "9434765919" })
            {
                var code = new BarcodeWriterPixelData { Format = BarcodeFormat.QR_CODE, Options = { Width = 120, Height = 120 } }.Write(text);
                // Both frames must decode to a result; only the second passes the validator.
                Assert.NotNull(await app.RunAsync(() => scanner.AnalyzeFrame(new RGBLuminanceSource(code.Pixels, code.Width, code.Height, RGBLuminanceSource.BitmapFormat.BGRA32))));
            }

            // The first code is rejected and leaves the dialog open, so the result the caller gets
            // is the second code; the wait times out after 60 seconds.
            Assert.Equal("9434765919", (await shown.WaitAsync(TimeSpan.FromSeconds(60))).Code);
        }

        [Fact]
        public async Task Open_AControlThatAnExpressionPlaces_StandsOnItsPanel()
        {
            // The expression on Name gives it a fixed placement; 901 is this copy's version id.
            var (view, model) = await OpenAChangedVisitFormAsync(901, design => design.Views[0].Controls.Single(control => control.Name == "Name").XExpression = "10");

            // The control must be among the page's logical descendants, so it was placed on a
            // panel.
            Assert.Contains((Element)Control<IFormControl>(model, "Name"), await signedIn.App.RunAsync(() => Descendants(view).ToList()));
        }

        /// <summary>A copy of the visit form under a new id and version row, changed as given, that the server sends and the menu opens.</summary>
        async Task<(FormView View, FormViewModel Model)> OpenAChangedVisitFormAsync(int versionId, Action<XFormVersion> change)
        {
            var server = signedIn.Server.State;
            var id = Guid.NewGuid();
            XForm form;
            XFormVersion version;
            lock (server)
            {
                // Clones are taken under the lock, so the server's own form and version stay as
                // they were.
                form = server.Forms.Single(entry => entry.FormID == VisitForm.ToString()).Clone();
                version = server.FormVersions.Single(entry => entry.FormID == VisitForm.ToString()).Clone();
            }

            // The copy's form and version share one new id, so the device treats it as another
            // form and not an update of the visit form.
            form.FormID = version.FormID = id.ToString();
            version.FormVersionID = versionId;
            change(version);
            lock (server)
            {
                // Version and form go in one transaction for the single seeded customer, keyed
                // like any other server entry.
                server.NewTransaction(server.Customers.Single().CustomerId, false).Entries.AddRange(new[]
                {
                    new KeyValuePair<string, Google.Protobuf.IMessage>(Server::CommsServer.Packets.EntryName(XPacketType.PtFormVersion, XAction.Insert, versionId), version),
                    new KeyValuePair<string, Google.Protobuf.IMessage>(Server::CommsServer.Packets.EntryName(XPacketType.PtForm, XAction.Insert, form.FormID), form),
                });
            }

            // Polls the local database until the form under the new id is stored, before the
            // menu's way of opening it is used.
            await signedIn.App.WaitForAsync(() => new FormRepository().LoadAsync(id).Result, stored => stored != null);
            return await OpenFormAsync(id);
        }

        [Fact]
        public async Task Metadata_OfAPhotoInTheMediaView_GetsARowForEachItem()
        {
            var app = signedIn.App;
            // The library control's photos carry a date, a number, a note, a choice and a yes/no, as the design's schema asks.
            var (_, model) = await OpenAChangedVisitFormAsync(902, design => design.Views[0].Controls.Single(control => control.Name == "DevicePhotos").Media.MetaSchemaItems.Add(new[]
            {
                new XMetaSchemaItem { ID = "Taken", DisplayName = "Taken", DataType = XMetaSchemaItemDataType.MsDateTime },
                new XMetaSchemaItem { ID = "Count", DisplayName = "Count", DataType = XMetaSchemaItemDataType.MsInteger },
                new XMetaSchemaItem { ID = "Note", DisplayName = "Note", DataType = XMetaSchemaItemDataType.MsString },
                new XMetaSchemaItem { ID = "Side", DisplayName = "Side", DataType = XMetaSchemaItemDataType.MsSelection, Options = { new XMetaSchemaItemOption { DisplayName = "Left", Value = "L" } } },
                new XMetaSchemaItem { ID = "Cover", DisplayName = "Cover", DataType = XMetaSchemaItemDataType.MsBoolean },
            }));
            // The design change above gives this control's photos five metadata items.
            var library = Control<MediaLibraryControl>(model, "DevicePhotos");

            string picked = Path.Combine(app.DataDirectory, "tagged.png");
            File.WriteAllBytes(picked, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
            CrossMedia.PickedFilePath = picked;
            FormsAppCompatActivity.AnswerActionSheet = sheet => AppResources.PhotoLibrary;
            try
            {
                // The library control's add button runs the pick that the settings above answer.
                await app.RunAsync(() => library.AddTapCommand.Execute(null));
                var added = await app.WaitForAsync(() => library.MediaItems.FirstOrDefault(item => item.Filename == "tagged.png"), item => item != null);

                // The photo's tap opens the media view with its metadata; the list makes a row for each item as the platform does.
                await app.RunAsync(() => library.ThumbnailTapCommand.Execute(added));
                var media = await signedIn.App.WaitForViewAsync<MediaView>();
                var list = media.FindByName<MetadataView>("_metadataView").FindByName<CollectionView>("collectionView");
                // Five items are expected, one per schema item added to the design.
                var items = await app.WaitForAsync(() => list.ItemsSource?.Cast<MetadataItem>().ToList(), listed => listed?.Count == 5);
                // The template selector picks a template for each item's type, and each template
                // must build a view.
                var rows = await app.RunAsync(() => items.Select(item => new { Row = ((DataTemplateSelector)list.ItemTemplate).SelectTemplate(item, list).CreateContent() as View, Item = item }).ToList());
                Assert.All(rows, row => Assert.NotNull(row.Row));
                // Binding each row to its item runs the row's bindings, as the platform would when
                // it shows the row.
                await app.RunAsync(() => rows.ForEach(row => row.Row.BindingContext = row.Item));
                await app.RunAsync(() => ((MediaViewModel)media.BindingContext).DoneCommand.Execute(null));
            }
            finally
            {
                CrossMedia.PickedFilePath = null;
                FormsAppCompatActivity.AnswerActionSheet = null;
            }
        }

        /// <summary>A new control's value: formulas read radio buttons as booleans, like check boxes.</summary>
        [Theory]
        [InlineData(XControlType.RadioButton, false)]
        [InlineData(XControlType.CheckBox, false)]
        [InlineData(XControlType.Rating, 0)]
        [InlineData(XControlType.DropDown, null)]
        public void DefaultValue_OfANewControl_FollowsItsType(XControlType type, object expected)
        {
            // The default value depends only on the type here: false for radio buttons and check
            // boxes, 0 for ratings, null for drop-downs.
            Assert.Equal(expected, FormControlValueConverter.GetDefaultValue(new XControl { ControlType = type }, false));
        }
    }
}

