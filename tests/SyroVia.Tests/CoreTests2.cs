/*
 * Tests sync through the local database and the server's replies. CommsDataTests starts the app's
 * static session, settings and database under one fixed data key. Each test then does one of two
 * things: it writes outgoing packets and reads them back with SecureArchiveReader, or it builds an
 * incoming archive with SecureArchiveWriter, passes it to IncomingHandler and waits for the decode
 * before checking the repositories. CommsReplyTests decodes SOAP reply envelopes and checks
 * ServerCertificateValidator against a swapped static hash list, which it restores afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Dalrinor.CommsWebService;
using Dalrinor.IO;
using Dalrinor.Protobuf;
using SyroVia.Comms;
using SyroVia.Comms.Handlers;
using SyroVia.Data;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.IO;
using SyroVia.PlatformServices;
using Xamarin.Forms;
using Xunit;

// The app's database, settings and folders are static: its test classes must not run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyroVia.Tests
{
    /// <summary>
    /// Sync up and down through the local database: packets written for upload, packets read from
    /// a download, and the repositories that queue what the user saves. Each test leaves no
    /// database and no packets behind, so a later test starts from none.
    /// </summary>
    public class CommsDataTests : IDisposable
    {
        /// <summary>
        /// The key is 32 bytes, 1 through 32, as base64. It serves as the session's data key, the
        /// database key and the key for every packet archive built or read here, so all three must
        /// stay the same value.
        /// </summary>
        static readonly string Key = Convert.ToBase64String(Enumerable.Range(1, 32).Select(i => (byte)i).ToArray());

        /// <summary>
        /// The CoreTests instance is built only for what its constructor does and is then thrown
        /// away. The device provider is registered before any test code asks DependencyService for
        /// one. Packets are cleared so each test's pending counts start from none.
        /// </summary>
        public CommsDataTests()
        {
            new CoreTests();
            DependencyService.Register<IDeviceInformationProvider, TestDevice>();
            DeletePackets();
        }

        public void Dispose()
        {
            new Database().Destroy();
            DeletePackets();
        }

        /// <summary>
        /// Deletes every top-level file in both packet folders, whatever its name; subfolders are
        /// left alone.
        /// </summary>
        private static void DeletePackets()
        {
            var files = new CoreTests.TestFileSystem();
            foreach (var file in Directory.GetFiles(files.GetOutgoingStorageDirectory()).Concat(Directory.GetFiles(files.GetIncomingStorageDirectory())))
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Sets the session user's data key and a fresh user id before settings and the database
        /// initialise, because the database opens under the same key. Schema updates run only when
        /// the database does not report Ready after opening.
        /// </summary>
        private static async Task StartAsync()
        {
            SessionStateManager.Current.CurrentUser.DataKey = Key;
            SessionStateManager.Current.CurrentUser.UserId = Guid.NewGuid();
            await AppSettings.InitialiseAsync();
            var database = new Database();
            await database.InitialiseAsync(Key);
            if (Database.State != DatabaseState.Ready)
            {
                await database.RunUpdatesAsync();
            }
        }

        [Fact]
        public async Task OutgoingPacketIsReadBackUnderTheDataKey()
        {
            await StartAsync();
            // WriteData returns the path of the packet file it wrote for this one record. The last
            // argument is the record id as a string.
            var path = OutgoingDataWriter.WriteData(new XRecordIndex { RecordID = 77, Surname = "Smith" }, XPacketType.PtRecordIndex, XAction.Insert, "77");

            Assert.Contains(new OutgoingDirectoryHelper().GetPending(), f => f.FullName == path);
            // The reader uses the same key as the session, so the packet is only readable under
            // the data key it was written with.
            using (var reader = new SecureArchiveReader(Convert.FromBase64String(Key), true))
            {
                reader.Open(path);
                var names = new List<string>();
                var content = new MemoryStream();
                // Each entry's bytes are appended to one stream; with the single entry expected,
                // the stream holds exactly that record's bytes.
                foreach (var entry in reader.Entries)
                {
                    names.Add(entry.Name);
                    entry.WriteTo(content);
                }

                // The one entry's name ends in the id string passed to WriteData.
                Assert.Equal(new[] { "12_0_77" }, names);
                Assert.Equal("Smith", XRecordIndex.Parser.ParseFrom(content.ToArray()).Surname);
            }
        }

        [Fact]
        public async Task OutgoingPacketsAreListedInTheOrderTheyWereWritten()
        {
            await StartAsync();
            // The first record's surname is 100 GUIDs of 36 characters each, 3600 characters in
            // all, so the first file is far larger than the second. The pending list must still
            // follow write order, not size.
            var first = OutgoingDataWriter.WriteData(new XRecordIndex { RecordID = 1, Surname = string.Concat(Enumerable.Range(0, 100).Select(i => Guid.NewGuid())) }, XPacketType.PtRecordIndex, XAction.Insert, "1");
            var second = OutgoingDataWriter.WriteData(new XRecordIndex { RecordID = 2 }, XPacketType.PtRecordIndex, XAction.Insert, "2");

            Assert.Equal(new[] { first, second }, new OutgoingDirectoryHelper().GetPending().Select(f => f.FullName));
        }

        [Fact]
        public void QueuedCommsWorkIsReadFromTheBackupWhenThePrimaryFileIsCutShort()
        {
            // One file is queued in the comms state and saved. Then temp.xml is overwritten with
            // an unterminated element, and the state read back must still hold that one file.
            var folder = new CoreTests.TestFileSystem().GetStorageDirectory();
            CommsStateHelper.Initialise(folder);
            var state = new CommsState();
            state.AddFileToFetchList("F1.jpg");
            CommsStateHelper.SaveCommsState(state);
            File.WriteAllText(Path.Combine(folder, "temp.xml"), "<CommsState");

            Assert.Equal(1, CommsStateHelper.GetCommsState().GetFileCount());
        }

        [Fact]
        public async Task IncomingPacketIsDecodedIntoTheRepositories()
        {
            await StartAsync();
            var userId = Guid.NewGuid();
            // Entry names take the same type_0_id shape that outgoing packets use, with the user's
            // GUID or the configuration row's id as the last part.
            await DecodeAsync(writer =>
            {
                writer.AddEntry("19_0_" + userId, new XUser { UserID = userId.ToString(), FirstName = "Ann" });
                writer.AddEntry("5_0_1", new XConfiguration { Key = XKey.RecordTitle, Value = "Patient" });
            });

            Assert.Equal("Ann", (await new UserRepository().LoadAsync(userId)).FirstName);
            Assert.Equal("Patient", await new ConfigurationRepository().GetStringAsync(ConfigurationKey.RecordTitle));
        }

        /// <summary>Decodes a downloaded full record as the comms loop hands it on.</summary>
        private static Task ImportRecordAsync(XRecord record) =>
            DecodeAsync(writer => writer.AddEntry("22_0_" + record.RecordIndex.RecordID, record));

        /// <summary>Decodes a downloaded packet of the entries added, as the comms loop hands it on.</summary>
        private static async Task DecodeAsync(Action<SecureArchiveWriter> addEntries)
        {
            // The archive is built in memory under the shared key. The writer is closed before
            // ToArray so all entries are written out to the stream.
            var archive = new MemoryStream();
            using (var writer = new SecureArchiveWriter(Convert.FromBase64String(Key), true))
            {
                writer.Open(archive, true);
                addEntries(writer);
                writer.Close();
            }

            // The bytes land in the incoming folder as a packet, and IncomingHandler is started to
            // pick it up.
            FileWriter.WriteIncomingDataZip(archive.ToArray());
            new IncomingHandler().Start();
            var incoming = new CoreTests.TestFileSystem().GetIncomingStorageDirectory();
            // Polls every 100 ms, up to 100 times (about 10 seconds), until no *.xdc.inc file is
            // left. On timeout it returns anyway, and the caller's assertions see whatever was
            // decoded by then.
            for (int i = 0; i < 100 && Directory.GetFiles(incoming, "*.xdc.inc").Length > 0; i++)
            {
                await Task.Delay(100);
            }
        }

        [Fact]
        public async Task ANewRecordsFormDataIsStoredUnderThatRecord()
        {
            await StartAsync();
            // An earlier record already exists, so the form data must be matched to the newly
            // imported record rather than to whichever row happens to be first.
            await new RecordIndexRepository().CreateAsync(new XRecordIndex { RecordID = 71, Surname = "Earlier" }, RecordLoadedState.Light);

            // The form data arrives inside the record it belongs to and names that record by its
            // server id, 72.
            await ImportRecordAsync(new XRecord { RecordIndex = new XRecordIndex { RecordID = 72, Surname = "New" }, FormDatas = { new XFormData { FormDataID = 5, FormID = Guid.NewGuid().ToString(), RecordID = 72, Version = 1 } } });

            var record = await new RecordIndexRepository().LoadByServerIdAsync(72);
            // The table holds only this one form data row, and its local RecordIndexId must be
            // record 72's local id.
            Assert.Equal(record.RecordIndexId, (await Database.GetConnection().Table<FormData>().FirstAsync()).RecordIndexId);
        }

        [Fact]
        public async Task RecordDownloadPopupClosesWhenItsOwnRecordArrives_NotAnother()
        {
            await StartAsync();
            await new RecordIndexRepository().CreateAsync(new XRecordIndex { RecordID = 61, Surname = "Waited" }, RecordLoadedState.Light);
            await new RecordIndexRepository().CreateAsync(new XRecordIndex { RecordID = 62, Surname = "Other" }, RecordLoadedState.Light);
            // The popup waits on record 61 only; no second argument is given.
            var popup = new SyroVia.ViewModels.RecordDownloadPopupViewModel(await new RecordIndexRepository().LoadByServerIdAsync(61), null);

            // Record 62's import marks it Full, but the popup's result stays null because that
            // record is not the one it waits on.
            await ImportRecordAsync(new XRecord { RecordIndex = new XRecordIndex { RecordID = 62, Surname = "Other" } });
            Assert.Equal(RecordLoadedState.Full, (await new RecordIndexRepository().LoadByServerIdAsync(62)).LoadedState);
            Assert.Null(popup.Result);

            // Importing record 61 itself sets the popup's result to a downloaded result.
            await ImportRecordAsync(new XRecord { RecordIndex = new XRecordIndex { RecordID = 61, Surname = "Waited" } });
            Assert.True(((SyroVia.ViewModels.RecordDownloadPopupResult)popup.Result).HasDownloaded);
        }

        [Fact]
        public void CleaningDownTheIncomingFolder_DropsOldPackets_AndKeepsTheSecurityFile()
        {
            var incoming = new CoreTests.TestFileSystem().GetIncomingStorageDirectory();
            // An old packet and the security file sit together; cleaning down must delete the
            // packet and leave the security file with its contents unchanged.
            File.WriteAllText(Path.Combine(incoming, "old.xdc.inc"), "old");
            File.WriteAllText(Path.Combine(incoming, Constants.SecurityFileName), "pairing");

            new DirectoryHelper().CleanDownIncomingFiles();

            Assert.Equal(new[] { Constants.SecurityFileName }, Directory.GetFiles(incoming).Select(Path.GetFileName));
            Assert.Equal("pairing", File.ReadAllText(Path.Combine(incoming, Constants.SecurityFileName)));
        }

        [Fact]
        public async Task FormDataListsFindTheLockedAndTheLatestRows()
        {
            await StartAsync();
            var formId = Guid.NewGuid();
            // The rows are inserted on days 2, 3 and 1, and only day 2 is locked. The latest row
            // must be found by LastEditDate, not by insertion order.
            await Database.GetConnection().InsertAllAsync(new[] { new DateTime(2024, 1, 2), new DateTime(2024, 1, 3), new DateTime(2024, 1, 1) }
                .Select(date => new FormData { FormId = formId, RecordIndexId = 7, LastEditDate = date, IsLocked = date.Day == 2 }));

            var repository = new FormDataRepository();
            Assert.Equal(2, (await repository.LoadAllLockedAsync(formId, 7)).Single().LastEditDate.Day);
            Assert.Equal(3, (await repository.LoadLatestAsync(formId, 7)).LastEditDate.Day);
            // Latest display mode lists a single row, the day 3 one.
            Assert.Equal(3, (await repository.ListAsync(new Form { FormId = formId, DataDisplayMode = FormDataDisplayMode.Latest }, 7)).Single().LastEditDate.Day);
        }

        [Fact]
        public async Task RepositoriesReadUpdateAndDeleteTheRowsAskedFor()
        {
            await StartAsync();
            var db = Database.GetConnection();
            var org = Guid.NewGuid();
            // Days 3, 1 and 2 give server ids 503, 501 and 502. The two most recent by
            // LastAccessDate are 503 and then 502, so 501 is cut by the count of 2.
            await db.InsertAllAsync(new[] { 3, 1, 2 }.Select(day => new RecordIndex { ServerRecordIndexId = 500 + day, TempRecordIndexId = Guid.Empty, OrganizationId = org, LastAccessDate = new DateTime(2024, 1, day) }));
            Assert.Equal(new int?[] { 503, 502 }, (await new RecordIndexRepository().ListMostRecentAsync(org, 2)).Select(r => r.ServerRecordIndexId));
            // A server copy without a temp id updates its own row only.
            Assert.True(await new RecordIndexRepository().UpdateAsync(new XRecordIndex { RecordID = 502, Surname = "Day two" }));
            // Rows 501 and 503 have no surname and show only their ids; only row 502 gains "Day
            // two".
            Assert.Equal(new[] { "501", "502Day two", "503" }, (await db.Table<RecordIndex>().OrderBy(r => r.ServerRecordIndexId).ToListAsync()).Select(r => r.ServerRecordIndexId + r.Surname));

            // The two rows swap the same pair of numbers. Deleting (1, 2) must remove only the row
            // with record 1 and group 2, so the remaining row has RecordIndexId 2.
            await db.InsertAllAsync(new[] { new RecordGroup { RecordIndexId = 1, GroupId = 2 }, new RecordGroup { RecordIndexId = 2, GroupId = 1 } });
            Assert.True(await new RecordGroupRepository().DeleteAsync(1, 2));
            Assert.Equal(2, (await db.Table<RecordGroup>().ToListAsync()).Single().RecordIndexId);

            await db.InsertAllAsync(new[] { new MessageFile { MessageId = 1, FileId = "a" }, new MessageFile { MessageId = 2, FileId = "b" } });
            Assert.Equal("b", (await new MessageFileRepository().ListMessageFileAsync(2)).Single().FileId);

            // The expected id is the one on the inserted object, compared with the single file
            // listed for owner record 9.
            var file = new MediaFile { FileId = "m.jpg", OwnerRecordIndexId = 9 };
            await db.InsertAsync(file);
            Assert.Equal(file.Id, (await new MediaFileRepository().ListForRecordIndexAsync(9)).Single().Id);
        }

        [Fact]
        public async Task FormInstanceCountsCountEachFormsInstancesOfTheTask()
        {
            await StartAsync();
            var formId = Guid.NewGuid();
            Assert.True(await new FormRepository().CreateAsync(new XForm { FormID = formId.ToString(), Name = "Admission", ActiveVersion = 1 }));
            // The query reads another app version's tables: its task instances and its forms' edit dates.
            var db = Database.GetConnection();
            // FormInstance and Form.LastEditDate do not exist in this schema, so they are created
            // by hand for the query to read.
            await db.ExecuteAsync("CREATE TABLE FormInstance (FormId varchar(36), MobileInd integer, TaskID integer)");
            await db.ExecuteAsync("ALTER TABLE Form ADD COLUMN LastEditDate bigint");
            // Two instances are for task 5 and one for task 6, all with MobileInd 1, so task 5's
            // count for the form is 2.
            foreach (var taskId in new[] { 5, 5, 6 })
            {
                await db.ExecuteAsync("INSERT INTO FormInstance (FormId, MobileInd, TaskID) VALUES (?, 1, ?)", formId, taskId);
            }

            // Counts are keyed by form name, not by form id.
            Assert.Equal(2, (await new FormRepository().ListFormInstanceCountsAsync(5))["Admission"].InstanceCount);
        }

        [Fact]
        public async Task FormDataMediaFilesMessagesAndErrorReportsAreQueuedForUpload()
        {
            await StartAsync();
            var outgoing = new CoreTests.TestFileSystem().GetOutgoingStorageDirectory();
            // Pending counts only *.xapk files in the outgoing folder; each save below must add
            // exactly one.
            int Pending() => Directory.GetFiles(outgoing, "*.xapk").Length;

            await new RecordIndexRepository().CreateAsync(new XRecordIndex { RecordID = 900, Surname = "X" }, RecordLoadedState.Light);
            var record = await new RecordIndexRepository().LoadByServerIdAsync(900);
            var formId = Guid.NewGuid();
            Assert.True(await new FormDataRepository().CreateAsync(new XFormData { FormDataID = 31, FormID = formId.ToString(), RecordID = 900, Version = 1 }));
            var formData = (await new FormDataRepository().LoadAllAsync(formId, record.RecordIndexId)).Single();
            int before = Pending();
            // Saving with no control data and no albums still queues one packet.
            Assert.True(await new FormDataRepository().SaveAsync(formData, record, new List<XControlData>(), new MediaAlbum[0]));
            Assert.Equal(before + 1, Pending());

            before = Pending();
            // The media file save runs inside a transaction on the connection it is given, and it
            // queues its packet from there.
            await Database.GetConnection().RunInTransactionAsync(db => new MediaFileRepository().Save(new MediaFile { FileId = "abc.jpg", OriginalName = "a.jpg", Description = "d", LastEditBy = "u" }, db));
            Assert.Equal("a.jpg", (await new MediaFileRepository().LoadByFileIdAsync("abc.jpg")).OriginalName);
            Assert.Equal(before + 1, Pending());

            before = Pending();
            await Database.GetConnection().RunInTransactionAsync(db => new MediaAlbumRepository().Save(new MediaAlbum { FileId = "abc.jpg", RecordIndexId = record.RecordIndexId, LastEditBy = "u" }, db));
            Assert.Equal("abc.jpg", (await new MediaAlbumRepository().ListForRecordIndexAsync(record.RecordIndexId)).Single().FileId);
            Assert.Equal(before + 1, Pending());

            // Creating a dictionary entry is checked only by reading it back by its global name;
            // no packet count is checked for it.
            Assert.True(await new DictionaryRepository().CreateAsync(new XDictionary { DictionaryID = 4, Name = "global.ward", Value = "A1", UniqueID = Guid.NewGuid().ToString() }));
            Assert.Equal("A1", (await new DictionaryRepository().ReadGlobalAsync("global.ward")).Value);

            before = Pending();
            await new MessageRepository().SaveAsync(new Message { RecordIndexId = record.RecordIndexId, Body = "Seen", TempMessageId = Guid.NewGuid(), DateCreated = DateTime.UtcNow }, new[] { "abc.jpg" });
            Assert.Equal(before + 1, Pending());

            before = Pending();
            // An error report save with both flags set queues one packet.
            Assert.True(await new ErrorReportRepository().Save(new ErrorReport { ErrorMessage = "boom", Timestamp = DateTime.UtcNow }, true, true));
            Assert.Equal(before + 1, Pending());
        }

        /// <summary>
        /// A fixed 360 by 640 screen at scale 1 with no status or soft-button bars, and device id
        /// "device-1".
        /// </summary>
        public class TestDevice : IDeviceInformationProvider
        {
            public double ScaleFactor => 1;

            public double ScreenHeight => 640;

            public double ScreenWidth => 360;

            public double SoftButtonHeight => 0;

            public double StatusBarHeight => 0;

            public string Id => "device-1";
        }
    }

    /// <summary>
    /// The server's replies outside the WCF client: PIN change and push-notification response
    /// envelopes, and the pinned certificate check.
    /// </summary>
    public class CommsReplyTests
    {
        /// <summary>
        /// Wraps a reply body in a SOAP 1.1 envelope with an empty header, as the decoders expect.
        /// </summary>
        private static string Envelope(string body) =>
            "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Header/><s:Body>" + body + "</s:Body></s:Envelope>";

        [Fact]
        public void PinChangeAndPushRepliesAreReadFromTheEnvelopeBody()
        {
            // The error code and message are read from the Error element, and Data is read as
            // base64. A timeFetched value of "x", which is not a date, does not stop the decode.
            var pin = SetPinResponse.Decode(Envelope("<SetPinResponse xmlns=\"http://BrireFen.com/ws/\"><Error><errorMessage>The old PIN is wrong</errorMessage><code>NotAuthorised</code></Error><Data>AQID</Data><timeFetched>x</timeFetched></SetPinResponse>"));
            Assert.Equal(ErrorReturnType.ErrorCode.NotAuthorised, pin.Error.Code);
            Assert.Equal(new byte[] { 1, 2, 3 }, pin.Data);

            // Status is read as a number. A body without SendPushNotificationResponse makes Decode
            // throw rather than return an empty result.
            Assert.Equal(2, SendPushNotificationResponse.Decode(Envelope("<SendPushNotificationResponse><Status>2</Status></SendPushNotificationResponse>")).Result.Status);
            Assert.ThrowsAny<Exception>(() => SendPushNotificationResponse.Decode(Envelope("<Other/>")));
        }

        [Theory]
        [InlineData(true, SslPolicyErrors.None, true)]
        [InlineData(true, SslPolicyErrors.RemoteCertificateChainErrors, false)]
        [InlineData(false, SslPolicyErrors.None, false)]
        public void ServerCertificateIsAcceptedOnlyWhenPinnedAndTrusted(bool pinned, SslPolicyErrors errors, bool accepted)
        {
            // A fresh self-signed certificate valid from a day ago to a day ahead, so only its
            // trust and its pin can decide the outcome.
            using (RSA rsa = RSA.Create(2048))
            using (X509Certificate2 certificate = new CertificateRequest("CN=localhost", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
                .CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1)))
            {
                string[] known = ServerCertificateValidator.KnownCertificateHashes;
                // When pinned, the list holds only this certificate's hash as base64. Otherwise
                // the existing list stays as it is, and the last case expects the certificate to
                // be refused with it.
                ServerCertificateValidator.KnownCertificateHashes = pinned ? new[] { Convert.ToBase64String(certificate.GetCertHash()) } : known;
                try
                {
                    var validator = new ServerCertificateValidator();
                    // Accepts only when the hash is pinned and the policy errors are None. A chain
                    // error refuses even a pinned certificate.
                    Assert.Equal(accepted, validator.ValidateServerCertificate(null, certificate, null, errors));

                    // The WCF client's check builds the chain itself: a self-signed certificate
                    // this machine does not trust is refused even when pinned.
                    Assert.ThrowsAny<Exception>(() => validator.Validate(certificate));
                }
                finally
                {
                    // The static list is restored in finally, so a failed assertion does not leave
                    // later tests with this certificate pinned.
                    ServerCertificateValidator.KnownCertificateHashes = known;
                }
            }
        }
    }
}
