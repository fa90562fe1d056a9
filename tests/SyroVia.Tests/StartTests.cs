using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using AndroidHost;
using Dalrinor.Protobuf;
using Firebase.DynamicLinks;
using Google.Protobuf;
using Plugin.FirebasePushNotification;
using SyroVia.Common;
using SyroVia.Data;
using SyroVia.Diagnostics;
using SyroVia.Droid;
using SyroVia.IO;
using SyroVia.Localisation;
using SyroVia.Messages;
using SyroVia.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("SyroVia.Tests.AppStartsLast", "SyroVia.Tests")]

namespace SyroVia.Tests
{
    /// <summary>
    /// The program started as stubs/AndroidHost starts it, in a data directory of its own, with
    /// alerts answered OK. It has started when its session shows the first screen.
    /// </summary>
    public sealed class StartedApp : IDisposable
    {
        public StartedApp()
        {
            // A device starts the app in a new process, with no session yet; here earlier tests
            // may have made one.
            typeof(SessionStateManager).GetField("current", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            // The app keeps its folders and database for the life of its process, so every start in
            // this process uses one data directory, emptied first: a new device.
            new Database().Destroy();
            // Settings and the database are read afresh from storage by a new process; here an
            // earlier start may have left them in static fields.
            foreach (var field in new[] { typeof(SyroVia.AppSettings), typeof(Database) }
                .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                .Where(field => !field.IsLiteral && !field.IsInitOnly))
            {
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }

            SyroVia.AppSettings.IsFirstActivationAttempt = true;
            // Nor does a new process hear the subscribers of earlier ones.
            typeof(MessagingCenter).GetMethod("ClearSubscribers", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

            if (Directory.Exists(DeviceDirectory))
            {
                foreach (var file in Directory.GetFiles(DeviceDirectory, "*", SearchOption.AllDirectories))
                {
                    File.Delete(file);
                }
            }

            DataDirectory = DeviceDirectory;
            FormsAppCompatActivity.AnswerAlert = alert => true;
            System = AndroidSystem.Start(DataDirectory);
            FirstView = WaitForAsync(() => NavigationService.Current.CurrentView, view => view != null && !(view is LandingView)).Result;
        }

        internal static readonly string DeviceDirectory = Path.Combine(Path.GetTempPath(), "SyroVia.StartTests", Guid.NewGuid().ToString("N"));

        public string DataDirectory { get; }

        public AndroidSystem System { get; }

        public Page FirstView { get; }

        /// <summary>Runs on the app's main thread, as the user's touches do.</summary>
        public Task RunAsync(Action action) => System.MainThread.RunAsync(action);

        public Task<T> RunAsync<T>(Func<T> function) => System.MainThread.RunAsync(function);

        /// <summary>Reads on the main thread until the condition holds, for at most a minute: comms poll every 20 seconds while data comes.</summary>
        public async Task<T> WaitForAsync<T>(Func<T> read, Func<T, bool> condition)
        {
            T value = default;
            for (var started = DateTime.UtcNow; DateTime.UtcNow - started < TimeSpan.FromSeconds(60); await Task.Delay(100))
            {
                Assert.Null(System.MainThread.Crash);
                value = await RunAsync(read);
                if (condition(value))
                {
                    break;
                }
            }

            return value;
        }

        /// <summary>Waits for a view of that type on top of the navigation; gives what is on top then.</summary>
        public Task<Page> WaitForViewAsync<TView>() => WaitForAsync(() => (Page)NavigationService.Current.CurrentView, view => view is TView);

        /// <summary>Lays the page out on the stand-in screen, as the renderer's layout pass would.</summary>
        public Task LayOutAsync(Page page) => RunAsync(() => page.Layout(new Rectangle(0, 0, SyroVia.AppSettings.ScreenWidth, SyroVia.AppSettings.ScreenHeight)));

        /// <summary>
        /// The device's process ends with the app, and its comms service with it: here the service
        /// is told to stop, as the app does, so that it does not go on polling for the next start.
        /// </summary>
        public void Dispose()
        {
            MessagingCenter.Send(new CommsStopMessage(), Constants.AppMessage.StopComms);
            WaitForAsync(() => System.Services.Count, count => count == 0).Wait();
            System.Stop();
        }
    }

    /// <summary>
    /// The app keeps process-wide state (settings, session, comms) that a later start in the same
    /// process inherits: the tests that start no app run first, then the start tests, then the
    /// signed-in tests against the comms server.
    /// </summary>
    public sealed class AppStartsLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections) =>
            testCollections.OrderBy(collection => collection.DisplayName == nameof(StartTests) ? 0 : collection.DisplayName == nameof(CommsServerFixture) ? 2 : 1);
    }

    [CollectionDefinition(nameof(StartTests), DisableParallelization = true)]
    public class StartTestsCollection : ICollectionFixture<StartedApp>
    {
    }

    /// <summary>The jobs of the start, on the program started once for them.</summary>
    [Collection(nameof(StartTests))]
    public class StartTests
    {
        readonly StartedApp app;

        public StartTests(StartedApp app)
        {
            this.app = app;
        }

        static async Task<IEnumerable<string>> PlatformLogAsync() => await DependencyService.Get<ILogger>().GetLogAsync(10000);

        [Fact]
        public async Task Start_CreatesAppWithPlatformServices_AndShowsWelcomeView()
        {
            string marker = "Start " + Guid.NewGuid();
            LogService.Info(marker);

            Assert.IsType<App>(Application.Current);
            Assert.IsType<WelcomeView>(app.FirstView);
            Assert.IsType<SyroVia.Droid.IO.FileSystemService>(DependencyService.Get<IFileSystemService>());
            // The stand-in screen: 1080 x 1920 pixels at density 3.
            Assert.Equal((360, 640, 3.0), (AppSettings.ScreenWidth, AppSettings.ScreenHeight, AppSettings.ScreenScaleFactor));
            Assert.Contains(await PlatformLogAsync(), line => line.Contains("I/SyroVia") && line.Contains(marker));
        }

        [Fact]
        public void Files_StorageFoldersAndSettingsFile_AreUnderTheDataDirectory()
        {
            var fileSystem = DependencyService.Get<IFileSystemService>();
            string files = Path.Combine(app.DataDirectory, "files");

            Assert.Equal(
                new[] { "Files", "Incoming", "Outgoing", "Temporary" }.Select(folder => Path.Combine(files, folder)),
                new[] { fileSystem.GetFileStorageDirectory(), fileSystem.GetIncomingStorageDirectory(), fileSystem.GetOutgoingStorageDirectory(), fileSystem.GetTemporaryStorageDirectory() });
            // The start makes the folders comms needs; the others are made as files arrive.
            Assert.True(Directory.Exists(fileSystem.GetIncomingStorageDirectory()) && Directory.Exists(fileSystem.GetOutgoingStorageDirectory()));
            Assert.True(File.Exists(Path.Combine(files, "appsettings.json")));
        }

        [Fact]
        public async Task Comms_StartForceStop_RunTheCommsService()
        {
            int polls = 0;
            var subscriber = new object();
            MessagingCenter.Subscribe<DataCollectorStateMessage>(subscriber, MessageNames.DataCollectorStateMessage, message =>
            {
                // Each poll ends by telling whether data is still to come.
                if (message.Message == AppResources.DownloadingDataMessage || message.Message == AppResources.ConnectedUpToDateMessage)
                {
                    Interlocked.Increment(ref polls);
                }
            });

            // The platform log is shared by every start in this process: count only what this test adds.
            var initialised = (await PlatformLogAsync()).Count(line => line.Contains("DataCommunicator: Initialise: newDevice = True"));

            // A repeated start command reaches the running service, which does not start a second loop.
            MessagingCenter.Send(new CommsStartMessage(true), Constants.AppMessage.StartComms);
            MessagingCenter.Send(new CommsStartMessage(true), Constants.AppMessage.StartComms);
            Assert.IsType<CommsService>(Assert.Single(await app.WaitForAsync(() => app.System.Services, services => services.Count == 1)));
            await app.WaitForAsync(() => polls, count => count >= 2);
            MessagingCenter.Send(new CommsForceMessage(), "CommsForceMessage");
            MessagingCenter.Send(new CommsStopMessage(), Constants.AppMessage.StopComms);

            Assert.Empty(await app.WaitForAsync(() => app.System.Services, services => services.Count == 0));
            MessagingCenter.Unsubscribe<DataCollectorStateMessage>(subscriber, MessageNames.DataCollectorStateMessage);
            var log = await PlatformLogAsync();
            Assert.True(polls >= 2);
            Assert.Equal(initialised + 1, log.Count(line => line.Contains("DataCommunicator: Initialise: newDevice = True")));
            Assert.Contains(log, line => line.Contains("CommsForceMessage handler"));
        }

        [Fact]
        public async Task Comms_StickyRestartWithNoIntent_StartsAsNoNewDevice()
        {
            int polls = 0;
            var subscriber = new object();
            MessagingCenter.Subscribe<DataCollectorStateMessage>(subscriber, MessageNames.DataCollectorStateMessage, message =>
            {
                if (message.Message == AppResources.DownloadingDataMessage || message.Message == AppResources.ConnectedUpToDateMessage)
                {
                    Interlocked.Increment(ref polls);
                }
            });
            var initialised = (await PlatformLogAsync()).Count(line => line.Contains("DataCommunicator: Initialise: newDevice = False"));

            // Android recreates a sticky service whose process was killed and starts it with no intent.
            var service = new CommsService();
            Assert.Equal(Android.App.StartCommandResult.Sticky, await app.RunAsync(() => service.OnStartCommand(null, 0, 1)));
            await app.WaitForAsync(() => polls, count => count >= 1);
            MessagingCenter.Send(new CommsStopMessage(), Constants.AppMessage.StopComms);
            MessagingCenter.Unsubscribe<DataCollectorStateMessage>(subscriber, MessageNames.DataCollectorStateMessage);

            Assert.True(polls >= 1);
            Assert.Equal(initialised + 1, (await PlatformLogAsync()).Count(line => line.Contains("DataCommunicator: Initialise: newDevice = False")));
        }

        [Fact]
        public async Task Camera_OnADeviceWithNoBackCamera_InitialisesAndTakesSettingsWithoutCrashing()
        {
            // The stand-in device has no camera at all.
            await app.RunAsync(() =>
            {
                using (var view = new SyroVia.Droid.Controls.CameraControlView(app.System.Activity, (data, name) => { }))
                {
                    view.Initialise();
                    view.FlashMode = SyroVia.Media.FlashMode.On;
                }
            });
        }

        [Fact]
        public async Task DynamicLink_WithAnActivationQrText_PairsTheDeviceAsAScannedQrCode()
        {
            var qrCode = new QRCode { UserID = "5b48c107-93c3-42f9-889b-e20404491760", CustomerID = "bb18042e-85d3-45e2-97ec-19b9e450501e", PrimaryURL = "https://127.0.0.1:9", BackupURL = "", UserKey = "0f9j6iBWXAvncEEWCNFT1Q==" };
            string text = Convert.ToBase64String(CryptoString.Encrypt(qrCode.ToByteArray()));
            var link = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://syrovia.example/link?qr=" + text));

            // As MainActivity does with the link that opened it.
            await app.RunAsync(() => FirebaseDynamicLinks.Instance.GetDynamicLink(link).AddOnCompleteListener(app.System.Activity, DynamicLinkHandler.Instance));

            Assert.Equal(SessionState.WaitingForSecurity, await app.WaitForAsync(() => SessionStateManager.Current.SessionState, state => state == SessionState.WaitingForSecurity));
            Assert.Equal((text, qrCode.PrimaryURL, Guid.Parse(qrCode.UserID), Guid.Parse(qrCode.CustomerID)),
                (AppSettings.QrCode, AppSettings.PrimaryUrl, AppSettings.LastScanUserId, AppSettings.LastScanCustomerId));
            Assert.IsType<WelcomeView>(await app.WaitForViewAsync<WelcomeView>());
        }

        [Theory]
        [InlineData("ms-MY", "ms")]
        [InlineData("gsw-CH", "de-CH")]
        public async Task Localise_MapsTheDeviceLocale_ToADotnetCulture(string deviceLocale, string expected)
        {
            var localise = DependencyService.Get<ILocalise>();
            var culture = await app.RunAsync(() =>
            {
                var deviceCulture = CultureInfo.CurrentCulture;
                CultureInfo.CurrentCulture = new CultureInfo(deviceLocale);
                try
                {
                    return localise.GetCurrentCultureInfo();
                }
                finally
                {
                    CultureInfo.CurrentCulture = deviceCulture;
                }
            });

            Assert.Equal(expected, culture.Name);
        }

        [Fact]
        public async Task Push_SubscribesToTheSessionTopics_AndHandsANotificationToTheSession()
        {
            Assert.Equal(SessionStateManager.Current.GetPushNotificationTopics(), CrossFirebasePushNotification.Current.SubscribedTopics);

            var recordGuid = Guid.NewGuid();
            var requested = new TaskCompletionSource<CommsRequestRecordsMessage>();
            var subscriber = new object();
            MessagingCenter.Subscribe<CommsRequestRecordsMessage>(subscriber, MessageNames.CommsRequestIndividualRecordMessage, message => requested.TrySetResult(message));
            // As Firebase hands in a data message naming the form to open on a record; before sign-in no record is on the device.
            await app.RunAsync(() => ((FirebasePushNotificationManager)CrossFirebasePushNotification.Current).ReceiveNotification(
                new Dictionary<string, object> { ["IdentityGuid"] = Guid.NewGuid().ToString("B"), ["RecordGuid"] = recordGuid.ToString("B") }));

            var request = await requested.Task.WaitAsync(TimeSpan.FromSeconds(20));
            MessagingCenter.Unsubscribe<CommsRequestRecordsMessage>(subscriber, MessageNames.CommsRequestIndividualRecordMessage);
            // The session looked the record up by the notification's guid and, not finding it, asked comms for its downloads.
            Assert.Contains(await PlatformLogAsync(), line => line.Contains("Reading record index: " + recordGuid));
            Assert.Empty(request.ServerRecordIds);
        }
    }
}
