namespace SyroVia
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Google.Protobuf;
    using SyroVia.Common;
    using SyroVia.Data;
    using SyroVia.Data.Models;
    using SyroVia.Data.Repositories;
    using SyroVia.Diagnostics;
    using SyroVia.IO;
    using SyroVia.Localisation;
    using MessagingCenter = Xamarin.Forms.MessagingCenter;

    /// <summary>
    /// Application session state manager.
    /// </summary>
    public sealed partial class SessionStateManager
    {
#if FOREIGN_DEVICE_PAGE // DevicePage exists nowhere and ResultStatus has no NoConnection
        /// <summary>
        /// Handles the DevicePage.ActionProceedOrCancel event.
        /// </summary>
        /// <param name="proceed">If set to <c>true</c> proceed.</param>
        /// <returns>Result</returns>
        public async Task<Result> HandleDevicePageProceedOrCancelAction(bool proceed)
        {
            Result result;

            if (proceed)
            {
                await this.InitialiseSessionAsync();
                result = new Result();
                result.Status = ResultStatus.Success;
            }
            else
            {
                result = new Result();
                result.Status = ResultStatus.NoConnection;
            }

            // End of Method
            return result;
        }
#endif

        /// <summary>
        /// Logins the asynchronous.
        /// </summary>
        /// <returns>The asynchronous.</returns>
        /// <param name="pin">Pin.</param>
        public async Task<Result> CheckPinAsync(string pin)
        {
            Result result;
            LogService.Debug("SessionStateManager SessionState: " + this.SessionState.ToString());
            var incomingStorageDirectoryPath = this.fileSystem.GetIncomingStorageDirectory();
            var filename = Path.Combine(incomingStorageDirectoryPath, Constants.SecurityFileName);

            try
            {
                // Introducing a delay here to ensure that the QR Scan was completed fully
                // If the app was unable to lookup a barcode, AppSetting.QrCode is emoty
                var maxTime = DateTime.UtcNow.AddSeconds(10);
                // Polls every 500 ms for up to 10 seconds (about 20 tries) for the scanned code to
                // reach AppSettings. If the value still can't be decoded after that, the failure
                // lands in the outer catch and is reported as an error reading the security file.
                while (this.qrCode == string.Empty && maxTime > DateTime.UtcNow)
                {
                    await Task.Delay(500);
                    this.qrCode = AppSettings.QrCode;
                }

                var barcodeDecrypted = Common.CryptoString.Decrypt(Convert.FromBase64String(this.qrCode), null, null);
                var qrCodeProto = Dalrinor.Protobuf.QRCode.Parser.ParseFrom(barcodeDecrypted);
                maxTime = DateTime.UtcNow.AddSeconds(10);
                // Waits up to 10 seconds for the security file in incoming storage. If it is still
                // absent, OpenRead throws and the outer catch returns ResultStatus.Error.
                while (File.Exists(filename) == false && maxTime > DateTime.UtcNow)
                {
                    await Task.Delay(500);
                }

                using (var file = File.OpenRead(filename))
                {
                    var xSecurityList = Dalrinor.Protobuf.XSecurityList.Parser.ParseFrom(file);
                    var m = xSecurityList.ToByteArray();
                    var searchUserId = qrCodeProto.UserID.ToLower();
                    var searchDeviceIdentity = qrCodeProto.UserKey;
                    // The user id from the code is lower-cased before an exact equality match. A
                    // list entry whose UserNameId contains capitals will never match and gives
                    // NoUserKeyPresent.
                    var user = xSecurityList.Users.FirstOrDefault(u => u.UserID == searchUserId);

                    if (user == null)
                    {
                        result = new Result();
                        result.Message = AppResources.NoUserEncryptionKey;
                        result.Status = ResultStatus.NoUserKeyPresent;

                        // End of Method
                        return result;
                    }

                    // This inner catch runs before the outer one. A token that fails to decrypt or
                    // parse with the key derived from the PIN and device identity is reported as a
                    // PIN error, not a file error.
                    try
                    {
                        var userTokenBytes = Common.CryptoString.Decrypt(Convert.FromBase64String(user.UserToken), Pin2Key(pin, searchDeviceIdentity), null);
                        var userTokenProto = Dalrinor.Protobuf.XUserToken.Parser.ParseFrom(userTokenBytes);

                        // The PIN and user details are stored before the expiry check, so an
                        // expired card still leaves them set on CurrentUser and AppSettings.
                        AppSettings.Pin = pin;
                        this.CurrentUser.UserId = Guid.Parse(userTokenProto.UserID);
                        this.CurrentUser.DataKey = userTokenProto.EncryptionKey;
                        this.CurrentUser.ExpiryDate = new DateTime(userTokenProto.ExpiryDate, DateTimeKind.Utc);
                        this.CurrentUser.FirstName = userTokenProto.FirstName;
                        this.CurrentUser.Surname = userTokenProto.Surname;
                        this.CurrentUser.UserName = userTokenProto.UserName;
                        this.CurrentUser.IsApproved = userTokenProto.IsApproved;

                        // Expiry is compared with the start of today in local time, converted to
                        // UTC. A card whose expiry falls later today still passes; one that
                        // expired before midnight local time does not.
                        if (this.CurrentUser.ExpiryDate < DateTime.Today.ToUniversalTime())
                        {
                            result = new Result();
                            result.Message = string.Format(AppResources.LoginCardExpired, this.CurrentUser.ExpiryDate.ToString());
                            result.Status = ResultStatus.Expired;

                            // End of Method
                            return result;
                        }
                    }
                    catch (Exception exChildLevel)
                    {
                        LogService.Error("GetUserToken", exChildLevel);
                        result = new Result();
                        result.Message = AppResources.PinError;
                        result.Status = ResultStatus.ErrorPin;

                        // End of Method
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.Error("XSecurityList", ex);
                result = new Result();
                result.Message = AppResources.ErrorReadingSecurityFile;
                result.Status = ResultStatus.Error;

                // End of Method
                return result;
            }

            LogService.Debug("Loading Database");
            var database = new Database();
            var state = await database.InitialiseAsync(this.CurrentUser.DataKey);

            LogService.Debug("Database State: " + state.ToString());

            // A new database gets its schema built, then a comms refresh is requested with false.
            if (state == DatabaseState.NotCreated)
            {
                LogService.Debug("Creating database");
                await database.RunUpdatesAsync();

                MessagingCenter.Send(new Messages.RequestCommsRefreshMessage(false), Constants.RequestCommsRefreshMessage);
            }
            else if (state == DatabaseState.LoginFail)
            {
                LogService.Debug("Resetting and creating database");
                new DirectoryHelper().TeardownDirectories(false);
                await database.InitialiseAsync(this.CurrentUser.DataKey);
                await database.RunUpdatesAsync();

                MessagingCenter.Send(new Messages.RequestCommsRefreshMessage(true), Constants.RequestCommsRefreshMessage);
            }
            else if (state == DatabaseState.UpdatesRequired)
            {
                LogService.Debug("Updating database");
                await database.RunUpdatesAsync();
            }

            var configurationRepository = new ConfigurationRepository();
            AppSettings.RecordTitle = await configurationRepository.GetStringAsync(ConfigurationKey.RecordTitle, AppResources.Record);
            AppSettings.IdNumberTitle = await configurationRepository.GetStringAsync(ConfigurationKey.IdNumberTitle, AppResources.IdNumber);
            AppSettings.GroupTitle = await configurationRepository.GetStringAsync(ConfigurationKey.GroupTitle, AppResources.Group);
            AppSettings.StatusTitle = await configurationRepository.GetStringAsync(ConfigurationKey.StatusTitle, AppResources.Status);
            await OtherSettings(configurationRepository);

            var userRecord = await new UserRepository().LoadAsync(this.CurrentUser.UserId);
            this.CurrentUser.ShortDate = userRecord?.ShortDate ?? System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            this.CurrentUser.ServerRecordIndexId = userRecord?.ServerRecordIndexId;

            // Both values default to 5 and 6 minutes when not configured, and both are read as
            // whole minutes.
            var inactivityTimeoutMinutes = TimeSpan.FromMinutes(await configurationRepository.GetIntAsync(ConfigurationKey.InactivityTimeoutMinutes, 5));
            var logoutTimeoutMinutes = TimeSpan.FromMinutes(await configurationRepository.GetIntAsync(ConfigurationKey.LogoutTimeoutMinutes, 6));
            ActivityMonitor.Current.StartMonitoring(inactivityTimeoutMinutes, logoutTimeoutMinutes);

            AppSettings.MediaImageSizeLimit = await configurationRepository.GetIntAsync(ConfigurationKey.MediaImageSizeLimit, 0);
            AppSettings.MediaFileSizeLimit = await configurationRepository.GetIntAsync(ConfigurationKey.MediaFileSizeLimit, 0);
            AppSettings.LocationPeriod = await configurationRepository.GetIntAsync(ConfigurationKey.LocationPeriod, 0);

            if (string.Equals(Xamarin.Forms.Device.RuntimePlatform, Constants.AndroidRuntimePlatformString, StringComparison.Ordinal) ||
                string.Equals(Xamarin.Forms.Device.RuntimePlatform, Constants.IosRuntimePlatformString, StringComparison.Ordinal))
            {
                // Not awaited, so login completes without waiting for the location check. Any
                // exception it throws is not observed here.
                Task.Run(() => LocationWatcher.Current.GetIsLocationAvailable());
            }

            // The incoming handler is started before the session transition, so sync can run as
            // soon as the session is entered.
            this.incomingHandler.Initialise();
            this.incomingHandler.Start();

            await this.InitialiseSessionState(true);

            result = new Result();
            result.Status = ResultStatus.Success;

            // End of Method
            return result;
        }

        /// <summary>
        /// Raises the state application on suspension event.
        /// </summary>
        public async Task OnSleep()
        {
            // Set before the transition check, so the flag changes even when the rest of the
            // method is skipped.
            this.IsBackgrounded = true;
            // The handling below only runs when SessionStateTransition() returns false.
            if (this.IsPendingDynamicLink == false)
            {
                LogService.Debug("OnAppRequestBackground: " + this.LoadingMedia.ToString() + ", " + this.AppSwitch.ToString());
                if (this.DataState == DataState.Ready)
                {
                    ActivityMonitor.Current.NotifyActivity(UserActivityType.ApplicationMovedToBackground);
                }

                // Recorded every time this branch runs, so a later foreground restores whatever
                // state was current here.
                this.sessionStateBeforeBackground = this.SessionState;
                LogService.Debug("OnAppRequestBackground: sessionStateBeforeBackground = " + this.sessionStateBeforeBackground.ToString());

                // Leaving for media loading or an app switch does not pause the session. Only a
                // normal background stops the current view and records the inactive time.
                if (this.LoadingMedia == false && this.AppSwitch == false)
                {
                    this.markedInactiveTime = DateTime.UtcNow;
                    NavigationService.Current.CurrentView?.OnStopActivity();

                    // Immediate logout never applies in OnDemand mode; there the session drops to
                    // CommsOnly instead.
                    if (await AppSettings.GetLogoutImmediatelyAsync() && AppSettings.SecurityMode != Dalrinor.Protobuf.XSecurityMode.SecurityMedium)
                    {
                        await this.LogoutAsync(false);
                    }
                    else
                    {
                        // Only Running is downgraded. Other states are left as they are, but
                        // incoming handling stops in every case.
                        if (this.SessionState == SessionState.Running)
                        {
                            this.SetSessionState(SessionState.CommsOnly);
                        }

                        this.incomingHandler?.Stop();
                    }
                }
                else if (this.AppSwitch)
                {
                    // An app switch gets fixed windows of 180 and 190 seconds instead of the
                    // configured timeouts. The flag is then cleared, so only one background or
                    // foreground event is treated as a switch.
                    ActivityMonitor.Current.StartMonitoring(TimeSpan.FromSeconds(180), TimeSpan.FromSeconds(190));
                    this.AppSwitch = false;
                    this.markedInactiveTime = DateTime.UtcNow;
                }
            }
        }

        /// <summary>
        /// Raises the state application on resume event.
        /// </summary>
        public async Task OnResume()
        {
            this.IsBackgrounded = false;
            if (this.IsPendingDynamicLink == false)
            {
                LogService.Debug("OnAppRequestForeground: " + this.LoadingMedia.ToString() + ", " + this.AppSwitch.ToString() + ", ignoring.");

                // Only a session that is CommsOnly or Running is restored. Any other state skips
                // restoration.
                if ((this.LoadingMedia == false) && (this.AppSwitch == false) && (this.SessionState == SessionState.CommsOnly || this.SessionState == SessionState.Running))
                {
                    // If the state saved at background can't be restored, the application quits
                    // rather than continuing in an undefined state.
                    this.SetSessionState(this.sessionStateBeforeBackground);
                    if (this.SessionState != this.sessionStateBeforeBackground)
                    {
                        LogService.Info("OnAppRequestForeground: End application");
                        Xamarin.Forms.Application.Current.Quit();
                    }
                    else
                    {
                        // Monitoring restarts from the time the app went to the background, so
                        // time spent away counts towards the timeouts.
                        ActivityMonitor.Current.ResumeMonitoring();

                        var inactivitySpan = DateTime.UtcNow - this.markedInactiveTime;
                        // Only OnDemand mode can expire here. For example, backgrounded at 10:00
                        // and resumed at 10:07 with a 5-minute timeout gives 7 ≥ 5, so the user is
                        // logged out.
                        var isExpired = (AppSettings.SecurityMode == Dalrinor.Protobuf.XSecurityMode.SecurityMedium && inactivitySpan >= ActivityMonitor.Current.InactivityTimeout);
                        if (isExpired)
                        {
                            await this.LogoutAsync(false);
                        }
                        else
                        {
                            // Incoming handling stopped when the app went to the background.
                            this.incomingHandler.Start();
                            await this.InitialiseSessionState(true);
                        }
                    }
                }
                else if (this.AppSwitch)
                {
                    // Same fixed 180/190-second window as on backgrounding, and the switch flag is
                    // consumed the same way.
                    ActivityMonitor.Current.StartMonitoring(TimeSpan.FromSeconds(180), TimeSpan.FromSeconds(190));
                    this.AppSwitch = false;
                    this.markedInactiveTime = DateTime.UtcNow;
                }
            }
        }

        private async Task InitialiseSessionAsync()
        {
        }

        /// <summary>
        /// Handles the settings initialization.
        /// </summary>
        /// <returns>Task.</returns>
        /// <param name="configurationRepository">Configuration repository.</param>
        private static async Task OtherSettings(ConfigurationRepository configurationRepository)
        {
#if FOREIGN_LOCATION_PASSWORD // ConfigurationKey has no LocationPassword
            var password = await configurationRepository.GetStringAsync(ConfigurationKey.LocationPassword, string.Empty);
            if (string.IsNullOrWhiteSpace(password))
            {
                return;
            }
#endif
        }

        /// <summary>
        /// The key that opens the user's token: SHA-256 of the UTF-8 bytes of the PIN followed by
        /// the user key, 32 bytes as CryptoString needs.
        /// </summary>
        private static byte[] Pin2Key(string pin, string userKey)
        {
            return System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(pin + userKey));
        }
    }
}
