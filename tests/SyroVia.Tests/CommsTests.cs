/*
 * Drives one app instance through the whole comms life of a device against an in-process server,
 * checking both the app's screens and local data and the server's own state. The ByName orderer
 * makes the tests run in order of their letter prefixes, because each test starts from the state
 * the one before it left: activation leaves a device waiting for a PIN, sign-in leaves data
 * loaded, and so on. The Phone class fixture creates that one app for all tests, while the
 * collection fixture shares the server. All access to the server's state is taken under a lock on
 * that state object. Tests wait for outcomes through the app's wait helpers rather than calling
 * comms directly.
 */
extern alias Server;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dalrinor.CommsWebService;
using Dalrinor.Protobuf;
using Google.Protobuf;
using Plugin.Media;
using SkiaSharp;
using SyroVia.Common;
using SyroVia.Data;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.FormControls;
using SyroVia.IO;
using SyroVia.Localisation;
using SyroVia.Messages;
using SyroVia.ViewModels;
using SyroVia.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace SyroVia.Tests
{
    /// <summary>
    /// The comms jobs from the program's start against the comms server replacement: the app is
    /// started once, as the host starts it, and used as a user does, one step after another (the
    /// tests run in the order of their names): activation by code, sign-in, upload, later cycles,
    /// PIN change, push response, error report, server control, then pairing again by QR code.
    /// </summary>
    [Collection(nameof(CommsServerFixture))]
    [TestCaseOrderer("SyroVia.Tests.CommsTests+ByName", "SyroVia.Tests")]
    public class CommsTests : IClassFixture<CommsTests.Phone>
    {

        /// <summary>
        /// Shared through the collection fixture, so devices, users and transactions left by one
        /// test are seen by the next.
        /// </summary>
        readonly CommsServerFixture server;
        /// <summary>
        /// The same app for every test in the class, because it comes from the Phone class fixture.
        /// </summary>
        readonly StartedApp app;

        /// <summary>
        /// xUnit supplies both values: the collection's server fixture and this class's single
        /// Phone.
        /// </summary>
        public CommsTests(CommsServerFixture server, Phone phone)
        {
            this.server = server;
            app = phone.App;
        }

        /// <summary>
        /// Sorts by method name with an ordinal comparison, so the A_ to I_ prefixes fix the run
        /// order; a new test must take a prefix that puts it after the state it needs.
        /// </summary>
        public sealed class ByName : ITestCaseOrderer
        {
            public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase =>
                testCases.OrderBy(testCase => testCase.TestMethod.Method.Name, StringComparer.Ordinal);
        }

        /// <summary>The app on the device, started once for these tests; comms stop with it.</summary>
        public sealed class Phone : IDisposable
        {
            /// <summary>
            /// The stop message has to be sent before the new app is constructed, or it would also
            /// reach the comms that this app starts.
            /// </summary>
            public Phone()
            {
                // Comms of apps started earlier in this process end, as they do with a device's process.
                MessagingCenter.Send(new CommsStopMessage(), Constants.AppMessage.StopComms);
                App = new StartedApp();
            }

            public StartedApp App { get; }

            public void Dispose() => App.Dispose();
        }

        /// <summary>The view model of the view on screen, once it is a T (comms cycles may take a minute).</summary>
        async Task<T> ViewModelAsync<T>() where T : class
        {
            object viewModel = null;
            // Up to three waits, because one wait can end while another view model is still on
            // screen; if none is a T, Assert.IsType fails and names the type that was found.
            for (int i = 0; i < 3 && !(viewModel is T); i++)
            {
                viewModel = await app.WaitForAsync(() => NavigationService.Current.CurrentView?.BindingContext, vm => vm is T);
            }

            return Assert.IsType<T>(viewModel);
        }

        /// <summary>
        /// Each character is sent as its own one-character key press, in order, inside one call to
        /// the app's RunAsync.
        /// </summary>
        Task TypeAsync(ICommand keyPress, string keys) => app.RunAsync(() =>
        {
            foreach (char key in keys)
            {
                keyPress.Execute(key.ToString());
            }
        });

        /// <summary>
        /// Returns null when the server has no device under this app's id; test A relies on that
        /// after a wrong activation code.
        /// </summary>
        Server::CommsServer.Device ServerDevice()
        {
            lock (server.State)
            {
                return server.State.FindDevice(AppSettings.DeviceId);
            }
        }

        [Fact]
        public async Task A_ActivationByCode_RegistersTheDevice_AndAsksForThePin()
        {
            // A new device (the stand-in device's id is fixed, and other tests may have used it).
            lock (server.State)
            {
                // Matches on Name against the app's DeviceId, which is the same key ServerDevice
                // searches with FindDevice.
                server.State.Devices.RemoveAll(device => device.Name == AppSettings.DeviceId);
            }

            await app.RunAsync(() => ((WelcomeViewModel)app.FirstView.BindingContext).ActivateCommand.Execute(null));
            var pinView = await ViewModelAsync<PinViewModel>();
            // A code that the server does not accept: the PIN view must show the activation error
            // and the server must still have no device.
            await TypeAsync(pinView.KeyPressCommand, "1234567899");
            Assert.Equal(AppResources.ActivationErrorMessage, await app.WaitForAsync(() => pinView.ErrorMessage, message => message != null));
            Assert.Null(ServerDevice());

            // The valid code is typed into the same view model, so this second try follows the
            // failed one without leaving the view.
            await TypeAsync(pinView.KeyPressCommand, CommsServerFixture.ActivationCode);
            await app.WaitForAsync(() => SessionStateManager.Current.SessionState, state => state == SessionState.WaitingForPin);
            // A new PinViewModel is fetched because once activation succeeds the view asks for the
            // PIN, and that screen has IsActivating false.
            var askingForPin = await ViewModelAsync<PinViewModel>();

            Assert.Equal((AppResources.EnterPinMessage, false), (askingForPin.Message, askingForPin.IsActivating));
            Assert.Equal("5b48c107-93c3-42f9-889b-e20404491760", ServerDevice().UserId.ToString());
            // Activation must also leave the security file in the incoming folder.
            Assert.True(File.Exists(Path.Combine(DependencyService.Get<IFileSystemService>().GetIncomingStorageDirectory(), Constants.SecurityFileName)));
        }

        [Fact]
        public async Task B_SignIn_DownloadsTheUsersData_AndShowsTheFormViewInTheMainView()
        {
            // Starts from where test A left the app, a PIN view waiting for the seed user's PIN.
            await TypeAsync((await ViewModelAsync<PinViewModel>()).KeyPressCommand, CommsServerFixture.Pin);
            Assert.IsType<FormView>(await app.WaitForViewAsync<FormView>());
            Assert.IsType<MainView>(await app.RunAsync(() => Application.Current.MainPage));
            Assert.Equal(DataState.Ready, await app.WaitForAsync(() => SessionStateManager.Current.DataState, state => state == DataState.Ready));

            Assert.Equal(Guid.Parse("5b48c107-93c3-42f9-889b-e20404491760"), SessionStateManager.Current.CurrentUser.UserId);
            // The join of the sorted surnames is polled until both records are present, since
            // downloaded records may arrive one at a time.
            Assert.Equal("Able,Baker", await app.WaitForAsync(() => string.Join(",", Database.GetConnection().Table<RecordIndex>().ToListAsync().Result.Select(r => r.Surname).OrderBy(s => s)), names => names == "Able,Baker"));
            Assert.Equal(1, await app.WaitForAsync(() => Database.GetConnection().Table<FormData>().CountAsync().Result, count => count == 1));
            Assert.Equal("Visit", (await new FormRepository().LoadAsync(Guid.Parse("673dc653-3eca-49cd-9d80-f7487006ae22"))).Name);
            // Besides records and forms, the download must also bring files into the file
            // repository.
            Assert.True(await app.WaitForAsync(() => new FileRepository().Exists("4A5EB7171B58E08A6881721E3B43D5A44419A2BE.png"), exists => exists));
        }

        [Fact]
        public async Task C_SavedFormData_IsUploaded_AndStoredByTheServer()
        {
            // Server record id 1001 is one of the two records that test B downloaded.
            var record = await new RecordIndexRepository().LoadByServerIdAsync(1001);
            var formData = (await Database.GetConnection().Table<FormData>().ToListAsync()).First();

            // Saves one changed control (id 3) with no media.
            Assert.True(await new FormDataRepository().SaveAsync(formData, record, new[] { new XControlData { ControlID = 3, Value = "Alex Edited" } }, new MediaAlbum[0]));

            // Each save is a new entry of the record on the server (its PriorId names the entry it edits).
            Assert.True(await app.WaitForAsync(() => { lock (server.State) { return server.State.FormData.Any(f => f.RecordID == 1001 && f.Controls.Any(c => c.ControlID == 3 && c.Value == "Alex Edited")); } }, stored => stored));
            // Outgoing packets are deleted once sent, so an empty outgoing folder shows the upload
            // has finished on the device's side too.
            Assert.Empty(await app.WaitForAsync(() => Directory.GetFiles(DependencyService.Get<IFileSystemService>().GetOutgoingStorageDirectory()), files => files.Length == 0));
        }

        [Fact]
        public async Task D_ARecordChangedOnTheServer_ReachesTheDevice()
        {
            lock (server.State)
            {
                // The record is changed on a clone, and the clone is handed to ChangeRecord for
                // the first customer.
                var record = server.State.Records.Single(r => r.RecordID == 1002).Clone();
                record.Surname = "Baker-Changed";
                server.State.ChangeRecord(server.State.Customers[0].CustomerId, record);
            }

            // A download that lands while the incoming handler is busy waits for its next start.
            string surname = null;
            // Up to three waits, matching the comment above: the change can come only on a later
            // start of the incoming handler.
            for (int i = 0; i < 3 && surname != "Baker-Changed"; i++)
            {
                surname = await app.WaitForAsync(() => new RecordIndexRepository().LoadByServerIdAsync(1002).Result.Surname, name => name == "Baker-Changed");
            }

            Assert.Equal("Baker-Changed", surname);
        }

        [Fact]
        public async Task E_PinChange_IsKeptByTheServer_AndTheOldPinNoLongerSignsIn()
        {
            // Reaches settings by navigation, as the menu does, from whatever view test D left.
            await app.RunAsync(() => NavigationService.Current.NavigateOnMainThread(typeof(SettingsPage)));
            var settings = await ViewModelAsync<SettingsPageViewModel>();
            await app.RunAsync(() => settings.ChangePinCommand.Execute(null));
            var changePin = await ViewModelAsync<ChangePinViewModel>();
            try
            {
                // The current PIN first; the view then asks for the new PIN, shown by its
                // EnterChangePinMessage.
                await TypeAsync(changePin.KeyPressCommand, CommsServerFixture.Pin);
                await app.WaitForAsync(() => changePin.Message, message => message == AppResources.EnterChangePinMessage);
                // The new PIN is typed twice: entry, then confirmation.
                await TypeAsync(changePin.KeyPressCommand, "2580");
                await TypeAsync(changePin.KeyPressCommand, "2580");
                Assert.Equal(ChangePinState.Complete, await app.WaitForAsync(() => changePin.State, state => state == ChangePinState.Complete));
                lock (server.State)
                {
                    // The server keeps the PIN for the first user, which is the user this device
                    // signs in as.
                    Assert.Equal("2580", server.State.Users[0].Pin);
                }

                // The menu's Logout, then the old PIN and the new one.
                await app.RunAsync(() => SessionStateManager.Current.LogoutAsync(false));
                var pinView = await ViewModelAsync<PinViewModel>();
                await TypeAsync(pinView.KeyPressCommand, CommsServerFixture.Pin);
                // The old PIN now fails; only a non-null error is checked, not its text.
                Assert.NotNull(await app.WaitForAsync(() => pinView.ErrorMessage, message => message != null));
                await TypeAsync(pinView.KeyPressCommand, "2580");
                Assert.Equal(SessionState.Running, await app.WaitForAsync(() => SessionStateManager.Current.SessionState, state => state == SessionState.Running));
            }
            finally
            {
                // In finally, so later tests get the seed PIN back even when an assert above
                // failed.
                lock (server.State)
                {
                    // Other tests sign in with the seed's PIN. This device keeps the security of its
                    // PIN change: a list under the seed's PIN would no longer open with its PIN.
                    server.State.Users[0].Pin = CommsServerFixture.Pin;
                    server.State.Transactions.ForEach(transaction => transaction.Security = false);
                }
            }
        }

        [Fact]
        public async Task F_APushResponseButtonTapped_ReachesTheServer_AndTheFormMovesOn()
        {
            // Checks is the form that gets the new button; Visit is the form with the id that test
            // B loaded, and the button leads there.
            Guid checks = Guid.Parse("9b1f3c52-6d0e-4f7a-a8d2-3c5e7f901234"), visit = Guid.Parse("673dc653-3eca-49cd-9d80-f7487006ae22");
            // The server adds a push-response button to the Checks form: its value is the note, its link the form to go on to.
            lock (server.State)
            {
                var version = server.State.FormVersions.Single(v => v.FormID == checks.ToString());
                // Cloned from the existing ToVisit control, so the new button keeps that control's
                // link to Visit and changes only the fields set next.
                var button = version.Views[0].Controls.Single(c => c.Name == "ToVisit").Clone();
                (button.ControlID, button.Name, button.Caption, button.ButtonMode, button.Expression) = ("36", "Seen", "Seen", XButtonMode.Action, "'Seen \"now\"'");
                version.Views[0].Controls.Add(button);
                // The changed version is queued as an update entry in a new transaction for the
                // first customer, named by the server's EntryName, so the device downloads it like
                // any other change.
                server.State.NewTransaction(server.State.Customers[0].CustomerId, false).Entries
                    .Add(new KeyValuePair<string, IMessage>(Server::CommsServer.Packets.EntryName(XPacketType.PtFormVersion, XAction.Update, version.FormVersionID), version));
            }

            // The form is opened only after the device's stored design has the Seen button;
            // opening earlier would show the old version.
            await app.WaitForAsync(() => new FormVersionRepository().LoadFormAsync(checks).Result.DesignProto.Views[0].Controls.Any(c => c.Name == "Seen"), added => added);
            // Opened as the menu opens a form.
            var before = await app.RunAsync(() => NavigationService.Current.CurrentView);
            await app.RunAsync(() => NavigationService.Current.NavigateOnMainThread(typeof(FormView), new Dictionary<string, object> { { FormViewModel.ArgumentNames.FormId, checks } }));
            var form = await app.WaitForAsync(() => NavigationService.Current.CurrentView, view => view is FormView && view != before);
            await app.LayOutAsync(form);
            // Found among the laid-out form's descendants by control name; SingleOrDefault returns
            // null until it appears, which the wait treats as not ready.
            var seen = await app.WaitForAsync(() => FormTests.Descendants(form).OfType<LinkButtonControl>().SingleOrDefault(b => b.ControlState.ControlName == "Seen"), b => b != null);
            await app.RunAsync(() => seen.Command.Execute(null));

            // Status 2: the server took it, and the form goes on to its link.
            var next = await app.WaitForAsync(() => NavigationService.Current.CurrentView, view => view is FormView && view != form);
            await app.LayOutAsync(next);
            Assert.Equal(visit, await app.WaitForAsync(() => SessionStateManager.Current.CurrentForm?.FormId, id => id == visit));
            lock (server.State)
            {
                var received = server.State.PushNotifications.Last();
                // The note is the Expression's value without its outer single quotes: 'Seen "now"'
                // becomes Seen "now".
                Assert.Equal((AppSettings.DeviceId, 1001, "Seen \"now\""), (received.DeviceName, received.RecordId, received.Note));
            }
        }

        [Fact]
        public async Task G_ErrorReportFromSettings_ReachesTheServer_WithTheLog()
        {
            await app.RunAsync(() => NavigationService.Current.NavigateOnMainThread(typeof(SettingsPage)));
            var settings = await ViewModelAsync<SettingsPageViewModel>();
            await app.RunAsync(() => settings.ReportIssueCommand.Execute(null));
            var report = await ViewModelAsync<ReportIssueViewModel>();
            // A fresh Guid makes the message unique, so the lookup below cannot match a report
            // left by an earlier run.
            string message = "The list does not refresh " + Guid.NewGuid();

            // The fields are set before the submit command, in one RunAsync, so the submit uses
            // them.
            await app.RunAsync(() =>
            {
                report.ErrorMessage = message;
                report.IncludeLogs = true;
                report.SubmitCommand.Execute(null);
            });

            var received = await app.WaitForAsync(() => { lock (server.State) { return server.State.ErrorReports.FirstOrDefault(r => r.ErrorMessage == message); } }, r => r != null);
            lock (server.State)
            {
                // The report's FileID keys the uploaded log bytes in the server's files; decoded
                // as UTF-8 they must hold an entry with the app's log tag.
                Assert.Contains("D/SyroVia", System.Text.Encoding.UTF8.GetString(server.State.Files[received.FileID]));
            }
        }

        [Fact]
        public async Task H_ServerControl_ForceNewData_ThenForceShutdown()
        {
            lock (server.State)
            {
                // Control states are set on the server's device record; the device acts on them on
                // a later comms cycle.
                ServerDevice().ControlState = Server::Dalrinor.CommsWebService.ControlState.ForceNewData;
            }

            // First wait for the data to leave Ready; without it the wait below would end at once
            // on the old Ready state.
            await app.WaitForAsync(() => SessionStateManager.Current.DataState, state => state != DataState.Ready);
            Assert.Equal(DataState.Ready, await app.WaitForAsync(() => SessionStateManager.Current.DataState, state => state == DataState.Ready));
            // The record list comes again (DCLight: the ids first, then each record).
            Assert.Equal(new int?[] { 1001, 1002 }, await app.WaitForAsync(() => Database.GetConnection().Table<RecordIndex>().ToListAsync().Result.Select(r => r.ServerRecordIndexId).OrderBy(id => id).ToArray(), ids => ids.Length == 2));
            // The session waited for the data, and goes back to the record's form.
            Assert.IsType<FormView>(await app.WaitForViewAsync<FormView>());
            // Read without waiting, because the FormView above appears only once the session is
            // running again.
            Assert.Equal(SessionState.Running, SessionStateManager.Current.SessionState);

            lock (server.State)
            {
                ServerDevice().ControlState = Server::Dalrinor.CommsWebService.ControlState.ForceShutdown;
            }

            var error = await ViewModelAsync<ErrorViewModel>();
            // Shutdown must clear the primary URL and activation token and stop all of the app's
            // services before the error view is dismissed.
            Assert.Equal((string.Empty, string.Empty, 0), (AppSettings.PrimaryUrl, AppSettings.ActivationToken, app.System.Services.Count));
            await app.RunAsync(() => error.ContinueCommand.Execute(null));
            Assert.Equal(SessionState.NoCommsInfo, await app.WaitForAsync(() => SessionStateManager.Current.SessionState, state => state == SessionState.NoCommsInfo));
        }

        [Fact]
        public async Task I_ActivationByQrImage_PairsTheDevice()
        {
            // Points the code at this test's server, with the same user id as the seed user.
            var qrCode = new QRCode { UserID = "5b48c107-93c3-42f9-889b-e20404491760", CustomerID = "bb18042e-85d3-45e2-97ec-19b9e450501e", PrimaryURL = server.Url, BackupURL = "", UserKey = "0f9j6iBWXAvncEEWCNFT1Q==" };
            // Built the way the SecurityQrCodeValidator test builds a valid code: the encrypted
            // protobuf bytes, then Base64.
            string text = Convert.ToBase64String(CryptoString.Encrypt(qrCode.ToByteArray()));
            var matrix = new ZXing.QrCode.QRCodeWriter().encode(text, ZXing.BarcodeFormat.QR_CODE, 400, 400);
            string image = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            // Drawn one pixel at a time from the ZXing bit matrix: set bits black, the rest white,
            // then saved as a PNG at quality 100.
            using (var bitmap = new SKBitmap(matrix.Width, matrix.Height))
            {
                for (int x = 0; x < matrix.Width; x++)
                {
                    for (int y = 0; y < matrix.Height; y++)
                    {
                        bitmap.SetPixel(x, y, matrix[x, y] ? SKColors.Black : SKColors.White);
                    }
                }

                File.WriteAllBytes(image, bitmap.Encode(SKEncodedImageFormat.Png, 100).ToArray());
            }

            // The picker returns this file, and the action sheet answers with the Pick Image
            // choice, so More Options goes straight to reading the image.
            CrossMedia.PickedFilePath = image;
            FormsAppCompatActivity.AnswerActionSheet = sheet => AppResources.PickImage;
            try
            {
                var welcome = await ViewModelAsync<WelcomeViewModel>();
                await app.RunAsync(() => welcome.MoreOptionsCommand.Execute(null));
                // WaitingForSecurity shows that the code was read and the comms details were
                // stored.
                await app.WaitForAsync(() => SessionStateManager.Current.SessionState, state => state == SessionState.WaitingForSecurity);
            }
            finally
            {
                // Reset in finally so no later test opens a picker or action sheet that answers by
                // itself.
                CrossMedia.PickedFilePath = null;
                FormsAppCompatActivity.AnswerActionSheet = null;
            }

            Assert.Equal((text, server.Url, Guid.Parse(qrCode.UserID), Guid.Parse(qrCode.CustomerID)),
                (AppSettings.QrCode, AppSettings.PrimaryUrl, AppSettings.LastScanUserId, AppSettings.LastScanCustomerId));
            Assert.IsType<WelcomeView>(NavigationService.Current.CurrentView);
            // The app must delete the picked image once it has read it.
            Assert.False(File.Exists(image));
        }
    }
}
