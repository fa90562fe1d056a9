/*
 * Tests the app's non-screen parts in one process: the local database and its repositories,
 * settings storage, packet file naming, input validators and the log service. The static
 * constructor points the file system, device data folder and Forms platform services at test
 * objects under the started app's device directory, before any test runs. Because AppSettings,
 * Database and LogService are static, the tests share their state. A test that changes it, such as
 * the log level, puts it back in a finally block. TestFileSystem, TestLogger and
 * TestPlatformServices supply the platform services that these parts look up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Dalrinor.CommsWebService;
using Dalrinor.Protobuf;
using Google.Protobuf;
using SyroVia.Common;
using SyroVia.Data;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.IO;
using SyroVia.Validation;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace SyroVia.Tests
{
    /// <summary>
    /// The app's core (no screens): local database, settings, validators and the log. One class, so
    /// the tests that share the app's static state run one after another.
    /// </summary>
    public class CoreTests
    {
        /// <summary>
        /// Runs once, before the first test of this class, so every test sees the same folders and
        /// services.
        /// </summary>
        static CoreTests()
        {
            // The folders of the started app: the app keeps the first file system it is given for its process.
            TestFileSystem.Root = Path.Combine(StartedApp.DeviceDirectory, "files");
            Xamarin.Essentials.Platform.DataDirectory = Path.Combine(TestFileSystem.Root, "device");
            // Without platform services, DependencyService and MessagingCenter would not work
            // outside a device.
            Device.PlatformServices = new TestPlatformServices();
            DependencyService.Register<IFileSystemService, TestFileSystem>();
        }

        [Fact]
        public async Task LocalDatabaseIsCreatedAndEachRepositoryReadsBackWhatItSaved()
        {
            await AppSettings.InitialiseAsync();
            // A new device's first sign-in: the PIN entry and the first security list both find the file NotCreated and both create it.
            var database = new Database();
            // A second instance opened before either one has run its updates, so both find the
            // same missing file.
            var second = new Database();
            Assert.Equal(DatabaseState.NotCreated, await database.InitialiseAsync(Convert.ToBase64String(new byte[32])));
            Assert.Equal(DatabaseState.NotCreated, await second.InitialiseAsync(Convert.ToBase64String(new byte[32])));
            // Both update runs go at once; the shared static State must still end Ready.
            await Task.WhenAll(database.RunUpdatesAsync(), second.RunUpdatesAsync());
            Assert.Equal(DatabaseState.Ready, Database.State);

            await Database.GetConnection().InsertAsync(new MediaFile { FileId = "G1.jpg" });
            // The global media list must return the row inserted straight into the table.
            Assert.Equal("G1.jpg", (await new MediaFileRepository().ListGlobalAsync()).Single().FileId);

            var formId = Guid.NewGuid();
            Assert.True(await new FormRepository().CreateAsync(new XForm { FormID = formId.ToString(), Name = "Admission", ActiveVersion = 3 }));
            Assert.Equal("Admission", (await new FormRepository().LoadAsync(formId)).Name);

            Assert.True(await new FormVersionRepository().CreateAsync(new XFormVersion { FormVersionID = 71, FormID = formId.ToString(), Version = 3 }));
            Assert.Equal(formId, (await new FormVersionRepository().LoadAsync(71)).FormId);

            await new RecordIndexRepository().CreateAsync(new XRecordIndex { RecordID = 501, Surname = "Jones", FirstNames = "Ann" }, RecordLoadedState.Light);
            var record = await new RecordIndexRepository().LoadByServerIdAsync(501);
            Assert.Equal("Jones", record.Surname);

            var configuration = new ConfigurationRepository();
            Assert.True(await configuration.CreateAsync(new XConfiguration { Key = XKey.InactivityTimeout, Value = "15" }));
            // Stored under XKey.InactivityTimeout as the text "15", and read back as the integer
            // 15 through the matching ConfigurationKey.
            Assert.Equal(15, await configuration.GetIntAsync(ConfigurationKey.InactivityTimeoutMinutes));

            var messages = new MessageRepository();
            var messageId = await messages.CreateAsync(new XMessage { MessageID = 9, RecordID = 501, Subject = "Results", FileID = { "F1.jpg" } });
            Assert.Equal("Results", (await messages.LoadMessageAsync(messageId)).Subject);
            // The message was created with server RecordID 501, and must be linked to that
            // record's local RecordIndexId.
            Assert.Equal(record.RecordIndexId, (await messages.LoadMessageAsync(messageId)).RecordIndexId);
            Assert.Equal("F1.jpg", (await messages.LoadMessageFilesForMessageAsync(messageId)).Single().FileId);
            // A new message counts as unread against its record: one message, count 1.
            Assert.Equal(1, await messages.UnreadMessageCountAsync(record.RecordIndexId));
        }

        [Fact]
        public async Task SettingsAreReadBackAfterInitialisingAgainFromTheirFile()
        {
            await AppSettings.InitialiseAsync();
            await AppSettings.SetShowPinAsync(true);
            await AppSettings.SetClientTypeAsync(ClientType.SuperLight);

            // A second InitialiseAsync reads back from the settings file, so values that survive
            // it were written there.
            await AppSettings.InitialiseAsync();

            Assert.True(await AppSettings.GetShowPinAsync());
            Assert.Equal(ClientType.SuperLight, await AppSettings.GetClientTypeAsync());
        }

        [Fact]
        public async Task SettingsStoredBeforeTheirInstanceIdAreMovedUnderIt()
        {
            var configPath = Path.Combine(new TestFileSystem().GetStorageDirectory(), "appsettings.json");
            // With no settings file, the value is only in SecureStorage under its plain key.
            File.Delete(configPath);
            await Xamarin.Essentials.SecureStorage.SetAsync("LogoutImmediately", "True");

            await AppSettings.InitialiseAsync();

            Assert.True(await AppSettings.GetLogoutImmediatelyAsync());
            // After the move, the old SecureStorage key must be gone.
            Assert.Null(await Xamarin.Essentials.SecureStorage.GetAsync("LogoutImmediately"));
        }

        [Fact]
        public void PacketsAreNamedAsTheirReadersLookForThem()
        {
            var files = new TestFileSystem();
            var outgoing = Path.Combine(files.GetOutgoingStorageDirectory(), "1");
            // Two outgoing files, one without an extension and one ending .xapk; only the .xapk
            // one counts as pending.
            File.WriteAllBytes(outgoing, new byte[1]);
            File.WriteAllBytes(outgoing + ".xapk", new byte[1]);

            FileWriter.WriteIncomingDataZip(new byte[] { 1, 2, 3 });

            Assert.Equal(new[] { "1.xapk" }, new SyroVia.Comms.OutgoingDirectoryHelper().GetPending().Select(f => f.Name));
            // The written incoming data must be named with the .xdc.inc extension.
            Assert.Single(Directory.GetFiles(files.GetIncomingStorageDirectory(), "*.xdc.inc"));
        }

        [Theory]
        [InlineData("ann.jones@example.org", true)]
        [InlineData("ann.jones@-example.org", false)]
        [InlineData("ann jones@example.org", false)]
        public void EmailAddressValidatorAcceptsOneAddress(string value, bool valid)
        {
            Assert.Equal(valid, new EmailAddressValidator().Validate(value));
        }

        [Theory]
        [InlineData("07700900123", true)]
        [InlineData("12345678", false)]
        [InlineData("+447700900123", false)]
        public void PhoneNumberValidatorAcceptsNineToThirteenDigits(string value, bool valid)
        {
            Assert.Equal(valid, new PhoneNumberValidator().Validate(value));
        }

        [Theory]
        [InlineData("9434765919", true)]
        [InlineData("9434765918", false)]
        [InlineData("4010232137", true)]
        [InlineData("943476591", false)]
        public void NhsNumberValidatorChecksTheModulus11Digit(string value, bool valid)
        {
            Assert.Equal(valid, new NhsNumberValidator().Validate(value));
        }

        [Fact]
        public void SecurityQrCodeValidatorAcceptsAnEncryptedQrCode()
        {
            var payload = new QRCode { UserID = Guid.NewGuid().ToString(), CustomerID = "4", PrimaryURL = "https://localhost:5001" }.ToByteArray();
            var validator = new SecurityQrCodeValidator();

            Assert.True(validator.Validate(Convert.ToBase64String(CryptoString.Encrypt(payload))));
            // The same payload, Base64-encoded but not encrypted, must be rejected.
            Assert.False(validator.Validate(Convert.ToBase64String(payload)));
        }

        [Fact]
        public async Task LogServiceKeepsEntriesAndHandsThemToThePlatformLogger()
        {
            var logger = new TestLogger();
            // This logger receives entries until it is cleared in finally.
            LogService.InitialisePlatformLogging(logger);
            try
            {
                LogService.Info("core test entry");
                LogService.SetLogLevel(LogLevel.Error);
                // Logged after the level is raised to Error, so this Info entry is dropped.
                LogService.Info("core test dropped");
            }
            finally
            {
                // The level and logger are restored even when the test fails, because LogService
                // is static and other tests log too.
                LogService.SetLogLevel(LogLevel.Debug);
                LogService.InitialisePlatformLogging(null);
            }

            // Filtered by prefix, because other entries logged during the test may also reach this
            // logger.
            Assert.Equal(new[] { "core test entry" }, logger.Messages.Where(m => m.StartsWith("core test")));
            var log = await LogService.GetLogAsync();
            // The service's own log keeps entries with their level, written as INFO: before the
            // text.
            Assert.Contains(log, entry => entry.Contains("INFO: core test entry"));
            Assert.DoesNotContain(log, entry => entry.Contains("core test dropped"));
        }

        /// <summary>
        /// Every folder lies under Root, which the static constructor sets before any call.
        /// </summary>
        public class TestFileSystem : IFileSystemService
        {
            internal static string Root;

            public string GetFileStorageDirectory() => Folder("Files");

            public string GetStorageDirectory() => Folder(string.Empty);

            public string GetIncomingStorageDirectory() => Folder("Incoming");

            public string GetOutgoingStorageDirectory() => Folder("Outgoing");

            public string GetTemporaryStorageDirectory() => Folder("Temporary");

            /// <summary>
            /// Creates the folder on every call if it does not exist and returns its full path; an
            /// empty name gives Root itself.
            /// </summary>
            private static string Folder(string name) => Directory.CreateDirectory(Path.Combine(Root, name)).FullName;
        }

        private class TestLogger : ILogger
        {
            internal List<string> Messages { get; } = new List<string>();

            public bool CanProvideLog => false;

            public void Log(string message, LogLevel levelToLog, Exception ex = null) => Messages.Add(message);

            /// <summary>
            /// Ignores maximumCount and returns every message.
            /// </summary>
            public Task<IEnumerable<string>> GetLogAsync(int maximumCount) => Task.FromResult<IEnumerable<string>>(Messages);
        }

        /// <summary>
        /// What Forms.Init would set on a device: enough for DependencyService and MessagingCenter.
        /// </summary>
        private class TestPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => false;

            public string RuntimePlatform => Device.Android;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            /// <summary>
            /// Runs the action at once on the calling thread, matching IsInvokeRequired being
            /// false.
            /// </summary>
            public void BeginInvokeOnMainThread(Action action) => action();

            /// <summary>
            /// Throws, so anything that needs a ticker, such as animation, fails in these tests.
            /// </summary>
            public Ticker CreateTicker() => throw new NotSupportedException();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            /// <summary>
            /// Returns the input unchanged.
            /// </summary>
            public string GetHash(string input) => input;

            public string GetMD5Hash(string input) => input;

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

            public Color GetNamedColor(string name) => Color.Default;

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

            public void OpenUriAction(Uri uri)
            {
            }

            /// <summary>
            /// Timers never fire: the callback is dropped.
            /// </summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
            }

            public void QuitApplication()
            {
            }

            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
        }
    }
}
