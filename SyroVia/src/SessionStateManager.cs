#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SyroVia.Common;
using SyroVia.Comms;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.IO;
using SyroVia.Localisation;
using Dalrinor.CommsWebService;
using SyroVia.Messages;
using Xamarin.Forms;
using Dalrinor.Expressions;
using SyroVia.Views;
using SyroVia.ViewModels;

#endregion

namespace SyroVia
{
    public sealed partial class SessionStateManager
    {
        #region Private Fields
        private readonly Debounce backgroundTimer = new Debounce();
        private readonly Guid connectionId = new Guid("e08ba3ad-e284-4d98-9b5c-3861e431c9de");
        private static readonly object padlock = new object();
        private CancellationTokenSource tokenSource;
        private RecordIndex currentRecord;
        private readonly DirectoryHelper directoryHelper;
        private readonly IFileSystemService fileSystem;
        private bool checkForUpdate;
        private readonly IncomingHandler incomingHandler;
        private static SessionStateManager current;
        private string pendingFile;
        private string pendingQrCode;
        private SessionState previousState;
        private DateTime? processingBegan;
        private string qrCode = string.Empty;
        private SessionState sessionStateBeforeBackground;
        private DateTime markedInactiveTime;
        private string PendingDynamicLink;
        #endregion
        #region ctor
        private SessionStateManager()
        {
            fileSystem = DependencyService.Get<IFileSystemService>(DependencyFetchTarget.NewInstance);
            directoryHelper = new DirectoryHelper();
            incomingHandler = new IncomingHandler();
            SubscribeToMessages();

        }
        #endregion

        #region Public Fields
        public static SessionStateManager Current
        {
            get
            {
                if (current is null)
                {
                    lock (padlock)
                    {
                        if (current is null)
                        {
                            current = new SessionStateManager();
                        }
                    }
                }
                return current;
            }
        }
        public bool IsBackgrounded { get; set; }

        public bool IsPendingDynamicLink { get; set; }
        #endregion

        #region Internal Fields
        internal Form CurrentForm { get; set; }
        internal int? CurrentFormDataId { get; set; }
        internal bool LoadingMedia { get; set; }
        internal bool AppSwitch { get; set; }

        public event EventHandler<EventArgs<RecordIndex>> CurrentRecordChanged;

        public RecordIndex CurrentRecord
        {
            get => currentRecord;

            private set
            {
                if (currentRecord != value)
                {
                    LogService.Debug("Current Record Set");

                    currentRecord = value;
                    CurrentRecordChanged?.Invoke(this, new EventArgs<RecordIndex>(value));
                }

            }
        }

        internal CurrentUser CurrentUser { get; private set; } = new CurrentUser();
        public string CurrentUserName => CurrentUser.UserName;
        internal DataState DataState { get; private set; }
        internal SessionState SessionState { get; set; }
        internal ExternalFile CurrentExternalFile { get; private set; }
        #endregion
        #region Public Methods

        private bool DataInInitialisedState => SessionState == SessionState.WaitingForData ||
                                                      SessionState == SessionState.Activating ||
                                                      SessionState == SessionState.WaitingForSecurity;

        public async Task<bool> CheckCanLeaveCurrentViewAsync()
        {
            switch (SessionState)
            {
                case SessionState.Start:
                case SessionState.WaitingForSecurity:
                case SessionState.WaitingForPin:
                case SessionState.WaitingForData when DataState != DataState.ProcessingData:
                case SessionState.NoCommsInfo:
                    {
                        return true;
                    }
#if FOREIGN_SESSION_STATES // states of another product's session model; SessionState has none of them
                case SessionState.ServerResetInProgress:
                case SessionState.ShuttingDown:
                case SessionState.PinLockout:
                case SessionState.SecurityFault:
#endif
                case SessionState.Activating:
                    {
                        LogService.Info($"Invalid Navigation away from View with SessionState: {SessionState}");
                        return false;
                    }
                case SessionState.WaitingForData:
                case SessionState.Running:
                case SessionState.CommsOnly:
                    {
#if FOREIGN_SHELL_NAVIGATION // AppShell exists nowhere; leaving a view asks about unsaved changes (ConfirmUnsavedChangesAsync)
                        var viewModel = (AppShell)Application.Current.MainPage;
                        await viewModel.GoToAsync("//form");
                        return false;
#endif
                        return await ConfirmUnsavedChangesAsync();
                    }
            }

            return false;
        }

#if DUPLICATE_OF_SSM_START_AND_RESET // built copy: StartSessionAsync in SessionStateManager.StartAndReset.cs
        internal async Task StartSessionAsync(bool force)
        {
            LogService.Debug("StartSession State: " + SessionState);
            if (SessionState != SessionState.WaitingForPin && !force) return;
            if (force) UpdateSessionState(SessionState.Activating);

            NavigationService.Current.NavigateOnMainThread(typeof(PinView));
        }
#endif

        public async Task RecordError(string errorMessage, string additionalContext, bool isSystemReport, bool includeLogs)
        {
#if FOREIGN_LOG_UPLOAD // LogService has no SubmitLogsAsync and ErrorReport no LogKey; ErrorReportRepository.Save includes the logs itself
            long logKey = 0;
            if (includeLogs)
            {
                logKey = await new LogService().SubmitLogsAsync(CurrentUser.UserName);
            }
#endif
            var report = new ErrorReport()
            {
                ErrorMessage = errorMessage,
                AdditionalContext = additionalContext,
                Timestamp = DateTime.UtcNow,
#if FOREIGN_LOG_UPLOAD
                LogKey = logKey
#endif
            };

            await new ErrorReportRepository().Save(report
                , isSystemReport
                , includeLogs);
        }

#if DUPLICATE_OF_SSM_START_AND_RESET // built copy: ResetSession in SessionStateManager.StartAndReset.cs
        internal async Task ResetSession(string message, ControlState controlState = ControlState.Normal)
        {

            SessionState = SessionState.ServerResetInProgress;
            UpdateDataState(DataState.WaitingForData);

            SetReadOnlyState(controlState);
            Guid? currentFormKey = null;
            var formView = NavigationService.Current.CurrentView as FormView;
            if (formView?.BindingContext is FormViewModel vm)
            {
                currentFormKey = vm.FormKey;
            }

            await MessageService.Current.FireBackgroundNoticeAsync(message).DisableAwait();

            if (controlState != ControlState.ReadOnlyRefresh)
            {
                await Task.Delay(30000).DisableAwait(); //give field engineer 30 seconds to read
                await MessageService.Current.FireBackgroundNoticeAsync(AppResources.ApplicationReset).DisableAwait();
                await Task.Delay(5000).DisableAwait(); //give field engineer 5 seconds to read
                await GlobalSettings.PurgeDatabaseAsync().DisableAwait();
                System.IO.File.Delete(fileSystem.GetFileWritePath("assets", "security.xp"));
                System.IO.File.Delete(fileSystem.GetFileWritePath("assets", "settings.xp"));
                AppSettings.Reset();
            }
            CurrentRecord = null;

            var configurationRepository = new ConfigurationRepository();
            var config = await configurationRepository.LoadAsync().DisableAwait();
            config.OutstandingPackets.Clear();
            await configurationRepository.SaveAsync(config, null).DisableAwait();

            directoryHelper.TeardownData();

            NavigationService.Current.NavigationStack.Clear();

            if (controlState != ControlState.ReadOnlyRefresh)
            {
                NavigationService.Current.CurrentView = null;
                GlobalSettings.IsDeactivated = true;
                _ = CommsService.Current.Shutdown().DisableAwait();
            }

            NavigationService.Current.NavigateOnMainThread(typeof(LogonView));

            if (currentFormKey != null)
            {
                Task.Delay(250).ContinueWith(delegate
                {
                    MessagingCenter.Send<FormLoadMessage>(
                        sender: new FormLoadMessage(currentFormKey.Value, false, default, default),
                        message: "CommsServiceFormLoad");
                }).DisableAwait();
            }
        }
#endif


#if DUPLICATE_OF_SSM_ACTIVATION // built copy: RefreshData in SessionStateManager.Activation.cs
        internal void RefreshData()
        {
            ThreadHelper.RunOnMainThread(() =>
            {
                var dataContext = (App.Current.MainPage as ViewModelNavigation)?.BindingContext as WebFormViewModel;
                if (dataContext is null) return;
                dataContext.Data.LookupValues.AddRange(new LookupIndex());
            });

        }
#endif

#if DUPLICATE_OF_SSM_START_AND_RESET // built copy: SwapViewAsync in SessionStateManager.StartAndReset.cs
        internal async Task SwapViewAsync()
        {
            if (NavigationService.Current.CurrentView is not FormView formView) return;
            if (formView.BindingContext is not FormViewModel formVm) return;
            if (formVm.CurrentRecordIndexId.HasValue)
            {
                var newRecord = await new RecordIndexRepository().LoadAsync(formVm.CurrentRecordIndexId.Value).DisableAwait();
                await ChangeCurrentRecordAsync(newRecord).DisableAwait();
            }
            formVm.SwapControls();
            await formVm.LoadContentsAsync(formVm.CurrentPanelId).DisableAwait();
        }
#endif
        internal void StartSignIn(bool force)
        {
            LogService.Debug("StartSignIn State: " + SessionState);
            if (SessionState == SessionState.WaitingForPin || force)
            {
                if (force) SetSessionState(SessionState.Activating);
                NavigationService.Current.NavigateOnMainThread(typeof(PinView));
            }
        }

#if DUPLICATE_OF_SSM_PIN_AND_SLEEP // built copy: CheckPinAsync in SessionStateManager.PinAndSleep.cs
        internal async Task<Result> CheckPinAsync(string userEntry)
        {
            var repository = new ConfigurationRepository();
            var configuration = await repository.LoadAsync().DisableAwait();

            if (configuration.PinSum != null && configuration.PinSum.Equals(CalculateChecksum(userEntry)))
            {
                configuration.PinErrorCount = 0;
                configuration.PinDate = DateTime.UtcNow;
                await repository.SaveAsync(configuration).DisableAwait();

                return new Result { Status = ResultStatus.Success };

            }

            configuration.PinErrorCount++;
            if (configuration.PinErrorCount >= configuration.MaxPinErrors)
            {
                configuration.PinErrorCount = 0;

                await repository.SaveAsync(configuration).DisableAwait();

                await StartActivation(true);

                return new Result
                {
                    Language = LanguageService.PinRejectedMessage,
                    Status = ResultStatus.ActivationRestart
                };
            }

            await repository.SaveAsync(configuration).DisableAwait();

            return new Result
            {
                Language = LanguageService.WrongPinMessage,
                Status = ResultStatus.Error
            };

        }
#endif
        internal async Task<bool> UpdateLocalSecurityPacket(string newPin, string originalPin)
        {
#if FOREIGN_SEED_MODEL // seed repository, decoder factory and CryptographicData exist nowhere; the user token is re-keyed by AuthoriseCommsAsync (.CommsAndImports)
            var seedRepository = new SeedRepository();
            var outstandingPackets = CurrentUser.OutstandingPackets;
            var formKeys = outstandingPackets.Any() ?
                string.Join(",", outstandingPackets.Select(a => $"'{a}'"))
                : "";
            var seeds = await seedRepository.GetExpressionDecoderSeedsAsync(formKeys).DisableAwait();

            var decoderFactory = DecoderFactory.GetInstance();
            decoderFactory.Destroy();

            foreach (var seedEncryptionGroup in seeds.GroupBy(g => g.Key, g => g.Seed))
            {
                using var newKey = CryptographicData.Create(newPin, seedEncryptionGroup.ToList());
                var newEncodedKey = Convert.ToBase64String(newKey.GetKeyHash(), Base64FormattingOptions.None);
                var updatedSeeds = seeds.Where(g => g.Key == seedEncryptionGroup.Key).Select(s =>
                {
                    s.EncodedKey = newEncodedKey;
                    return s;
                });
                await seedRepository.UpdateSeedsAsync(updatedSeeds).DisableAwait();

            }

            CryptographicData.CrossLoadSeeds(CurrentUser.SecurityHash, newPin,
                seeds.GroupBy(g => g.Key, g => g.Seed).ToList());
            
            return true;
#endif
            return await AuthoriseCommsAsync(originalPin, newPin).ConfigureAwait(false);

        }

        internal async Task AddRecordAsync(IDictionary<string, object> data = null, int recordTypeId = 0)
        {
            var repo = new RecordIndexRepository();
            
#if FOREIGN_RECORD_LOCKING // panels, creators, lock modes and record changes of another product's record model exist nowhere
            panelId = panelId == 0 ? CurrentRecord.Panels.First(p => p.IsVisible).Id : panelId; 

            var panel = CurrentRecord.Panels.FirstOrDefault(s => s.Id == panelId);
            if (panel is null) return;

            if (!CurrentUser.SystemAdministrator && CurrentRecord.CreationControlModeEnum == CreationControlMode.SpecifiedUsers)
            {
                var creator = panel.Creators.FirstOrDefault(c => c.UserId == CurrentUser.UserId);

                if (creator == null)
                {
                    await MessageService.Current.DisplayAlertAsync("No over-ride set", "Creator has not specified permissions for this action.  Do so in the Portal and will apply the next time the current user logs on.", AppResources.Ok);
                    return;
                }
            }

            if (!CurrentUser.SystemAdministrator)
            {
                if (!panel.CreateEnabled)
                {
                    await MessageService.Current.DisplayAlertAsync("Not available", "Creator has not enabled creation of records for this user (using the parameter creator override) or globally (using the creation parameter against the cabinet), or the enabled dates for this user have expired.", AppResources.Ok);
                    return;
                }
                //check fora control mode exceptions at panel level
                var hasGalleryLockException = (currentRecord.LockMode == LockMode.Open
                                     || (currentRecord.LockMode == LockMode.LockedWhenCommitted && !currentRecord.IsFrozen)
                                     || (currentRecord.LockMode == LockMode.LockedWhenFrozen && !currentRecord.IsFrozen)) &&
                                        (panel.CreationControlModeEnum == CreationControlMode.Exception
                                         && panel.GalleryLockMode == GalleryLockMode.LimitedTo)
                                     && currentRecord.LockMode != LockMode.LockedWhenFrozen;
                if (currentRecord.LockMode == LockMode.LockedWhenApproved
                    || currentRecord.LockMode == LockMode.LockedByForm
                    || (currentRecord.LockMode == LockMode.LockedWhenFrozen && currentRecord.IsFrozen)
                    || (currentRecord.LockMode == LockMode.LockedWhenCommitted && currentRecord.IsFrozen)
                     || hasGalleryLockException)
                {
                    await MessageService.Current.DisplayAlertAsync("Not available", "Record is locked", AppResources.Ok);
                    return;
                }
            }

            var changes = new List<RecordIndexChanges>();

            var newRecord = await repo.AddAsync(CurrentRecord, new RecordIndex(), CurrentUser.UserId).DisableAwait();

            if (panel.PhotoOverride)
            {
                newRecord.PanelCameraIds = $"{panel.Id}";
                changes.Add(new RecordIndexChanges
                {
                    RecordIndexId = newRecord.Id,
                    ChangeTypeEnum = ChangeType.PhotoOverride,
                    PropertyName = "PhotoOverride",
                    PropertyLabel = "Allow Photos",
                    Value = $"Panel:{panel.PanelLabel}"
                });
            }
            if (panel.ThumbnailOverride)
            {
                newRecord.ThumbnailEnabled = true;
                changes.Add(new RecordIndexChanges
                {
                    RecordIndexId = newRecord.Id,
                    ChangeTypeEnum = ChangeType.ThumbnailOverride,
                    PropertyName = "ThumbnailPanelId",
                    PropertyLabel = "Panel Thumbnail Image",
                    Value = $"Panel:{panel.PanelLabel}"
                });
            }
            if (data?.Keys.Any() == true)
            {
                changes.AddRange(await ApplyOverrideChangesAsync(newRecord.Id, newRecord, data, panel.PanelLabel).DisableAwait());
            }
            if (changes.Any() && newRecord.IsCommitted) changes.Add(new RecordIndexChanges
            {
                RecordIndexId = newRecord.Id,
                ChangeTypeEnum = ChangeType.RecordCommit,
                PropertyName = "IsCommitted",
                Value = "True"
            });

            await repo.UpdateAsync(newRecord, panel.Id).DisableAwait();

            if (changes.Any()) await repo.SaveChangesAsync(CurrentUser.UserName, changes.ToArray()).DisableAwait();
#endif
            var newRecord = new RecordIndex { RecordTypeId = recordTypeId, TempRecordIndexId = Guid.NewGuid() };
            await repo.CreateAsync(newRecord).ConfigureAwait(false);

            await ChangeCurrentRecordAsync(newRecord).ConfigureAwait(false);
            

        }

        internal async Task<bool> ChangeCurrentRecordAsync(RecordIndex record, bool remember = true)
        {
            var repo = new RecordIndexRepository();

            var newRecord = await repo.LoadAsync(record.RecordIndexId).ConfigureAwait(false);
            if (newRecord is null) return false;

            CurrentRecord = newRecord;

            if (remember)
            {
                AppSettings.RecordIndexId = newRecord.RecordIndexId;
            }
            else
            {
                AppSettings.ServerRecordIndexId = newRecord.ServerRecordIndexId;
            }

            await repo.UpdateAsync(CurrentRecord).ConfigureAwait(false);

            return true;

        }

        internal async Task ChangeCurrentRecordAsync(RecordIndex record, Guid formKey, bool forceRefresh)
        {
            await ChangeCurrentRecordAsync(record).ConfigureAwait(false);
            MessagingCenter.Send(new ChangeWorkflowMessage(formKey, forceRefresh, CurrentRecord.RecordIndexId), nameof(ChangeWorkflowMessage));
        }

        internal Task DeactivateDeviceAsync()
        {
            return LogoutAsync(true);
        }

        internal async Task FetchRecordAsync(RecordIndex record, Guid? formKey = null)
        {
            await ChangeCurrentRecordAsync(record).ConfigureAwait(false);
#if FOREIGN_TOAST_SERVICE // MessageService toasts, bulk-load settings and a settable CurrentView exist nowhere
            var toastDelay = AppSettings.ToastDelay;
            var message = $"{AppResources.NameRecord} '{record.Name}'";
            if (AppSettings.PersistRecordIndexId)
            {
                message += $" {AppResources.PersistedRecordMessage}";
            }
            _ = MessageService.Current.FireBackgroundNoticeAsync(message, toastDelay).DisableAwait();

            if (NavigationService.Current.CurrentView is PinView)
            {
                NavigationService.Current.CurrentView = null;
                if (!AppSettings.BulkLoadOnActivation)
                {
                    NavigationService.Current.NavigateOnMainThread(typeof(LogonView));
                }
                return;
            }
#endif
            NavigationService.Current.NavigateOnMainThread(typeof(FormView), new Dictionary<string, object>
            {
                {FormViewModel.ArgumentNames.FormId, formKey}
            });
        }

        internal async Task FinishedProcessingAsync()
        {
#if FOREIGN_PACKET_QUEUE // ConfigurationRepository.LoadAsync with OutstandingPackets and ShowTraceIfAppropriateAsync exist nowhere
            var repo = new ConfigurationRepository();
            var config = await repo.LoadAsync().DisableAwait();
            if (!config.OutstandingPackets.Any())
            {
                await ShowTraceIfAppropriateAsync(false);
#endif
                tokenSource?.Cancel();
                processingBegan = null;
                UpdateDataState(DataState.Ready);
#if FOREIGN_PACKET_QUEUE
            }
#endif
            await InitialiseSessionState(false).ConfigureAwait(false);
        }

#if DUPLICATE_OF_SSM_PIN_AND_SLEEP // built copy: OnResume in SessionStateManager.PinAndSleep.cs
        internal async Task OnResume()
        {
            var communicationService = CommsService.Current;
            communicationService.OnResume();
            await CheckServerAvailable();
        }
#endif



#if DUPLICATE_OF_SSM_PIN_AND_SLEEP // built copy: OnSleep in SessionStateManager.PinAndSleep.cs
        internal async Task OnSleep()
        {
            if (IsBackgrounded) return;

            IsBackgrounded = true;
            if (backgroundTimer.IsActive)
            {
                backgroundTimer.ResetCancellationToken();
            }

            var communicationService = CommsService.Current;
            communicationService.OnSleep();

            await LogoutAsync(false);
        }
#endif

        internal async Task LogoutAsync(bool deactivate)
        {
#if FOREIGN_COMMS_SERVICE // CommsService.Current and ConfigurationRepository.LoadAsync/SaveAsync exist nowhere; ClearSession (.Messages) logs out
            var communicationService = CommsService.Current;
            if (!deactivate)
            {
                if (communicationService.IsProxyConnected) await communicationService.Disconnect();
            }

            await communicationService.Shutdown();

            CurrentRecord = null;

            var isPinLocked = false;
            if (!deactivate)
            {
                var tenantRepository = new ConfigurationRepository();
                var config = await tenantRepository.LoadAsync().DisableAwait();
                config.PinDate = DateTime.MinValue;
                isPinLocked = config.IsPinLockedOut();
                var existingDate = config.ApplicationAccessDateTimeUTC;
                await tenantRepository.SaveAsync(config, CurrentUserName, new ConfigurationUpdates { ApplicationAccessDateTimeUTC = existingDate }).DisableAwait();
            }

            if (deactivate || !isPinLocked)
            {
                NavigationService.Current.NavigateOnMainThread(typeof(LogonView));
            }
#endif
            await ClearSession(deactivate);
        }

        public Common.Result ActivateServerCodeAsync(string url, string token)
        {
            LogService.Info($"{nameof(ActivateServerCodeAsync)}: {SessionState}");
            if (SessionState != SessionState.Activating)
                return new Common.Result
                {
                    Message = AppResources.ApplicationError,
                    Status = ResultStatus.Error
                };

            LogService.Debug("Activation requested");
            AppSettings.ActivationToken = token;
            AppSettings.PrimaryUrl = url;

            SetSessionState(SessionState.WaitingForSecurity);
            previousState = SessionState.WaitingForSecurity;

            EstablishTimeOutHandler();
            MessagingCenter.Send(new CommsStartMessage(true), Constants.AppMessage.StartComms);

            return new Common.Result
            {
                Status = ResultStatus.Success
            };
        }

        public async Task ActivateQrCodeAsync(string pendingQrCode)
        {
            SetSessionState(SessionState.Activating);

            var qrResultMessage = await ScanQrAsync(pendingQrCode).ConfigureAwait(false);
            if (qrResultMessage.Status != ResultStatus.Success)
            {
                if (qrResultMessage.Status == ResultStatus.CancelledLogin) return;
                await DialogService.DisplayAlert(string.Empty, qrResultMessage.Message, AppResources.OK).ConfigureAwait(false);
                await Task.Delay(5000).ConfigureAwait(false);
                await ResetSession(qrResultMessage.Message).ConfigureAwait(false);
                return;
            }

            AppSettings.IsFirstActivationAttempt = false;

            SetSessionState(SessionState.WaitingForSecurity);

            StartSignIn(true);
            try
            {
                await DialogService.DisplayAlert(string.Empty, AppResources.ActivationSuccessful, AppResources.OK).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                LogService.Error(e.Message, e);
            }
        }

        public async Task ActivateDynamicLinkAsync(string activationCode)
        {
            var qrResultMessage = await ScanQrAsync(activationCode).ConfigureAwait(false);
            if (qrResultMessage.Status != ResultStatus.Success)
            {
                if (qrResultMessage.Status == ResultStatus.CancelledLogin) return;
                await DialogService.DisplayAlert(string.Empty, qrResultMessage.Message, AppResources.OK).ConfigureAwait(false);
                await Task.Delay(5000).ConfigureAwait(false);
                await ResetSession(qrResultMessage.Message).ConfigureAwait(false);
                return;
            }

            AppSettings.IsFirstActivationAttempt = false;

            try
            {
                await DialogService.DisplayAlert(string.Empty, AppResources.ActivationSuccessful, AppResources.OK).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                LogService.Error(e.Message, e);
            }
        }


#if FOREIGN_EXTERNAL_FILE // ExternalFile.PopulateFromDevice, IFileSystemService.DeleteFile and FileExportMessage exist nowhere
        public async Task AttachFileAsync(string pendingFile)
        {
            var file = new ExternalFile(pendingFile).PopulateFromDevice();
            CurrentExternalFile = file;
            await Task.Run(() => fileSystem.DeleteFile(this.pendingFile))
                .ContinueWith((result) => this.pendingFile = null).DisableAwait();

            MessagingCenter.Send(new FileExportMessage(), "FileExport");
        }
#endif

        public void ConsumeExternalFile()
        {
            CurrentExternalFile?.Dispose();
            CurrentExternalFile = null;
        }

        public List<string> GetPushNotificationTopics() =>
            new List<string>
            {
                "SyroViaTopic"
            };

        public void HandlePushNotification(IDictionary<string, object> data)
        {
            if (data.ContainsKey("gcm.notification.body"))
                return;

            var recordGuid = string.Empty;
            var identityGuid = string.Empty;

            if (data.ContainsKey("IdentityGuid") && data["IdentityGuid"] is string identityGuidString)
                identityGuid = identityGuidString;

            if (data.ContainsKey("RecordGuid") && data["RecordGuid"] is string guidString)
                recordGuid = guidString;

            if (string.IsNullOrEmpty(identityGuid) || string.IsNullOrEmpty(recordGuid))
                return;

            ThreadHelper.RunOnMainThread(async () =>
            {
                if (NavigationService.Current.CurrentView is FormView formView)
                {
                    if (!await DialogService.DisplayAlert("User Story", "Message received - continue?", AppResources.OK, AppResources.Cancel).ConfigureAwait(false)) return;
                }

                // A record not yet on the device is requested from comms instead.
                var record = await new RecordIndexRepository().ReadByTempIdAsync(new Guid(recordGuid)).ConfigureAwait(false);
                if (record is null)
                {
                    MessagingCenter.Send(new CommsRequestRecordsMessage(), MessageNames.CommsRequestIndividualRecordMessage);
                    return;
                }
                await ChangeCurrentRecordAsync(record).ConfigureAwait(false);

                NavigationService.Current.NavigateOnMainThread(typeof(FormView), new Dictionary<string, object> { { FormViewModel.ArgumentNames.FormId, new Guid(identityGuid) } });
                MessagingCenter.Send(new ChangeWorkflowMessage(new Guid(identityGuid), false, CurrentRecord.RecordIndexId), nameof(ChangeWorkflowMessage));
#if FOREIGN_LOADING_DIALOG // ConnectionStateChangedMessage exists nowhere
                MessagingCenter.Send(default(ConnectionStateChangedMessage), "SendExceptionsService");
#endif
            });
        }

        internal void UpdateDataState(DataState state)
        {
            if (DataState == state) return;

            LogService.Debug("DataState Changed from " + DataState + " to: " + state);

            DataState = state;
            MessagingCenter.Send(new DataStateChangedMessage(DataState), "CommsServiceDataState");
        }

        internal void NotifyCertificateTrustFailure()
        {
            ThreadHelper.RunOnMainThread(() => DialogService.DisplayAlert(AppResources.Warning, AppResources.CertificateTrustWarning, AppResources.OK));
        }

        internal static string CalculateChecksum(string userName)
        {
            var sum = Encoding.ASCII.GetBytes(userName)
                .Aggregate(0, (first, second) => first + second);

            var intValue = sum < 1000 ? sum + 999 : sum;
            var value = intValue.ToString();
            return value.Substring(value.Length - 3);
        }
        #endregion

        #region Private Methods

#if FOREIGN_NETWORK_CHECK // DatabaseService, NoNetworkView and ControlState.ReadOnly exist nowhere
        private async Task<bool> CheckServerAvailable()
        {
            try
            {
                var configuration = await DatabaseService.Current.GetCurrentConfigurationAsync().DisableAwait();
                if (configuration.IsAirSyncRequired && !AppSettings.OverrideNetworkChecks)
                {
                    NavigationService.Current.NavigateOnMainThread(typeof(NoNetworkView));
                    return false;
                }
                if (NavigationService.Current.CurrentView is NoNetworkView)
                {
                    await ResetSession(AppResources.CertificateTrustWarning2, ControlState.ReadOnly);
                    return false;
                }
            }
            catch (Exception e)
            {
                ErrorHandler.HandleException(e);
                return false;
            }
            return true;
        }
#endif

        /// <summary>
        /// A stored PIN that is not accepted sends the user back to pairing, as with no pairing at all.
        /// </summary>
        private void RevertToScan()
        {
            NavigationService.Current.NavigateOnMainThread(typeof(WelcomeView));
            SetSessionState(SessionState.NoCommsInfo);
        }

        /// <summary>
        /// The stored record, looked up as CurrentRecordIndexDefault does; with none stored and records
        /// on the device, the user's first record.
        /// </summary>
        private Task<RecordIndex> GetLastForCompanyServerId(RecordIndexRepository repository, int recordCount)
        {
            return CurrentRecordIndexDefault(repository, recordCount > 0 ? 1 : 0);
        }

        /// <summary>
        /// Asks comms for the record downloads it has queued.
        /// </summary>
        private Task QueueForTransferAsync(int recordCount)
        {
            LogService.Debug($"Queue for transfer, records on device: {recordCount}");
            MessagingCenter.Send(new CommsRequestRecordsMessage(), MessageNames.CommsRequestIndividualRecordMessage);
            return Task.CompletedTask;
        }

        private void ShowPinEntry()
        {
            CurrentForm = null;
            NavigationService.Current.NavigateOnMainThread(typeof(PinView), new Dictionary<string, object> { { PinViewModel.ArgumentNames.Message, AppResources.EnterPinMessage } });
            SetSessionState(SessionState.WaitingForPin);
        }

        private Task<RecordIndex> CurrentRecordIndexDefault(RecordIndexRepository repository, int initialisationState) 
        {
            if (CurrentUser.ServerRecordIndexId != null)
                return repository.LoadCurrentAsync(CurrentUser.ServerRecordIndexId.Value);

            if (AppSettings.RecordIndexId != null)
                return repository.LoadAsync(AppSettings.RecordIndexId.Value);

            if (AppSettings.ServerRecordIndexId != null)
                return repository.LoadCurrentAsync(AppSettings.ServerRecordIndexId.Value);

            if (initialisationState == 1)
                return repository.LoadFirstAsync(CurrentUser.UserId);
            else
                return Task.FromResult<RecordIndex>(default);

        }

        private Task SetCurrentRecordAsync(RecordIndex record) 
        {
            CurrentRecord = record;
            var repo = new RecordIndexRepository();
            CurrentRecord.LastAccessDate = DateTime.UtcNow;
            return repo.UpdateAsync(CurrentRecord);
        }

#if FOREIGN_IDENTITY_FORMS // identity forms, screens and DecoderFactory exist nowhere
        private async Task LoadIdentityFormAsync(Guid? identityKey, int? panelId, IDictionary<string, object> selectedValues)
        {
            if (identityKey is null)
            {
                await MessageService.Current.DisplayAlertAsync(AppResources.UnableToAutomatchForm, AppResources.RegistrationFormNotAssigned, AppResources.Ok).DisableAwait();
                return;
            }

            await CurrentUser.FetchResources(identityKey.Value);
            var screenKeys = string.Join("', '", (CurrentUser?.Screens.Select(s => s.Key) ?? Enumerable.Empty<Guid>()).Union(new[] { identityKey.Value }));
            await new Dalrinor.Security.DatabaseService().FetchRemotePackets(screenKeys);
            var decoderFactory = DecoderFactory.GetInstance();
            decoderFactory.Destroy();
            await CheckPinsAndPanels(identityKey.Value, panelId);
            if (AppSettings.BulkLoadOnActivation)
            {
                var loadingDialog = new LoadingDialog();
                await loadingDialog.ShowAsync();
                await loadingDialog.DialogTask.DisableAwait();
            }

            if (CurrentForm != null)
            {
                MessagingCenter.Send(new SignInMessage(CurrentForm.FormKey),
                    "NavigationServiceSignIn");
            }
        }
#endif
#if FOREIGN_SHELL_NAVIGATION // needs NavigateToFormViewAsync (Shell routes)
        private Task ReportHungStateAsync() 
        {
            if (NavigationService.Current.CurrentView is WaitForDataView ||
                        DataState != DataState.Ready)
            {
                var repository = new ErrorReportRepository();
                var report = new ErrorReport
                {

                    ErrorMessage = AppResources.DataLoadFailed,
                    AdditionalContext = $"Hung state - DataState: {DataState}; Active View: {NavigationService.Current.CurrentView}",
                    Timestamp = DateTime.UtcNow
                };
                return repository.Save(report, true, true);

            }

            if (DataState == DataState.Ready && NavigationService.Current.CurrentView is not FormView)
            {
                backgroundTimer.ActionAfterDelayAsync(TimeSpan.FromSeconds(30), CheckHung);
                return NavigateToFormViewAsync(true);
            }
            return Task.CompletedTask;
        }
#endif
    
        internal void NotifyVersionUpdateAvailable (bool checkAgain)
        {
            if (!checkAgain && checkForUpdate) return;
#if FOREIGN_ALERT_DIALOG // AlertDialog and IFileSystemService.AppLocalFolder exist nowhere; the app's update prompt is UpdatePopup
            ThreadHelper.RunOnMainThread(() =>
            new AlertDialog(AppResources.UpdateAvailableWarning)
            .AddButton(AppResources.Details, () =>
                Xamarin.Essentials.Launcher.OpenAsync(new Uri(DependencyService.Get<IFileSystemService>().AppLocalFolder))
            ).Show());
#endif
            ThreadHelper.RunOnMainThread(() => NavigationService.Current.ShowPopup(new UpdatePopup(checkAgain)));
            checkForUpdate = !checkAgain;
        }

#if FOREIGN_DATABASE_SERVICE // DatabaseService, GlobalSettings and the initialisation settings exist nowhere; MonitorCommsState (.Messages) times out the security wait
        private async Task BackgroundTimerHandler()
        {
            await Task.Delay(1500);

            var configuration = await DatabaseService.Current.GetCurrentConfigurationAsync().DisableAwait();
            if (configuration.IsAirSyncRequired && !AppSettings.OverrideNetworkChecks)
            {
                await navigateToLogonView().DisableAwait();
                return;
            }

            await Task.Delay(TimeSpan.FromSeconds(AppSettings.InitialisationDelay));
            var timeout = DateTime.UtcNow.Subtract(TimeSpan.FromSeconds(AppSettings.InitialisationTimeout));
            var tenantRepository = new ConfigurationRepository();
            var recordRepository = new RecordIndexRepository();
            var hasRecords = await recordRepository.GetRecordCountAsync(CurrentUser.UserId).DisableAwait() > 0;
            
            if (configuration.MinimumVersion.FormatVersionToInt() >
                GlobalSettings.ApplicationVersion.FormatVersionToInt())
            {
                NotifyVersionUpdateAvailable(true);
                hasRecords = false;
            }
            
            var initState = 0;
            while (!hasRecords && initState != 3)
            {
                hasRecords = await recordRepository.GetRecordCountAsync(CurrentUser.UserId).DisableAwait() > 0;
                if (hasRecords) break;
                configuration = await tenantRepository.LoadAsync().DisableAwait();
                if (initState == 0)
                {
                    if (configuration.IsCreatedBefore(timeout))
                    {
                        initState = 1;
                    }
                }
                else if (initState == 1)
                {
                    if (AppSettings.DefaultRecordIndexId == -1 && AppSettings.ServerRecordIndexId == null)
                    {
                        initState = 3;
                        break;
                    }
                    if (await MessageService.Current.DisplayAlertAsync("app name", alertMessage: AppResources.NoUserRecord, okButtonText: AppResources.Ok, cancelButtonText: AppResources.Cancel).DisableAwait())
                    {
                        tokenSource = new CancellationTokenSource();
                        initState = 2;
                    }
                    else
                    {
                        await navigateToLogonView(true).DisableAwait();
                        return;
                    }
                }
                else
                {
                    await Task.Delay(250);
                }
            }

            await directoryHelper.SetupDirectories();
            var record = await CurrentRecordIndexDefault(recordRepository, initState);

            if (record is null)
            {
                await FirstTimeUserHandler();
            }
            else
            {
                await InitialiseDataModel(record, recordRepository, tenantRepository);
            }
        }
#endif

#if FOREIGN_DATABASE_SERVICE // serves BackgroundTimerHandler only
        private async Task FirstTimeUserHandler()
        {
            if (AppSettings.DefaultRecordIndexId != -1 && currentRecord is null)
            {
                ReturnToLogon();
                return;
            }
            if (SessionState != SessionState.WaitingForSecurity)
            {
                await navigateToLogonView(true).DisableAwait();
                return;
            }
            _ = MessageService.Current.FireBackgroundNoticeAsync("app name | " + AppResources.NewDeviceMessage).DisableAwait();
            ReturnToActivation();
            await navigateToLogonView().DisableAwait();
        }
#endif

#if FOREIGN_DATABASE_SERVICE // GlobalSettings and ActivationView exist nowhere
        private void ReturnToActivation()
        {
            GlobalSettings.IsDeactivated = true;
            tokenSource.Cancel();
            previousState = SessionState.InitialState;
            UpdateDataState(DataState.WaitingForData);
            if (NavigationService.Current.CurrentView is not ActivationView)
                NavigationService.Current.NavigateOnMainThread(typeof(ActivationView));
        }
#endif

#if FOREIGN_SHELL_NAVIGATION // NoNetworkView, Shell routes and ConnectionStateChangedMessage exist nowhere
        private async Task NavigateToFormViewAsync(bool checkHung)
        {
            if (checkHung && NavigationService.Current.CurrentView is FormView || NavigationService.Current.CurrentView is NoNetworkView)
            {
                return;
            }

            await NavigationService.Current.NavigateAsync("//form").DisableAwait();
            if (DataState == DataState.Resyncing)
            {
                MessagingCenter.Send(new ConnectionStateChangedMessage(), "SendExceptionsService");
            }
        }
#endif

#if FOREIGN_DATABASE_SERVICE // GlobalSettings and LogonView exist nowhere
        private void ReturnToLogon()
        {
            NavigationService.Current.CurrentView = null;
            GlobalSettings.IsDeactivated = true;
            tokenSource.Cancel();
            previousState = SessionState.InitialState;
            NavigationService.Current.NavigateOnMainThread(typeof(LogonView));
        }
#endif

#if FOREIGN_DATABASE_SERVICE // LogonView and ConfigurationRepository.LoadAsync exist nowhere
        private async Task navigateToLogonView(bool checkPinSettings = false)
        {
            if (NavigationService.Current.CurrentView is LogonView) return;
            var tenantRepository = new ConfigurationRepository();
            var configuration = await tenantRepository.LoadAsync();
            if (configuration.SecurityUpdated > DateTime.UtcNow || checkPinSettings &&
                configuration.PinDate > DateTime.UtcNow)
            {
                await BeginWaitingForTheCertainTimeAsync(configuration).DisableAwait();
            }
            NavigationService.Current.NavigateOnMainThread(typeof(LogonView));
        }
#endif

        private async void CheckHung()
        {
            if ((DataState == DataState.Ready || DataState == DataState.Empty) && NavigationService.Current.CurrentView is not FormView)
            {
                await Task.Delay(TimeSpan.FromSeconds(30));
                if (NavigationService.Current.CurrentView is WaitForDataView ||
                    DataState != DataState.Ready)
                {
                    var repository = new ErrorReportRepository();
                    var report = new ErrorReport
                    {

                        ErrorMessage = AppResources.DataLoadFailed,
                        AdditionalContext = $"Hung state after back button press.  DataState: {DataState}; NavigationService.Current.CurrentView = FormView",
                        Timestamp = DateTime.UtcNow
                    };
                    await repository.Save(report, true, true);
                }
                processingBegan = null;
            }
        }

        private void EstablishTimeOutHandler()
        {
            tokenSource = new CancellationTokenSource();
            MonitorCommsState();
        }


        private void SubscribeToMessages()
        {
            MessagingCenter.Subscribe<ItemImportedMessage>(this, MessageNames.CommsRequestImportMessage, CurrentItemImported);
            MessagingCenter.Subscribe<PacketDecodeMessage>(this, MessageNames.PacketDecodeMessage, Handle);
            MessagingCenter.Subscribe<DataCollectorStateMessage>(this, MessageNames.DataCollectorStateMessage, Handle);
            MessagingCenter.Subscribe<CommsControlMessage>(this, MessageNames.CommsControlMessage, Handle);
        }

        private void TeardownData()
        {
            LogService.Debug("TeardownData");
            directoryHelper.TeardownDirectories(false);
        }

        private async Task<bool> TimeoutHandler()
        {
            if (SessionState == SessionState.WaitingForData || SessionState == SessionState.Activating ||
                SessionState == SessionState.WaitingForSecurity)
            {
                await ResetSession(AppResources.DataLoadFailed).ConfigureAwait(false);
                return false;
            }
            return true;
        }

#if FOREIGN_SHELL_NAVIGATION // states of another session model; OnDataStateChangedAsync (.ScanAndRecords) handles a data state change
        private async Task UpdateForDataStateAsync(DataState state)
        {
            if (DataState == DataState.WaitingForData && DataInInitialisedState && state == DataState.Ready)
            {
                UpdateSessionState(SessionState.Active);
                MessagingCenter.Send(new ConnectionStateChangedMessage(), nameof(FormView));
                ThreadHelper.RunOnMainThread(() => NavigateToFormViewAsync(false));
                previousState = SessionState;

            }

            UpdateDataState(state);

            await CheckForHungResync(state).DisableAwait();
        }
#endif

        private void SetSessionState(SessionState state)
        {
            if (state == SessionState) return;

            LogService.Debug($"Session State Changed from {SessionState} to {state}");
            SessionState = state;
        }

#if FOREIGN_LOADING_DIALOG // CurrentUser.RecordIndices exists nowhere; serves HandlePushNotification only
        private Task WaitForDataLoad(Func<RecordIndex, bool> func)
        {
            var tokenSource = new CancellationTokenSource(60000);
            while (!tokenSource.Token.IsCancellationRequested)
            {
                if (!CurrentUser.RecordIndices.Exists(func)) continue;
                tokenSource.Cancel();
            }
            return Task.CompletedTask;
        }
#endif

        private static byte[] XorInitialisationVector(string token, string securityHash)
        {
            var ciphers = new byte[32];
            var securityCipher = Convert.FromBase64String(securityHash);
            var tokenCipher = Convert.FromBase64String(token);

            Buffer.BlockCopy(securityCipher, 0, ciphers, 0, securityCipher.Length > 32 ? 32 : securityCipher.Length);
            for (var index = 0; index < (tokenCipher.Length > 4 ? 4 : tokenCipher.Length); index++) ciphers[index] = (byte)(ciphers[index] ^ tokenCipher[index]);
            return ciphers;
        }
        #endregion
    }
}
