/*
 * Imports encrypted incoming archives into the local database. Each *.xdc.inc file in the incoming
 * storage directory is opened with the current user's data key, and each entry name is parsed into
 * an Envelope and routed by packet type to a method that writes through repositories and the media
 * packet handlers. A pass starts from Start or from a DataCollectorStateMessage flagging
 * undecrypted packets; ProcessPacketsAsync hands it to the thread pool while isProcessingPackets
 * blocks overlap. Progress, import notices and requests for missing forms, versions and records go
 * out over MessagingCenter. ForceRefresh and ForceShutdown trigger directory teardown, deferred
 * until a running pass ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Dalrinor.CommsWebService;
using Dalrinor.IO;
using Dalrinor.Protobuf;
using SyroVia.Comms.Handlers;
using SyroVia.Common;
using SyroVia.Data;
using SyroVia.Data.Converters;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.IO;
using SyroVia.Localisation;
using SyroVia.Messages;

// ReSharper disable LocalizableElement
namespace SyroVia.Comms
{
    /// <summary>
    /// Its instance state is shared between a decode pass on the thread pool and MessagingCenter
    /// callbacks on the sender's thread. Initialise must be called before messages can start passes
    /// or deliver control states.
    /// </summary>
    internal sealed class IncomingHandler
    {
        /// <summary>
        /// Denominator for infrastructure progress: UpdateInfrastructureProgress and the closing
        /// infrastructure messages report partsProcessed out of this value.
        /// </summary>
        private const int InfrastructureParts = 16;

        private readonly IFileSystemService fileSystemService;
        /// <summary>
        /// Cleared by Stop and read by DecodePackets after each archive, so a stop takes effect
        /// only once the current file has been handled; Start sets it again.
        /// </summary>
        private bool stillTrying = true;
        /// <summary>
        /// True from the moment ProcessPacketsAsync commits to a pass until DecodePackets ends, or
        /// until ProcessPacketsAsync finds no files or throws. It blocks a second pass and makes
        /// OnCommsControlMessage defer teardown.
        /// </summary>
        private bool isProcessingPackets;
        /// <summary>
        /// Pending ForceRefresh or ForceShutdown request; ProcessControlledState applies it and
        /// sets it back to Normal, the value it holds by default.
        /// </summary>
        private ControlState controlState;
        /// <summary>
        /// Infrastructure parts reported so far; reset to zero at the start of each infrastructure
        /// entry and advanced by UpdateInfrastructureProgress.
        /// </summary>
        private int partsProcessed;

        /// <summary>
        /// These instances are passed to both packet handlers built in the constructor, so media
        /// files, albums and this class work through the same repository objects.
        /// </summary>
        private readonly IMediaFileRepository mediaFileRepository;
        private readonly IRecordIndexRepository recordIndexRepository;

        /// <summary>
        /// Used during infrastructure import, for media carried inside full records, and for single
        /// PtMediaAlbum and PtMediaLibrary entries via ProcessGenericItem.
        /// </summary>
        private readonly IPacketHandler<XAlbum> albumPacketHandler;
        private readonly IPacketHandler<XMediaFile> mediaFilePacketHandler;

        public IncomingHandler()
        {
            // NewInstance asks the Xamarin DependencyService for a fresh implementation rather
            // than the shared one, so this handler holds its own file system service.
            fileSystemService = DependencyService.Get<IFileSystemService>(DependencyFetchTarget.NewInstance);

            mediaFileRepository = new MediaFileRepository();
            recordIndexRepository = new RecordIndexRepository();

            // The album handler gets the shared media file and record index repositories besides
            // its own album repository and converter.
            albumPacketHandler = new MediaAlbumHandler(
                new XAlbumToMediaAlbumConverter(),
                new MediaAlbumRepository(),
                mediaFileRepository,
                recordIndexRepository);

            mediaFilePacketHandler = new MediaFileHandler(
                new XMediaFileToMediaFileConverter(),
                mediaFileRepository,
                recordIndexRepository);
        }

        /// <summary>
        /// Registers this instance for control messages and data collector state messages; until
        /// this runs, neither message type can start a pass or request a teardown.
        /// </summary>
        internal void Initialise()
        {
            LogService.Debug("IncomingHandler Initialise().");

            MessagingCenter.Subscribe<CommsControlMessage>(
                this,
                MessageNames.CommsControlMessage,
                OnCommsControlMessage);

            MessagingCenter.Subscribe<DataCollectorStateMessage>(
                this,
                MessageNames.DataCollectorStateMessage,
                OnDataCollectorStateMessage);
        }

        /// <summary>
        /// Re-arms stillTrying and tries a pass at once; when a pass is already running, the guard
        /// in ProcessPacketsAsync turns the call into a no-op.
        /// </summary>
        internal void Start()
        {
            LogService.Debug("IncomingHandler Start().");
            stillTrying = true;
            ProcessPacketsAsync();
        }

        /// <summary>
        /// Only clears the flag: a running DecodePackets finishes the archive it is on, deletes or
        /// renames it, then leaves the loop; nothing is cancelled mid-file.
        /// </summary>
        internal void Stop()
        {
            LogService.Debug("IncomingHandler Stop().");
            stillTrying = false;
        }

        /// <summary>
        /// Despite the name this runs synchronously. It checks the guards, applies a pending
        /// control state, and if any archive exists starts DecodePackets on the thread pool without
        /// awaiting it. On that path isProcessingPackets stays true and DecodePackets clears it at
        /// the end.
        /// </summary>
        private void ProcessPacketsAsync()
        {
            if (!stillTrying || isProcessingPackets)
            {
                return;
            }

            //Only attempt to process data once we have a key and the database is ready.
            if (string.IsNullOrWhiteSpace(SessionStateManager.Current.CurrentUser.DataKey)
                || Database.State != DatabaseState.Ready)
            {
                return;
            }

            // Set before any further work so that a Start arriving from a message callback during
            // the checks below cannot begin a second pass.
            isProcessingPackets = true;

            try
            {
                LogService.Debug($"About to check and process packets: {controlState}");

                // A control state still pending here, for example one that arrived while no key or
                // ready database was available, is applied before the incoming directory is
                // listed.
                if (controlState != ControlState.Normal)
                {
                    ProcessControlledState();
                }

                DirectoryInfo incomingStorageDir = new DirectoryInfo(
                    fileSystemService.GetIncomingStorageDirectory());

                // This listing only decides whether a pass is needed; DecodePackets lists the
                // directory again itself.
                FileInfo[] files = incomingStorageDir.GetFiles("*.xdc.inc");

                if (files.Length > 0)
                {
                    // The returned task is not observed; DecodePackets catches and logs its own
                    // errors and clears isProcessingPackets when it finishes.
                    Task.Run(DecodePackets);
                }
                else
                {
                    // With no archives DecodePackets never runs, so the flag is released here.
                    isProcessingPackets = false;
                }
            }
            catch (Exception exc)
            {
                LogService.Error(string.Empty, exc);
                // A failure in the listing also releases the flag, so a later Start or state
                // message can try again.
                isProcessingPackets = false;
            }
        }

        /// <summary>
        /// Handles each incoming archive once, smallest first. Entries inside an archive are
        /// processed in order until one fails; afterwards the archive is deleted on full success or
        /// renamed with a .fail suffix. After the loop it always reports ConnectedUpToDate, applies
        /// any control state that arrived meanwhile and then clears isProcessingPackets.
        /// </summary>
        private async Task DecodePackets()
        {
            try
            {
                MessagingCenter.Send(
                    new DataCollectorStateMessage(
                        AppResources.DownloadingDataMessage,
                        ConnectionState.DownloadingData),
                    MessageNames.DataCollectorStateMessage);

                DirectoryInfo incomingStorageDir = new DirectoryInfo(
                    fileSystemService.GetIncomingStorageDirectory());

                // Sorting by byte length ascending imports small archives before large ones.
                List<FileInfo> incomingFilesInfo = incomingStorageDir.GetFiles("*.xdc.inc")
                    .OrderBy(x => x.Length).ToList();

                int total = incomingFilesInfo.Count;
                int processed = 0;

                foreach (FileInfo fileInfo in incomingFilesInfo)
                {
                    processed++;

                    // Percentage of archives started, using Math.Round's default midpoint rounding
                    // to even: with 3 files the steps are 33, 67 and 100; with 8 files the first
                    // value is 12.5, which rounds to 12.
                    int progress = Convert.ToInt32(Math.Round(100d / total * processed, 0));

                    MessagingCenter.Send(
                        new PacketDecodeMessage(
                            $"Importing {processed}/{total}",
                            progress,
                            100,
                            false), MessageNames.PacketDecodeMessage);

                    LogService.Debug($"Processing {fileInfo.Name}");

                    bool success = true;

                    // The key is Base64-decoded for the reader; a key that is not valid Base64
                    // throws, ending the whole pass in the outer catch and leaving this archive
                    // untouched on disk.
                    using (SecureArchiveReader reader = new SecureArchiveReader(
                        Convert.FromBase64String(SessionStateManager.Current.CurrentUser.DataKey),
                        true))
                    {
                        // The Base64 text of the key is kept as well because ProcessFile passes it
                        // on to FileRepository.StoreFileAsync.
                        string dataKey = SessionStateManager.Current.CurrentUser.DataKey;

                        // Opened per archive with a new reader, so every file gets its own reader
                        // disposed by the using block before the file is deleted or renamed.
                        reader.Open(fileInfo.FullName);

                        foreach (SecureArchiveEntry secureArchiveEntry in reader.Entries)
                        {
                            LogService.Debug("Found " + secureArchiveEntry.Name);

                            // After the first failed entry, every later entry in this archive is
                            // only logged and skipped, and the archive as a whole ends up renamed
                            // with .fail.
                            if (!success)
                            {
                                continue;
                            }

                            Envelope envelope = new Envelope();

                            // A name that cannot be parsed is logged and skipped without touching
                            // success, so it does not by itself fail the archive.
                            if (!CheckFileName(secureArchiveEntry.Name, envelope))
                            {
                                LogService.Error("Failed to process filename: " + secureArchiveEntry.Name);
                                continue;
                            }

                            // Entries marked Rejection are read past with success unchanged.
                            if (envelope.Action != XAction.Rejection)
                            {
                                // Infrastructure, record, record index and file entries have
                                // dedicated methods; all other packet types, including unknown
                                // enum values, go through the switch in ProcessPacket.
                                if (envelope.PacketType == XPacketType.PtInfrastructure)
                                {
                                    success = await ProcessInfrastructure(envelope, secureArchiveEntry).ConfigureAwait(false);
                                }
                                else if (envelope.PacketType == XPacketType.PtRecord)
                                {
                                    success = await ProcessRecord(envelope, secureArchiveEntry).ConfigureAwait(false);
                                }
                                else if (envelope.PacketType == XPacketType.PtRecordIndex)
                                {
                                    success = await ProcessRecordIndex(envelope, secureArchiveEntry).ConfigureAwait(false);
                                }
                                else if (envelope.PacketType == XPacketType.PtFile)
                                {
                                    // File entries also receive the Base64 key text, which
                                    // FileRepository uses when storing the file.
                                    success = await ProcessFile(envelope, secureArchiveEntry, dataKey).ConfigureAwait(false);
                                }
                                else
                                {
                                    success = await ProcessPacket(envelope, secureArchiveEntry).ConfigureAwait(false);
                                }
                            }

                            LogService.Debug("Processed entry " + secureArchiveEntry.Name + ": " + success);
                        }
                    }

                    LogService.Debug("Processed file " + fileInfo.Name + ": " + success);

                    // A failed archive stays on disk under its name plus .fail, so it no longer
                    // ends in .xdc.inc; a fully successful archive is removed.
                    if (!success)
                    {
                        File.Move(fileInfo.FullName, fileInfo.FullName + ".fail");
                    }
                    else
                    {
                        File.Delete(fileInfo.FullName);
                    }

                    // Checked only between archives, after the current one has already been
                    // deleted or renamed.
                    if (!stillTrying)
                    {
                        break;
                    }
                }

                // Runs whenever at least one archive was started, whether it failed or the loop
                // stopped early because of Stop.
                if (processed > 0)
                {
                    await SessionStateManager.Current.FinishedProcessingAsync().ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
                // An exception here leaves the archive being processed neither deleted nor
                // renamed; execution then continues to the state message below.
                LogService.Error("Failed to queue up processing task.", e);
            }

            // Sent on both the normal and the exception path.
            MessagingCenter.Send(
                new DataCollectorStateMessage(
                    AppResources.ConnectedUpToDateMessage,
                    ConnectionState.ConnectedUpToDate),
                MessageNames.DataCollectorStateMessage);

            // A control state that arrived during this pass is applied now, before the flag is
            // reset, so teardown never overlaps an import.
            if (controlState != ControlState.Normal)
            {
                ProcessControlledState();
            }

            // Cleared only after any teardown above, so OnCommsControlMessage keeps deferring to
            // this pass until this point.
            isProcessingPackets = false;
        }

        /// <summary>
        /// Splits an entry name on underscores: the first two segments are read with ToIntInvariant
        /// and cast to the packet type and action enums, and the third becomes Id unchanged as
        /// text; further segments are ignored here. Any exception, including an
        /// IndexOutOfRangeException for a name with fewer than three segments, is logged and
        /// returns false, and the envelope may then be partly filled.
        /// </summary>
        private static bool CheckFileName(string fileName, Envelope envelope)
        {
            try
            {
                string[] parts = fileName.Split('_');

                // The enum cast does not check that the number is a defined member; a value
                // matching no dedicated route reaches the default case in ProcessPacket.
                envelope.PacketType = (XPacketType)parts[0].ToIntInvariant();
                envelope.Action = (XAction)parts[1].ToIntInvariant();
                envelope.Id = parts[2];

                LogService.Debug("Parsed packet type: " + envelope.PacketType);

                return true;
            }
            catch (Exception exc)
            {
                LogService.Error("Unable to parse file name: " + fileName, exc);
                return false;
            }
        }

        /// <summary>
        /// Advances partsProcessed and reports it twice: as a PacketSyncMessage carrying
        /// PartsProcessed and TotalParts, and as a PacketDecodeMessage whose text names the part,
        /// for example "Importing forms..." with the count out of InfrastructureParts.
        /// </summary>
        private void UpdateInfrastructureProgress(string partName)
        {
            partsProcessed++;

            MessagingCenter.Send(
                new PacketSyncMessage(
                    XPacketType.PtInfrastructure,
                    false,
                    SyncType.Import)
                {
                    PartsProcessed = partsProcessed,
                    TotalParts = InfrastructureParts
                },
                MessageNames.CommsRequestSyncProgressMessage);

            MessagingCenter.Send(
                new PacketDecodeMessage(
                    "Importing " + partName + "...",
                    partsProcessed,
                    InfrastructureParts,
                    false),
                MessageNames.PacketDecodeMessage);
        }

        /// <summary>
        /// Imports one infrastructure snapshot in a fixed order, storing each collection through
        /// its repository's CreateAllAsync with progress reported before each step. Between steps
        /// it chooses the server record to request, refreshes the session user's server record
        /// index and may set the current record. An exception skips the remaining steps, reports a
        /// failure and returns false; the finally block always sends the closing sync message.
        /// </summary>
        private async Task<bool> ProcessInfrastructure(Envelope envelope, SecureArchiveEntry archive)
        {
            try
            {
                // Progress restarts for each infrastructure entry, so two such entries in one pass
                // both count from zero.
                partsProcessed = 0;

                SessionStateManager.Current.UpdateDataState(DataState.ProcessingData);

                LogService.Debug(string.Format("Processing infrastructure {0}: {1}", envelope, envelope.Id));

                MessagingCenter.Send(
                    new PacketSyncMessage(
                        envelope.PacketType,
                        false,
                        SyncType.Import),
                    MessageNames.CommsRequestSyncProgressMessage);

                MessagingCenter.Send(
                    new PacketDecodeMessage(
                        "Preparing import...",
                        partsProcessed,
                        InfrastructureParts,
                        false),
                    MessageNames.PacketDecodeMessage);

                XInfrastructure infrastructure;

                // The entry is copied into memory and rewound to position 0, because the protobuf
                // parser reads from the stream's current position, which is at the end after
                // WriteTo.
                using (MemoryStream mem = new MemoryStream())
                {
                    archive.WriteTo(mem);
                    mem.Seek(0, SeekOrigin.Begin);

                    infrastructure = XInfrastructure.Parser.ParseFrom(mem);
                }

                ClientType clientType = await AppSettings.GetClientTypeAsync();

                RecordIndexRepository indexRepository = new RecordIndexRepository();

                UpdateInfrastructureProgress("records");
                // SuperLight clients store the records in the SuperLight loaded state; every other
                // client type gets Light, which a later record packet raises to Full.
                await indexRepository.CreateAllAsync(
                        infrastructure.Records,
                        clientType == ClientType.SuperLight ? RecordLoadedState.SuperLight : RecordLoadedState.Light)
                    .ConfigureAwait(false);

                FormDataRepository formDataRepository = new FormDataRepository();

                UpdateInfrastructureProgress("form data");
                await formDataRepository.CreateAllAsync(infrastructure.FormData, true).ConfigureAwait(false);

                // Chooses the record to request: the stored server record id when this snapshot
                // contains it, otherwise the only record when exactly one is present, which is
                // also saved to AppSettings. With several records and no stored match nothing is
                // requested, and serverRecordIndexId keeps the stored value, possibly null or
                // absent from the snapshot.
                int? serverRecordIndexId = AppSettings.ServerRecordIndexId;

                if (serverRecordIndexId.HasValue
                    && infrastructure.Records.Any(r => r.RecordID == serverRecordIndexId.Value))
                {
                    MessagingCenter.Send(
                        new CommsRequestRecordsMessage(serverRecordIndexId.Value),
                        MessageNames.CommsRequestIndividualRecordMessage);
                }
                else if (infrastructure.Records.Count == 1)
                {
                    serverRecordIndexId = infrastructure.Records.First().RecordID;
                    AppSettings.ServerRecordIndexId = serverRecordIndexId;

                    MessagingCenter.Send(
                        new CommsRequestRecordsMessage(serverRecordIndexId.Value),
                        MessageNames.CommsRequestIndividualRecordMessage);
                }

                UpdateInfrastructureProgress("record groups");
                await new RecordGroupRepository().CreateAllAsync(infrastructure.RecordGroups, true).ConfigureAwait(false);

                UpdateInfrastructureProgress("configurations");
                await new ConfigurationRepository().CreateAllAsync(infrastructure.Configurations).ConfigureAwait(false);

                // Configurations are announced as soon as they are stored, ahead of the rest of
                // the import.
                MessagingCenter.Send(
                    new ItemImportedMessage(XPacketType.PtConfiguration),
                    MessageNames.CommsRequestImportMessage);

                UpdateInfrastructureProgress("dictionaries");
                await new DictionaryRepository().CreateAllAsync(infrastructure.Dictionaries, true).ConfigureAwait(false);

                UpdateInfrastructureProgress("record types");
                await new RecordTypeRepository().CreateAllAsync(infrastructure.RecordTypes, true).ConfigureAwait(false);

                UpdateInfrastructureProgress("form groups");
                await new FormGroupRepository().CreateAllAsync(infrastructure.FormGroups).ConfigureAwait(false);

                UpdateInfrastructureProgress("forms");
                await new FormRepository().CreateAllAsync(infrastructure.Forms, true).ConfigureAwait(false);

                UpdateInfrastructureProgress("form versions");
                await new FormVersionRepository().CreateAllAsync(infrastructure.FormVersions).ConfigureAwait(false);

                UpdateInfrastructureProgress("groups");
                await new GroupRepository().CreateAllAsync(infrastructure.Groups).ConfigureAwait(false);

                UpdateInfrastructureProgress("features");
                await new FeatureRepository().CreateAllAsync(infrastructure.Features, true).ConfigureAwait(false);

                UpdateInfrastructureProgress("group features");
                await new GroupFeatureRepository().CreateAllAsync(infrastructure.GroupFeatures, true).ConfigureAwait(false);

                UpdateInfrastructureProgress("increments");
                await new IncrementRepository().CreateAllAsync(infrastructure.Increments).ConfigureAwait(false);

                UpdateInfrastructureProgress("increment values");
                await new IncrementValueRepository().CreateAllAsync(infrastructure.IncrementValues).ConfigureAwait(false);

                UpdateInfrastructureProgress("users");
                UserRepository userRepository = new UserRepository();
                await userRepository.CreateAllAsync(infrastructure.Users).ConfigureAwait(false);

                // Users are imported first so the session user can be reloaded from the new data
                // and its server record index copied into the session.
                User user = await userRepository.LoadAsync(SessionStateManager.Current.CurrentUser.UserId)
                    .ConfigureAwait(false);

                // If the session user is not among the imported users, the session's
                // ServerRecordIndexId becomes null.
                SessionStateManager.Current.CurrentUser.ServerRecordIndexId = user?.ServerRecordIndexId;

                if (user != null && user.ServerRecordIndexId.HasValue)
                {
                    // A further record request goes out only when LoadCurrentAsync finds a local
                    // record for the user's server record id.
                    RecordIndex currentRecord = await indexRepository.LoadCurrentAsync(user.ServerRecordIndexId.Value)
                        .ConfigureAwait(false);

                    if (currentRecord != null)
                    {
                        MessagingCenter.Send(
                            new CommsRequestRecordsMessage(currentRecord.ServerRecordIndexId.Value),
                            MessageNames.CommsRequestIndividualRecordMessage);
                    }
                }

                UpdateInfrastructureProgress("user groups");
                await new UserGroupRepository().CreateAllAsync(infrastructure.UserGroups).ConfigureAwait(false);

                UpdateInfrastructureProgress("media files");
                await mediaFilePacketHandler.HandleInfrastructureAsync(infrastructure.MediaFiles).ConfigureAwait(false);

                UpdateInfrastructureProgress("media albums");
                await albumPacketHandler.HandleInfrastructureAsync(infrastructure.MediaAlbums).ConfigureAwait(false);

                // Sends a PtUserGroup insert sync message once media files and albums are stored.
                MessagingCenter.Send(
                    new PacketSyncMessage(
                        XPacketType.PtUserGroup,
                        false,
                        SyncType.Import)
                    {
                        ActionType = XAction.Insert
                    },
                    MessageNames.CommsRequestSyncProgressMessage);

                // A current record is chosen only when the session has none, using
                // serverRecordIndexId from the earlier selection rather than the user's value;
                // ReadByServerIdAsync may return null, which is passed on unchanged.
                if (SessionStateManager.Current.CurrentRecord == null
                    && infrastructure.Records.Any()
                    && serverRecordIndexId.HasValue)
                {
                    RecordIndex recordIndex = await indexRepository.ReadByServerIdAsync(serverRecordIndexId.Value)
                        .ConfigureAwait(false);

                    await SessionStateManager.Current.ChangeCurrentRecordAsync(recordIndex, false).ConfigureAwait(false);
                }

                LogService.Debug("Infrastructure imported.");

                // The post-increment puts the count reached so far into PartsProcessed and then
                // advances partsProcessed, so the decode message below shows a count one higher.
                PacketSyncMessage syncMessage = new PacketSyncMessage(
                    XPacketType.PtInfrastructure,
                    false,
                    SyncType.Import)
                {
                    PartsProcessed = partsProcessed++,
                    TotalParts = InfrastructureParts
                };

                MessagingCenter.Send(syncMessage, MessageNames.CommsRequestSyncProgressMessage);

                MessagingCenter.Send(
                    new PacketDecodeMessage(
                        "Import complete.",
                        partsProcessed,
                        InfrastructureParts,
                        false),
                    MessageNames.PacketDecodeMessage);

                MessagingCenter.Send(
                    new ItemImportedMessage(XPacketType.PtInfrastructure),
                    MessageNames.CommsRequestImportMessage);

                LogService.Debug("Infrastructure import messages sent.");

                return true;
            }
            catch (Exception exc)
            {
                // The failure message has zero counts and its error flag set; returning false
                // makes DecodePackets skip the rest of this archive and rename it.
                LogService.Error("Failed processing singular packet: " + archive.Name, exc);

                MessagingCenter.Send(
                    new PacketDecodeMessage(
                        "Failed to import infrastructure.",
                        0,
                        0,
                        true),
                    MessageNames.PacketDecodeMessage);

                return false;
            }
            finally
            {
                // Sent on every path, with the second argument true where the opening message
                // passed false.
                MessagingCenter.Send(
                    new PacketSyncMessage(
                        envelope.PacketType,
                        true,
                        SyncType.Import),
                    MessageNames.CommsRequestSyncProgressMessage);

                LogService.Debug("Infrastructure processing finished.");
            }
        }

        /// <summary>
        /// Handles every packet type without a dedicated method. The body is buffered in memory and
        /// a switch per type either deletes, by envelope id or for dictionaries by the parsed body,
        /// or creates the item from the parsed body; Insert and Update are treated alike except for
        /// media. Some cases then request forms, form versions or records not yet stored. The bool
        /// is the entry's success for DecodePackets; exceptions return false.
        /// </summary>
        private async Task<bool> ProcessPacket(Envelope envelope, SecureArchiveEntry archive)
        {
            try
            {
                LogService.Debug(string.Format("Processing packet {0}: {1}", envelope.PacketType, envelope.Id));

                MessagingCenter.Send(
                    new PacketSyncMessage(
                        envelope.PacketType,
                        false,
                        SyncType.Import)
                    {
                        ActionType = envelope.Action
                    },
                    MessageNames.CommsRequestSyncProgressMessage);

                using (MemoryStream mem = new MemoryStream())
                {
                    archive.WriteTo(mem);

                    mem.Seek(0, SeekOrigin.Begin);

                    switch (envelope.PacketType)
                    {
                        case XPacketType.PtForm:
                        {
                            FormRepository formRepository = new FormRepository();
                            FormVersionRepository formVersionRepository = new FormVersionRepository();

                            // The body is parsed whatever the action; for a Delete only
                            // envelope.Id is used afterwards.
                            XForm xForm = XForm.Parser.ParseFrom(mem);

                            bool saved;

                            if (envelope.Action == XAction.Delete)
                            {
                                saved = await formRepository.DeleteAsync(new Guid(envelope.Id)).ConfigureAwait(false);
                            }
                            else
                            {
                                saved = await formRepository.CreateAsync(xForm).ConfigureAwait(false);
                            }

                            // Active versions 0 and -1 never trigger a request. Example:
                            // ActiveVersion 3 with no stored version 3 for this form sends one
                            // CommsRequestFormVersionMessage.
                            bool versionMissing = envelope.Action != XAction.Delete
                                && await formVersionRepository.LoadAsync(new Guid(xForm.FormID), xForm.ActiveVersion) == null;

                            if (versionMissing && xForm.ActiveVersion != 0 && xForm.ActiveVersion != -1)
                            {
                                MessagingCenter.Send(
                                    new CommsRequestFormVersionMessage(xForm.FormID, xForm.ActiveVersion),
                                    MessageNames.CommsRequestFormVersionMessage);
                            }

                            if (envelope.Action != XAction.Delete)
                            {
                                // The form is reloaded by envelope.Id after the create; if it
                                // still cannot be found and the active version is neither 0 nor
                                // -1, the whole form is requested.
                                Form form = await formRepository.LoadAsync(new Guid(envelope.Id)).ConfigureAwait(false);

                                if (form == null && xForm.ActiveVersion != 0 && xForm.ActiveVersion != -1)
                                {
                                    MessagingCenter.Send(
                                        new CommsRequestFormMessage(Guid.Parse(xForm.FormID)),
                                        MessageNames.CommsRequestFormMessage);
                                }
                            }

                            return saved;
                        }

                        case XPacketType.PtFormData:
                        {
                            FormDataRepository formDataRepository = new FormDataRepository();
                            FormVersionRepository formVersionRepository = new FormVersionRepository();

                            // Delete uses the envelope id as an integer and never reads the body.
                            if (envelope.Action == XAction.Delete)
                            {
                                return await formDataRepository.DeleteAsync(envelope.Id.ToIntInvariant()).ConfigureAwait(false);
                            }

                            XFormData xf = XFormData.Parser.ParseFrom(mem);

                            FormVersion formVersion = await formVersionRepository.LoadAsync(new Guid(xf.FormID), xf.Version)
                                .ConfigureAwait(false);

                            // A missing form version is only requested; the form data is still
                            // stored right away without waiting for it.
                            if (formVersion == null)
                            {
                                MessagingCenter.Send(
                                    new CommsRequestFormVersionMessage(xf.FormID, xf.Version),
                                    MessageNames.CommsRequestFormVersionMessage);
                            }

                            return await formDataRepository.CreateAsync(xf).ConfigureAwait(false);
                        }

                        case XPacketType.PtFormVersion:
                        {
                            FormVersionRepository formVersionRepository = new FormVersionRepository();

                            if (envelope.Action == XAction.Delete)
                            {
                                return await formVersionRepository.DeleteAsync(envelope.Id.ToIntInvariant()).ConfigureAwait(false);
                            }

                            return await formVersionRepository.CreateAsync(XFormVersion.Parser.ParseFrom(mem)).ConfigureAwait(false);
                        }

                        case XPacketType.PtConfiguration:
                        {
                            ConfigurationRepository configurationRepository = new ConfigurationRepository();
                            int configurationKey = envelope.Id.ToIntInvariant();
                            bool saved;

                            if (envelope.Action == XAction.Delete)
                            {
                                // The integer id is cast to XKey for deletion, and the same
                                // integer is the key in the imported notice.
                                saved = await configurationRepository.DeleteAsync((XKey)configurationKey).ConfigureAwait(false);
                            }
                            else
                            {
                                XConfiguration xConfiguration = XConfiguration.Parser.ParseFrom(mem);
                                saved = await configurationRepository.CreateAsync(xConfiguration).ConfigureAwait(false);
                            }

                            // The notice carries the action and key and is sent only when the
                            // repository reports success, for Delete as well as create.
                            if (saved)
                            {
                                MessagingCenter.Send(
                                    new ItemImportedMessage(
                                        XPacketType.PtConfiguration,
                                        envelope.Action,
                                        configurationKey),
                                    MessageNames.CommsRequestImportMessage);
                            }

                            return saved;
                        }

                        case XPacketType.PtDictionary:
                        {
                            DictionaryRepository dictionaryRepository = new DictionaryRepository();
                            // Here Delete passes the parsed dictionary object rather than an id,
                            // so the body is read for both actions.
                            XDictionary xDictionary = XDictionary.Parser.ParseFrom(mem);

                            if (envelope.Action == XAction.Delete)
                            {
                                return await dictionaryRepository.DeleteAsync(xDictionary);
                            }

                            return await dictionaryRepository.CreateAsync(xDictionary);
                        }

                        case XPacketType.PtRecordType:
                        {
                            RecordTypeRepository recordTypeRepository = new RecordTypeRepository();

                            if (envelope.Action == XAction.Delete)
                            {
                                return await recordTypeRepository.DeleteAsync(envelope.Id.ToIntInvariant()).ConfigureAwait(false);
                            }

                            return await recordTypeRepository.CreateAsync(XRecordType.Parser.ParseFrom(mem)).ConfigureAwait(false);
                        }

                        case XPacketType.PtRecordGroup:
                        {
                            if (envelope.Action == XAction.Delete)
                            {
                                // Deletion goes through ClearRecordGroup, which also removes a
                                // record the user can no longer see and returns true unless it
                                // throws.
                                return await ClearRecordGroup(envelope.Id.ToIntInvariant());
                            }

                            RecordGroupRepository recordGroupRepository = new RecordGroupRepository();
                            XRecordGroup xRecordGroup = XRecordGroup.Parser.ParseFrom(mem);

                            if (!await recordGroupRepository.CreateAsync(xRecordGroup).ConfigureAwait(false))
                            {
                                return false;
                            }

                            RecordIndex recordIndex = await new RecordIndexRepository()
                                .ReadByServerIdAsync(xRecordGroup.RecordID).ConfigureAwait(false);

                            // The record is requested as light when it is missing locally, still
                            // Light, or has Status -1, the placeholder status the PtUserGroup case
                            // gives records created before their data arrives.
                            if (recordIndex == null
                                || recordIndex.LoadedState == RecordLoadedState.Light
                                || recordIndex.Status == -1)
                            {
                                MessagingCenter.Send(
                                    new CommsRequestRecordsMessage
                                    {
                                        LightServerRecordIds = { xRecordGroup.RecordID }
                                    },
                                    MessageNames.CommsRequestIndividualRecordMessage);
                            }

                            return true;
                        }

                        case XPacketType.PtFormGroup:
                        {
                            FormGroupRepository formGroupRepository = new FormGroupRepository();

                            if (envelope.Action == XAction.Delete)
                            {
                                return await formGroupRepository.DeleteAsync(envelope.Id.ToIntInvariant()).ConfigureAwait(false);
                            }

                            XFormGroup xFormGroup = XFormGroup.Parser.ParseFrom(mem);

                            bool saved = await formGroupRepository.CreateAsync(xFormGroup).ConfigureAwait(false);

                            // After a saved form group, the form it names is requested when no
                            // local copy exists.
                            if (saved)
                            {
                                Guid formId = xFormGroup.FormID.ToGuid();

                                Form form = await new FormRepository().LoadAsync(formId).ConfigureAwait(false);

                                if (form == null)
                                {
                                    MessagingCenter.Send(
                                        new CommsRequestFormMessage(formId),
                                        MessageNames.CommsRequestFormMessage);
                                }
                            }

                            return saved;
                        }

                        case XPacketType.PtGroup:
                        {
                            GroupRepository groupRepository = new GroupRepository();

                            if (envelope.Action == XAction.Delete)
                            {
                                return await groupRepository.DeleteAsync(envelope.Id.ToIntInvariant()).ConfigureAwait(false);
                            }

                            return await groupRepository.CreateAsync(XGroup.Parser.ParseFrom(mem)).ConfigureAwait(false);
                        }

                        case XPacketType.PtIncrement:
                        {
                            IncrementRepository incrementRepository = new IncrementRepository();

                            if (envelope.Action == XAction.Delete)
                            {
                                return await incrementRepository.DeleteAsync(envelope.Id.ToIntInvariant()).ConfigureAwait(false);
                            }

                            return await incrementRepository.CreateAsync(XIncrement.Parser.ParseFrom(mem)).ConfigureAwait(false);
                        }

                        case XPacketType.PtIncrementValue:
                        {
                            IncrementValueRepository incrementValueRepository = new IncrementValueRepository();

                            if (envelope.Action == XAction.Delete)
                            {
                                return await incrementValueRepository.DeleteAsync(envelope.Id.ToIntInvariant()).ConfigureAwait(false);
                            }

                            return await incrementValueRepository.CreateAsync(XIncrementValue.Parser.ParseFrom(mem)).ConfigureAwait(false);
                        }

                        case XPacketType.PtMessage:
                        {
                            MessageRepository messageRepository = new MessageRepository();

                            if (envelope.Action == XAction.Delete)
                            {
                                return await messageRepository.DeleteAsync(envelope.Id.ToIntInvariant()).ConfigureAwait(false);
                            }

                            XMessage xn = XMessage.Parser.ParseFrom(mem);

                            // CreateAsync returns an id, with -1 meaning nothing was stored; any
                            // other value becomes the id in the imported notice.
                            int result = await messageRepository.CreateAsync(xn).ConfigureAwait(false);

                            if (result != -1)
                            {
                                MessagingCenter.Send(
                                    new ItemImportedMessage(
                                        XPacketType.PtMessage,
                                        envelope.Action,
                                        result), MessageNames.CommsRequestImportMessage);

                                return true;
                            }

                            return false;
                        }

                        case XPacketType.PtUser:
                        {
                            UserRepository userRepository = new UserRepository();

                            if (envelope.Action == XAction.Delete)
                            {
                                return await userRepository.DeleteAsync(new Guid(envelope.Id)).ConfigureAwait(false);
                            }

                            return await userRepository.CreateAsync(XUser.Parser.ParseFrom(mem)).ConfigureAwait(false);
                        }

                        case XPacketType.PtUserGroup:
                        {
                            bool saved;
                            // Parsed up front because the imported notice uses this id for Delete
                            // and create alike.
                            int userGroupId = envelope.Id.ToIntInvariant();

                            if (envelope.Action == XAction.Delete)
                            {
                                saved = await ClearUserGroup(userGroupId).ConfigureAwait(false);
                            }
                            else
                            {
                                XUserGroup xug = XUserGroup.Parser.ParseFrom(mem);

                                bool newUserGroupSaved = await new UserGroupRepository()
                                    .CreateAsync(xug).ConfigureAwait(false);

                                if (newUserGroupSaved)
                                {
                                    CommsRequestRecordsMessage commsRequestRecordsMessage = new CommsRequestRecordsMessage();
                                    RecordIndexRepository repoRi = new RecordIndexRepository();
                                    RecordGroupRepository repoRg = new RecordGroupRepository();

                                    // Existing links for the group are read once before the loop
                                    // and used to avoid adding record-group rows that already
                                    // exist.
                                    IEnumerable<RecordGroup> recordGroups = await repoRg.ReadByGroupIdAsync(xug.GroupID).ConfigureAwait(false);

                                    // Maps each server record id to a local id. Example: list {5,
                                    // 9} where 5 is stored locally as 12 and already linked, and 9
                                    // is unknown: 5 adds nothing; 9 gets a placeholder record, its
                                    // new local id is linked to the group, and 9 joins the light
                                    // request.
                                    foreach (int serverRecordId in xug.RecordList)
                                    {
                                        RecordIndex localRecordIndex = await repoRi.ReadByServerIdAsync(serverRecordId).ConfigureAwait(false);
                                        int localId;

                                        if (localRecordIndex == null)
                                        {
                                            commsRequestRecordsMessage.LightServerRecordIds.Add(serverRecordId);

                                            // Only the server id, Status -1 and edit fields are
                                            // set, so the PtRecordGroup case and a later record
                                            // packet find and fill this record by its server id.
                                            RecordIndex recordIndex = new RecordIndex
                                            {
                                                ServerRecordIndexId = serverRecordId,
                                                Status = -1,
                                                LastEditDate = DateTime.UtcNow,
                                                LastEditBy = "Pending Sync..",
                                            };

                                            localId = await repoRi.CreateAsync(recordIndex).ConfigureAwait(false);
                                        }
                                        else
                                        {
                                            localId = localRecordIndex.RecordIndexId;
                                        }

                                        if (!recordGroups.Any(g => g.RecordIndexId == localId))
                                        {
                                            await repoRg.CreateAsync(localId, xug.GroupID).ConfigureAwait(false);
                                        }
                                    }

                                    // Only ids that had no local record are requested, all in one
                                    // message.
                                    if (commsRequestRecordsMessage.LightServerRecordIds.Any())
                                    {
                                        MessagingCenter.Send(
                                            commsRequestRecordsMessage,
                                            MessageNames.CommsRequestIndividualRecordMessage);
                                    }

                                    saved = true;
                                }
                                else
                                {
                                    saved = false;
                                }
                            }

                            if (saved)
                            {
                                MessagingCenter.Send(
                                    new ItemImportedMessage(
                                        XPacketType.PtUserGroup,
                                        envelope.Action,
                                        userGroupId),
                                    MessageNames.CommsRequestImportMessage);
                            }

                            return saved;
                        }

                        case XPacketType.PtUserFilter:
                        {
                            // Filter deletions have no local effect and count as success.
                            if (envelope.Action == XAction.Delete)
                            {
                                return true;
                            }

                            XUserFilter xUserFilter = XUserFilter.Parser.ParseFrom(mem);

                            // When RecordID is anything other than -1 the group is ignored; a
                            // RecordID of 0 is looked up but never requested.
                            if (xUserFilter.RecordID != -1)
                            {
                                RecordIndex recordIndex = await new RecordIndexRepository()
                                    .ReadByServerIdAsync(xUserFilter.RecordID).ConfigureAwait(false);

                                if (xUserFilter.RecordID != 0
                                    && (recordIndex == null || recordIndex.LoadedState == RecordLoadedState.Light))
                                {
                                    MessagingCenter.Send(
                                        new CommsRequestRecordsMessage(xUserFilter.RecordID, true),
                                        MessageNames.CommsRequestIndividualRecordMessage);
                                }
                            }
                            else if (xUserFilter.GroupID != -1)
                            {
                                RecordGroupRepository recordGroupRepository = new RecordGroupRepository();
                                RecordIndexRepository indexRepository = new RecordIndexRepository();

                                IEnumerable<RecordGroup> recordGroups = await recordGroupRepository
                                    .ReadByGroupIdAsync(xUserFilter.GroupID).ConfigureAwait(false);

                                CommsRequestRecordsMessage requestMessage = new CommsRequestRecordsMessage();

                                // Each link's RecordIndexId is tried first as a server id and then
                                // as a local id; a match on the first lookup skips the second, and
                                // either way a Light record with a server id joins the request.
                                foreach (RecordGroup recordGroup in recordGroups)
                                {
                                    RecordIndex serverRecord = await indexRepository
                                        .ReadByServerIdAsync(recordGroup.RecordIndexId).ConfigureAwait(false);

                                    if (serverRecord != null)
                                    {
                                        if (serverRecord.LoadedState == RecordLoadedState.Light
                                            && serverRecord.ServerRecordIndexId.HasValue)
                                        {
                                            requestMessage.ServerRecordIds.Add(serverRecord.ServerRecordIndexId.Value);
                                        }

                                        continue;
                                    }

                                    RecordIndex localRecord = await indexRepository
                                        .LoadAsync(recordGroup.RecordIndexId).ConfigureAwait(false);

                                    if (localRecord != null
                                        && localRecord.LoadedState == RecordLoadedState.Light
                                        && localRecord.ServerRecordIndexId.HasValue)
                                    {
                                        requestMessage.ServerRecordIds.Add(localRecord.ServerRecordIndexId.Value);
                                    }
                                }

                                // The group request is sent only when it holds at least one id,
                                // and then marked urgent.
                                if (requestMessage.ServerRecordIds.Count > 0)
                                {
                                    requestMessage.IsUrgent = true;

                                    MessagingCenter.Send(
                                        requestMessage,
                                        MessageNames.CommsRequestIndividualRecordMessage);
                                }
                            }

                            // With RecordID and GroupID both -1 nothing happens and the entry
                            // still succeeds.
                            return true;
                        }

                        case XPacketType.PtGroupFeature:
                        {
                            GroupFeatureRepository groupFeatureRepository = new GroupFeatureRepository();
                            int groupFeatureId = envelope.Id.ToIntInvariant();
                            bool saved;

                            if (envelope.Action == XAction.Delete)
                            {
                                saved = await groupFeatureRepository.DeleteAsync(groupFeatureId).ConfigureAwait(false);
                            }
                            else
                            {
                                saved = await groupFeatureRepository.CreateAsync(XGroupFeature.Parser.ParseFrom(mem)).ConfigureAwait(false);
                            }

                            if (saved)
                            {
                                MessagingCenter.Send(
                                    new ItemImportedMessage(
                                        XPacketType.PtGroupFeature,
                                        envelope.Action,
                                        groupFeatureId),
                                    MessageNames.CommsRequestImportMessage);
                            }

                            return saved;
                        }

                        case XPacketType.PtFeature:
                        {
                            FeatureRepository featureRepository = new FeatureRepository();
                            int featureId = envelope.Id.ToIntInvariant();
                            bool saved;

                            if (envelope.Action == XAction.Delete)
                            {
                                saved = await featureRepository.DeleteAsync(featureId).ConfigureAwait(false);
                            }
                            else
                            {
                                saved = await featureRepository.CreateAsync(XFeature.Parser.ParseFrom(mem)).ConfigureAwait(false);
                            }

                            if (saved)
                            {
                                MessagingCenter.Send(
                                    new ItemImportedMessage(
                                        XPacketType.PtFeature,
                                        envelope.Action,
                                        featureId),
                                    MessageNames.CommsRequestImportMessage);
                            }

                            return saved;
                        }

                        // Media items go through ProcessGenericItem, with envelope.Id passed as
                        // the key used for deletes.
                        case XPacketType.PtMediaLibrary:
                            return await ProcessGenericItem(
                                mediaFilePacketHandler,
                                envelope.Action,
                                envelope.Id,
                                mem).ConfigureAwait(false);

                        case XPacketType.PtMediaAlbum:
                            return await ProcessGenericItem(
                                albumPacketHandler,
                                envelope.Action,
                                envelope.Id,
                                mem).ConfigureAwait(false);

                        // Unknown packet types are logged and treated as success, so they do not
                        // fail the archive.
                        default:
                            LogService.Error(string.Format("Missing case statement to handle PacketType {0}.", envelope.PacketType));
                            return true;
                    }
                }
            }
            catch (Exception exc)
            {
                LogService.Error("Failed processing singular packet: " + archive.Name, exc);
                return false;
            }
            finally
            {
                // Sent on every path, with LocalID 0 and an empty TempID.
                MessagingCenter.Send(
                    new PacketSyncMessage(
                        envelope.PacketType,
                        true,
                        SyncType.Import)
                    {
                        LocalID = 0,
                        TempID = Guid.Empty
                    },
                    MessageNames.CommsRequestSyncProgressMessage);
            }
        }

        /// <summary>
        /// Imports a full record. Delete removes the local record found by server id; anything else
        /// creates or updates the record index in the Full loaded state and bulk-imports the form
        /// data, form versions, messages, dictionaries, media files and albums it carries. Returns
        /// true on success and for a Delete of an unknown record; exceptions send a failure decode
        /// message and return false.
        /// </summary>
        private async Task<bool> ProcessRecord(Envelope envelope, SecureArchiveEntry archive)
        {
            try
            {
                LogService.Debug(string.Format("Processing record {0}: {1}", envelope, envelope.Id));

                MessagingCenter.Send(
                    new PacketSyncMessage(
                        envelope.PacketType,
                        false,
                        SyncType.Import)
                    {
                        ActionType = envelope.Action
                    },
                    MessageNames.CommsRequestSyncProgressMessage);

                RecordIndexRepository indexRepository = new RecordIndexRepository();

                if (envelope.Action == XAction.Delete)
                {
                    // Deletion needs the local id, found through the server id in envelope.Id;
                    // when no local record exists nothing is deleted or announced.
                    RecordIndex local = await indexRepository.ReadByServerIdAsync(envelope.Id.ToIntInvariant())
                        .ConfigureAwait(false);

                    if (local != null)
                    {
                        int recordIndexId = local.RecordIndexId;

                        await indexRepository.DeleteAsync(recordIndexId).ConfigureAwait(false);

                        MessagingCenter.Send(
                            new ItemImportedMessage(
                                XPacketType.PtRecordIndex,
                                envelope.Action,
                                recordIndexId),
                            MessageNames.CommsRequestImportMessage);
                    }

                    return true;
                }

                using (MemoryStream mem = new MemoryStream())
                {
                    archive.WriteTo(mem);

                    mem.Seek(0, SeekOrigin.Begin);

                    XRecord xr = XRecord.Parser.ParseFrom(mem);

                    int id;

                    // Matching falls back to TempRecordID when the server id is unknown, so a
                    // record already stored under that temporary id is updated instead of stored
                    // twice.
                    RecordIndex recordIndex = await indexRepository.ReadByServerIdAsync(xr.RecordIndex.RecordID)
                        .ConfigureAwait(false);

                    if (recordIndex == null)
                    {
                        if (!string.IsNullOrEmpty(xr.RecordIndex.TempRecordID))
                        {
                            recordIndex = await indexRepository
                                .ReadByTempIdAsync(new Guid(xr.RecordIndex.TempRecordID)).ConfigureAwait(false);
                        }
                    }

                    // Either branch leaves id holding the local record index id, used for the form
                    // data and in the imported notice.
                    if (recordIndex == null)
                    {
                        id = await indexRepository.CreateAsync(
                                xr.RecordIndex,
                                RecordLoadedState.Full)
                            .ConfigureAwait(false);
                    }
                    else
                    {
                        id = recordIndex.RecordIndexId;

                        await indexRepository.UpdateAsync(
                                xr.RecordIndex,
                                RecordLoadedState.Full)
                            .ConfigureAwait(false);
                    }

                    if (xr.FormDatas.Any())
                    {
                        FormDataRepository formDataRepository = new FormDataRepository();

                        // Form data is stored against the local id resolved above, not the server
                        // id.
                        await formDataRepository.CreateAllAsync(xr.FormDatas, false, id).ConfigureAwait(false);
                    }

                    if (xr.FormVersions.Any())
                    {
                        FormVersionRepository formVersionRepository = new FormVersionRepository();

                        await formVersionRepository.CreateAllAsyncUpdate(xr.FormVersions, false).ConfigureAwait(false);
                    }

                    if (xr.Messages.Any())
                    {
                        MessageRepository messageRepository = new MessageRepository();

                        await messageRepository.CreateAllAsync(xr.Messages, false).ConfigureAwait(false);
                    }

                    if (xr.Dictionaries.Any())
                    {
                        DictionaryRepository dictionaryRepository = new DictionaryRepository();

                        await dictionaryRepository.CreateAllAsync(xr.Dictionaries, false).ConfigureAwait(false);
                    }

                    if (xr.MediaFiles.Any())
                    {
                        // Media in a record goes through the bulk import of the same handlers used
                        // for infrastructure and single media packets.
                        await mediaFilePacketHandler.HandleBulkImportAsync(xr.MediaFiles).ConfigureAwait(false);
                    }

                    if (xr.MediaAlbums.Any())
                    {
                        await albumPacketHandler.HandleBulkImportAsync(xr.MediaAlbums).ConfigureAwait(false);
                    }

                    MessagingCenter.Send(
                        new ItemImportedMessage(
                            XPacketType.PtRecordIndex,
                            envelope.Action,
                            id),
                        MessageNames.CommsRequestImportMessage);

                    return true;
                }
            }
            catch (Exception exc)
            {
                // The failure is shown to the user before being logged; returning false then fails
                // the archive.
                MessagingCenter.Send(
                    new PacketDecodeMessage(
                        "Failed to import incom records.",
                        0,
                        0,
                        true),
                    MessageNames.PacketDecodeMessage);

                LogService.Error("Failed processing singular packet: " + archive.Name, exc);
                return false;
            }
            finally
            {
                MessagingCenter.Send(
                    new PacketSyncMessage(
                        envelope.PacketType,
                        true,
                        SyncType.Import),
                    MessageNames.CommsRequestSyncProgressMessage);
            }
        }

        /// <summary>
        /// Follows the same flow as ProcessRecord for a bare record index without child data,
        /// differing only in the loaded state written.
        /// </summary>
        private async Task<bool> ProcessRecordIndex(Envelope envelope, SecureArchiveEntry archive)
        {
            try
            {
                LogService.Debug(string.Format("Processing record index {0}: {1}", envelope, envelope.Id));

                MessagingCenter.Send(
                    new PacketSyncMessage(
                        envelope.PacketType,
                        false,
                        SyncType.Import)
                    {
                        ActionType = envelope.Action
                    },
                    MessageNames.CommsRequestSyncProgressMessage);

                RecordIndexRepository indexRepository = new RecordIndexRepository();

                if (envelope.Action == XAction.Delete)
                {
                    RecordIndex local = await indexRepository.ReadByServerIdAsync(envelope.Id.ToIntInvariant())
                        .ConfigureAwait(false);

                    if (local != null)
                    {
                        int recordIndexId = local.RecordIndexId;

                        await indexRepository.DeleteAsync(recordIndexId).ConfigureAwait(false);

                        MessagingCenter.Send(
                            new ItemImportedMessage(
                                XPacketType.PtRecordIndex,
                                envelope.Action,
                                recordIndexId),
                            MessageNames.CommsRequestImportMessage);
                    }

                    return true;
                }

                using (MemoryStream mem = new MemoryStream())
                {
                    archive.WriteTo(mem);

                    mem.Seek(0, SeekOrigin.Begin);

                    XRecordIndex xRecordIndex = XRecordIndex.Parser.ParseFrom(mem);

                    int id;

                    RecordIndex recordIndex = await indexRepository.ReadByServerIdAsync(xRecordIndex.RecordID)
                        .ConfigureAwait(false);

                    if (recordIndex == null)
                    {
                        if (!string.IsNullOrEmpty(xRecordIndex.TempRecordID))
                        {
                            recordIndex = await indexRepository
                                .ReadByTempIdAsync(new Guid(xRecordIndex.TempRecordID)).ConfigureAwait(false);
                        }
                    }

                    if (recordIndex == null)
                    {
                        // New indexes start as Light, marking only summary data as present.
                        id = await indexRepository.CreateAsync(
                                xRecordIndex,
                                RecordLoadedState.Light)
                            .ConfigureAwait(false);
                    }
                    else
                    {
                        id = recordIndex.RecordIndexId;

                        // An existing record keeps its LoadedState, so a record already Full is
                        // not downgraded by an index update.
                        await indexRepository.UpdateAsync(
                                xRecordIndex,
                                recordIndex.LoadedState)
                            .ConfigureAwait(false);
                    }

                    MessagingCenter.Send(
                        new ItemImportedMessage(
                            XPacketType.PtRecordIndex,
                            envelope.Action,
                            id),
                        MessageNames.CommsRequestImportMessage);

                    return true;
                }
            }
            catch (Exception exc)
            {
                LogService.Error("Failed processing singular packet: " + archive.Name, exc);
                return false;
            }
            finally
            {
                MessagingCenter.Send(
                    new PacketSyncMessage(
                        envelope.PacketType,
                        true,
                        SyncType.Import),
                    MessageNames.CommsRequestSyncProgressMessage);
            }
        }

        /// <summary>
        /// Stores a file entry through FileRepository with the data key text, marks a matching
        /// ServerFile as sent, and announces the file. Errors are logged but still return true, so
        /// a file entry never marks its archive as failed.
        /// </summary>
        private async Task<bool> ProcessFile(Envelope envelope, SecureArchiveEntry archive, string dataKey)
        {
            try
            {
                LogService.Debug(string.Format("Processing file {0}: {1}", envelope, envelope.Id));

                MessagingCenter.Send(
                    new PacketSyncMessage(
                        envelope.PacketType,
                        false,
                        SyncType.Import),
                    MessageNames.CommsRequestSyncProgressMessage);

                // The stored name is the last underscore segment of the entry name: with four
                // segments it is the fourth, while with three it is the same text as envelope.Id.
                string fileName = archive.Name.Split('_').Last();

                FileRepository fileRepository = new FileRepository();

                await fileRepository.StoreFileAsync(
                        archive,
                        fileName,
                        fileSystemService.GetFileStorageDirectory(),
                        dataKey,
                        true)
                    .ConfigureAwait(false);

                ServerFile serverFile = await fileRepository.GetServerFileAsync(fileName);

                // A ServerFile record is optional; only when one exists is its SentToServer flag
                // set and saved.
                if (serverFile != null)
                {
                    serverFile.SentToServer = true;

                    await fileRepository.UpdateServerFileAsync(serverFile);
                }

                MessagingCenter.Send(
                    new FileImportedMessage(fileName),
                    MessageNames.FileImportedMessage);

                return true;
            }
            catch (Exception exc)
            {
                LogService.Error("Failed processing singular packet: " + archive.Name, exc);
                return true;
            }
            finally
            {
                MessagingCenter.Send(
                    new PacketSyncMessage(
                        envelope.PacketType,
                        true,
                        SyncType.Import),
                    MessageNames.CommsRequestSyncProgressMessage);
            }
        }

        /// <summary>
        /// Only ForceRefresh and ForceShutdown are acted on; other states are ignored and do not
        /// overwrite a pending one.
        /// </summary>
        private void OnCommsControlMessage(CommsControlMessage message)
        {
            if (message.ControlState == ControlState.ForceRefresh
                || message.ControlState == ControlState.ForceShutdown)
            {
                LogService.Debug("Received control state: " + message.ControlState);

                controlState = message.ControlState;

                // Runs on the messaging thread. While a decode pass is running, the state is kept
                // and applied when that pass ends, or by ProcessPacketsAsync if still not Normal.
                if (!isProcessingPackets)
                {
                    ProcessControlledState();
                }
            }
        }

        /// <summary>
        /// A state message flagging undecrypted packets starts a pass; while one is running, Start
        /// only sets stillTrying and returns at the guard.
        /// </summary>
        private void OnDataCollectorStateMessage(DataCollectorStateMessage message)
        {
            if (message.ArePacketsYetToDecrypt)
            {
                Start();
            }
        }

        /// <summary>
        /// Passes true to TeardownDirectories only for ForceShutdown, then resets the state so each
        /// request is applied once.
        /// </summary>
        private void ProcessControlledState()
        {
            LogService.Debug("Processing control state: " + controlState);

            DirectoryHelper directoryHelper = new DirectoryHelper();

            directoryHelper.TeardownDirectories(controlState == ControlState.ForceShutdown);

            controlState = ControlState.Normal;
        }

        /// <summary>
        /// Sends a media packet to the handler matching its action: Insert and Update read the
        /// stream, Delete uses the key. Only a handler result of exactly 1 counts as success; any
        /// other action leaves result at 0 and returns false.
        /// </summary>
        private async Task<bool> ProcessGenericItem<TPacket>(
            IPacketHandler<TPacket> packetHandler,
            XAction action,
            string fileName,
            Stream stream)
                where TPacket : Google.Protobuf.IMessage
        {
            int result = 0;

            switch (action)
            {
                case XAction.Insert:
                    result = await packetHandler.HandleInsertAsync(stream).ConfigureAwait(false);
                    break;

                case XAction.Update:
                    result = await packetHandler.HandleUpdateAsync(stream).ConfigureAwait(false);
                    break;

                case XAction.Delete:
                    result = await packetHandler.HandleDeleteAsync(fileName).ConfigureAwait(false);
                    break;
            }

            return result == 1;
        }

        /// <summary>
        /// Removes a record group by its server id; when CanWeSeeThisRecordAsync reports the
        /// current user can no longer see the linked record, that record is deleted locally and
        /// announced. Returns true unless an exception escapes.
        /// </summary>
        private async Task<bool> ClearRecordGroup(int serverRecordGroupId)
        {
            LogService.Debug("Removing record group " + serverRecordGroupId);

            RecordIndexRepository indexRepository = new RecordIndexRepository();
            RecordGroupRepository recordGroupRepository = new RecordGroupRepository();

            // Loaded before the delete, since the link's RecordIndexId is still needed after its
            // row is gone.
            RecordGroup recordGroup = await recordGroupRepository.LoadByServerIdAsync(serverRecordGroupId)
                .ConfigureAwait(false);

            await recordGroupRepository.DeleteAsync(serverRecordGroupId).ConfigureAwait(false);

            if (recordGroup != null
                && !await recordGroupRepository.CanWeSeeThisRecordAsync(
                        SessionStateManager.Current.CurrentUser.UserId,
                        recordGroup.RecordIndexId)
                    .ConfigureAwait(false))
            {
                // The record index is deleted by the local id held in the group link, and the
                // notice uses that same local id.
                await indexRepository.DeleteAsync(recordGroup.RecordIndexId).ConfigureAwait(false);

                MessagingCenter.Send(
                    new ItemImportedMessage(
                        XPacketType.PtRecordIndex,
                        XAction.Delete,
                        recordGroup.RecordIndexId),
                    MessageNames.CommsRequestImportMessage);
            }

            return true;
        }

        /// <summary>
        /// Removes a user group, then deletes each of its removed records that
        /// CanWeSeeThisRecordAsync reports the current user cannot see, announcing every deletion.
        /// Returns true unless an exception escapes.
        /// </summary>
        private async Task<bool> ClearUserGroup(int userGroupId)
        {
            LogService.Debug("Removing user group " + userGroupId);

            UserGroupRepository userGroupRepository = new UserGroupRepository();
            RecordIndexRepository indexRepository = new RecordIndexRepository();
            RecordGroupRepository recordGroupRepository = new RecordGroupRepository();

            // The affected records are read while the user group is still stored, before the
            // delete below.
            IEnumerable<RecordIndex> removedRecords = await userGroupRepository.ReadRemovedRecordsAsync(userGroupId)
                .ConfigureAwait(false);

            await userGroupRepository.DeleteAsync(userGroupId);

            foreach (RecordIndex removedRecord in removedRecords)
            {
                bool canSee = await recordGroupRepository.CanWeSeeThisRecordAsync(
                        SessionStateManager.Current.CurrentUser.UserId,
                        removedRecord.RecordIndexId)
                    .ConfigureAwait(false);

                if (canSee)
                {
                    continue;
                }

                // Records still visible were skipped above, so only records the user has lost
                // access to are deleted here.
                await indexRepository.DeleteAsync(removedRecord.RecordIndexId).ConfigureAwait(false);

                MessagingCenter.Send(
                    new ItemImportedMessage(
                        XPacketType.PtRecordIndex,
                        XAction.Delete,
                        removedRecord.RecordIndexId),
                    MessageNames.CommsRequestImportMessage);
            }

            return true;
        }

        /// <summary>
        /// Holds the three fields CheckFileName parses from an entry name; Id stays text because
        /// the cases read it as an integer, a Guid or a media key.
        /// </summary>
        private sealed class Envelope
        {
            public XPacketType PacketType { get; set; }

            public XAction Action { get; set; }

            public string Id { get; set; }
        }
    }
}
