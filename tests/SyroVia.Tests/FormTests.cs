using System;
using System.Collections.Generic;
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
using Syncfusion.XForms.ComboBox;
using SyroVia.Views;
using SyroVia.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace SyroVia.Tests
{
    /// <summary>The started app, signed in against the comms server replacement with the seed's code and PIN.</summary>
    public sealed class SignedInApp : IDisposable
    {

        public SignedInApp()
        {
            Server = new CommsServerFixture();
            try
            {
                App = new StartedApp();
                lastPinView = App.RunAsync(() => NavigationService.Current.CurrentView).Result;
                // Activate on the welcome screen: the activation code, then the PIN, on the PIN pad.
                App.RunAsync(() => ((WelcomeViewModel)App.FirstView.BindingContext).ActivateCommand.Execute(null)).Wait();
                Type("Activation", CommsServerFixture.ActivationCode, SessionState.WaitingForPin);
                Type("PIN", CommsServerFixture.Pin, SessionState.Running);
                // The seed's first record, once its full copy has arrived, chosen as the menu does.
                Record = App.WaitForAsync(() => new RecordIndexRepository().LoadByServerIdAsync(1001).Result, record => record?.LoadedState == RecordLoadedState.Full).Result;
                App.RunAsync(() => SessionStateManager.Current.ChangeCurrentRecordAsync(Record, true)).Result.Wait();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>Types on the PIN pad that opens next; an earlier one may still be on screen.</summary>
        void Type(string what, string digits, SessionState then)
        {
            var pin = App.WaitForAsync(() => NavigationService.Current.CurrentView, view => view is PinView && view != lastPinView).Result;
            lastPinView = pin;
            Assert.IsType<PinView>(pin);
            var model = (PinViewModel)pin.BindingContext;
            foreach (var digit in digits)
            {
                App.RunAsync(() => model.KeyPressCommand.Execute(digit.ToString())).Wait();
            }

            var reached = App.WaitForAsync(() => SessionStateManager.Current.SessionState, state => state == then).Result;
            Assert.True(reached == then, what + ": " + reached + " " + model.ErrorMessage);
        }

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

        public static readonly Guid VisitForm = Guid.Parse("673dc653-3eca-49cd-9d80-f7487006ae22");

        /// <summary>Opens the seed form as the menu does, and lays its page out on the stand-in screen.</summary>
        async Task<(FormView View, FormViewModel Model)> OpenFormAsync()
        {
            var app = signedIn.App;
            var before = await app.RunAsync(() => NavigationService.Current.CurrentView);
            await (await app.RunAsync(() => NavigationService.Current.NavigateToAsync(typeof(FormView), new Dictionary<string, object> { { FormViewModel.ArgumentNames.FormId, VisitForm } })));
            var view = (FormView)await app.WaitForAsync(() => NavigationService.Current.CurrentView, page => page is FormView && page != before);
            await app.RunAsync(() => view.Layout(new Rectangle(0, 0, AppSettings.ScreenWidth, AppSettings.ScreenHeight)));
            var model = (FormViewModel)view.BindingContext;
            await app.WaitForAsync(() => RenderState(model).CurrentViewState.Controls.Count, count => count > 0);
            return (view, model);
        }

        static FormRenderState RenderState(FormViewModel model) =>
            (FormRenderState)typeof(FormViewModel).GetField("_renderState", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(model);

        static T Control<T>(FormViewModel model, string name) =>
            RenderState(model).CurrentViewState.Controls.Values.OfType<T>().Single(control => ((IFormControl)control).ControlState.ControlName == name);

        static object Value(FormViewModel model, string name) => RenderState(model).GetControlState(name, ControlScope.Root).Value;

        [Fact]
        public async Task Open_BuildsAControlPerType_ShowingItsStoredValue()
        {
            var (view, model) = await OpenFormAsync();

            XFormVersion design;
            lock (signedIn.Server.State)
            {
                design = signedIn.Server.State.FormVersions.Single(version => version.FormID == VisitForm.ToString());
            }

            var designed = design.Views[0].Controls.Where(control => control.ParentID != 0).Select(control => int.Parse(control.ControlID));
            var built = RenderState(model).CurrentViewState.Controls;
            Assert.Equal(designed.OrderBy(id => id), built.Keys.Where(id => built[id] != null).OrderBy(id => id));
            Assert.Equal(design.Views[0].Controls.Select(control => control.ControlType).Distinct().Count(), built.Values.Select(control => control.GetType()).Distinct().Count() + 1);
            Assert.Same(view, NavigationService.Current.CurrentView);
            // The image control shows the seed's stored image; the drop-down lists its design items.
            Assert.Equal("0827175CC7EEF1BF6BF5B776F60A92DA585F3B98.svg", Value(model, "Logo"));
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
            Assert.Equal("3", ((Item)Value(model, "Outcome")).Value);
            Assert.Equal(true, Value(model, "Consent"));
            Assert.Equal(true, Value(model, "No"));
            Assert.Equal(2, Value(model, "Feeling"));
            // [Weight] * 2, and Notes shown once [Consent] holds.
            Assert.Equal(160d, Convert.ToDouble(await app.WaitForAsync(() => Value(model, "WeightX2"), value => value != null && value.ToString() != "")));
            Assert.True(await app.WaitForAsync(() => RenderState(model).GetControlState("Notes", ControlScope.Root).IsVisible, visible => visible));
            await app.RunAsync(() => Control<CheckBoxControl>(model, "Consent").IsChecked = false);
            Assert.False(await app.WaitForAsync(() => RenderState(model).GetControlState("Notes", ControlScope.Root).IsVisible, visible => !visible));
        }

        [Fact]
        public async Task Save_StoresWritesAndUploadsTheData_AndHistoryReopensIt()
        {
            var (_, model) = await OpenFormAsync();
            var app = signedIn.App;
            var server = signedIn.Server.State;
            string name = "Saved " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int onServer;
            lock (server)
            {
                onServer = server.FormData.Count;
            }

            // Next saves always, then opens the form again.
            await app.RunAsync(() => Control<TextControl>(model, "Name").Text = name);
            await app.RunAsync(() => Control<LinkButtonControl>(model, "Next").Command.Execute(null));

            var saved = await app.WaitForAsync(
                () => Database.GetConnection().Table<FormData>().ToListAsync().Result.FirstOrDefault(data => data.RecordIndexId == signedIn.Record.RecordIndexId && data.DataProto.ToString().Contains(name)),
                data => data != null);
            Assert.NotNull(saved);
            var uploaded = await app.WaitForAsync(() => { lock (server) { return server.FormData.Skip(onServer).FirstOrDefault(data => data.ToString().Contains(name)); } }, data => data != null);
            Assert.NotNull(uploaded);
            Assert.Equal(1001, uploaded.RecordID);

            // The history entry opens the saved data in the form.
            await (await app.RunAsync(() => NavigationService.Current.NavigateToAsync(typeof(FormView), new Dictionary<string, object> { { FormViewModel.ArgumentNames.FormId, VisitForm }, { FormViewModel.ArgumentNames.FormDataId, saved.FormDataId } })));
            var history = (FormView)await app.WaitForAsync(() => NavigationService.Current.CurrentView, page => page is FormView && page.BindingContext != model);
            await app.RunAsync(() => history.Layout(new Rectangle(0, 0, AppSettings.ScreenWidth, AppSettings.ScreenHeight)));
            var reopened = (FormViewModel)history.BindingContext;
            Assert.Equal(name, await app.WaitForAsync(() => RenderState(reopened).CurrentViewState.Controls.Count > 0 ? Value(reopened, "Name") : null, value => value != null));
        }

        [Fact]
        public async Task Chart_SeriesComeFromTheFormsHistory()
        {
            var (view, model) = await OpenFormAsync();
            var app = signedIn.App;

            // A weight saved with Next, which opens the form again.
            await app.RunAsync(() => Control<NumericTextControl>(model, "Weight").Text = "91");
            await app.RunAsync(() => Control<LinkButtonControl>(model, "Next").Command.Execute(null));
            var next = (FormView)await app.WaitForAsync(() => NavigationService.Current.CurrentView, page => page is FormView && page != view);
            await app.RunAsync(() => next.Layout(new Rectangle(0, 0, AppSettings.ScreenWidth, AppSettings.ScreenHeight)));
            var reopened = (FormViewModel)next.BindingContext;
            await app.WaitForAsync(() => RenderState(reopened).CurrentViewState.Controls.Count, count => count > 0);

            var chart = (ChartController)typeof(ChartControl).GetField("_chartController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Control<ChartControl>(reopened, "Weights"));
            var points = await app.WaitForAsync(() => chart.SeriesData.SelectMany(series => series.DataItems.Cast<ChartDataItem>()).Select(item => item.YValue).ToList(), values => values.Contains(91));
            Assert.Contains(91d, points);
        }

        /// <summary>A new control's value: formulas read radio buttons as booleans, like check boxes.</summary>
        [Theory]
        [InlineData(XControlType.RadioButton, false)]
        [InlineData(XControlType.CheckBox, false)]
        [InlineData(XControlType.Rating, 0)]
        [InlineData(XControlType.DropDown, null)]
        public void DefaultValue_OfANewControl_FollowsItsType(XControlType type, object expected)
        {
            Assert.Equal(expected, FormControlValueConverter.GetDefaultValue(new XControl { ControlType = type }, false));
        }
    }
}

