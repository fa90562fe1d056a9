using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Xamarin.Essentials;
using Dalrinor.Protobuf;
using SyroVia.Common;
using SyroVia.Comms;
using SyroVia.Data;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.Localisation;
using SyroVia.Messages;
using SyroVia.ViewModels;
using SyroVia.Views;

namespace SyroVia
{
    // Manages the current state of the app - ie. whether the user is successfully connected to the communications layer
    public sealed partial class SessionStateManager
    {
        /// <summary>
        /// Re-encrypts the matching user's token from the key derived from authKey to the key
        /// derived from authKeyNew, returning false on any failure.
        /// </summary>
        private async Task<bool> AuthoriseCommsAsync(string authKey, string authKeyNew)
        {
            Diagnostics.LogService.Debug("AuthoriseAsync from " + SessionState);

            var userQrCodePath = Path.Combine(fileSystem.GetIncomingStorageDirectory(), Constants.SecurityFileName);

            try
            {
                // Authorising only stops early when both the comms info is empty and the QR file
                // is absent; if either is present, parsing continues and a failure is caught by
                // the outer handler.
                if (qrCode == string.Empty && !File.Exists(userQrCodePath))
                {
                    // Can't authorise without User QR Code
                    return false;
                }

                // A non-empty value that is not valid Base64 or does not decrypt throws here and
                // is caught below as a general failure.
                var xCommsInfo = QRCode.Parser.ParseFrom(CryptoString.Decrypt(Convert.FromBase64String(qrCode)));

                using (var stream = File.Open(userQrCodePath, FileMode.Open))
                {
                    var users = XSecurityList.Parser.ParseFrom(stream);

                    var userId = xCommsInfo.UserID.ToLower();
                    var userKey = xCommsInfo.UserKey;
                    // User IDs are compared case-insensitively; if several entries match, only the
                    // first is re-keyed.
                    var user = users.Users.FirstOrDefault((xs) => xs.UserID.ToLower() == userId);
                    if (user == null)
                        return false;

                    // Any failure to decrypt or parse with the old key is reported as bad
                    // credentials and returns false before the file is written, so the stored
                    // token stays under the old key.
                    try
                    {
                        // Decrypt the Cloud data structure
                        var xUserToken = XUserToken.Parser.ParseFrom(
                            CryptoString.Decrypt(
                                Convert.FromBase64String(user.UserToken), Pin2Key(authKey, userKey)));

                        // The index is taken before the token is changed; it locates the same
                        // object found by the user ID match.
                        var index = users.Users.IndexOf(user);

                        // Recrypt data to local mobile - set new passsword
                        string newToken = Convert.ToBase64String(
                            CryptoString.Encrypt(
                                xUserToken.ToByteArray(), Pin2Key(authKeyNew, userKey)));

                        user.UserToken = newToken;

                        // The entry is moved to the end of the list rather than replaced in place,
                        // so the user's position in the saved list changes on every re-key.
                        users.Users.RemoveAt(index);
                        users.Users.Add(user);
                        var buffer = users.ToByteArray();

                        // The rewritten list is written from the start of the file over the old
                        // bytes, and the file is then cut to the new length.
                        stream.Seek(0, SeekOrigin.Begin);
                        await stream.WriteAsync(buffer, 0, buffer.Length);
                        stream.SetLength(buffer.Length);
                    }
                    catch (Exception ex)
                    {
                        Diagnostics.LogService.Error("Incorrect user credentials entered, or this user is not permitted to authorise.", ex);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Diagnostics.LogService.Error("Exception running AuthoriseCommsAsync.", ex);
                return false;
            }

            Diagnostics.LogService.Debug("AuthoriseAsync returning true");
            return true;
        }

        /// <summary>
        /// Comms were found after the session ended, so the app runs in comms-only mode and
        /// rebuilds navigation from a fresh main view.
        /// </summary>
        private void endSessionState_CommunicationsFound(object sender, EventArgs e)
        {
            SessionState = SessionState.CommsOnly;

            // After arriving on main view, go straight to landing view
            var landingViewModelState = new LandingViewModelState();
            // Resetting the root view and navigating must happen on the UI thread, and in this
            // order, so the landing view is pushed onto the new main view.
            ThreadHelper.RunOnMainThread(() =>
            {
                NavigationService.Current.Initialise(new MainView());
                NavigationService.Current.NavigateOnMainThread(typeof(LandingView), new Dictionary<string, object> { { LandingViewModel.ArgumentNames.State, landingViewModelState } });
            });
        }

#if FOREIGN_NO_COMMS_VIEW // StopSession and the record type key form of another product exist nowhere
        /// <summary>
        /// Leave the Offline No Communications view and start a session on the record type's key form
        /// </summary>
        public async Task ExitNoCommunicationsViewAsync(int typeId, IDictionary<string, object> parameters = null)
        {
            var canExit = await CheckCanLeaveCurrentViewAsync();

            if (!canExit)
                return;

            // The current session is stopped and the current form cleared before the record type's
            // key form is opened, so no state from the offline view carries over.
            StopSession(null);

            var recordType = await new RecordTypeRepository().LoadAsync(typeId);

            CurrentForm = null;
            CurrentFormDataId = null;

            await AttemptStartSessionAsync(recordType.KeyFormId, recordType.RecordTypeId, parameters);
        }
#endif

        public async Task AttemptSessionReconnectAsync()
        {
            await AttemptStartSessionAsync(null);
        }

        private async Task AttemptStartSessionAsync(Guid? nextView, int? typeId = null, IDictionary<string, object> parameters = null)
        {
            // Both branches start the session the same way; the view, record type and parameters
            // passed in are not used.
            switch (SessionState)
            {
                case SessionState.Start:
                    await StartSessionAsync(false);
                    break;
                default:
                    await StartSessionAsync(false);
                    break;
            }
        }

        public static async Task SaveErrorReportAsync(string additionalContext, string errorMessage, bool upload, bool notify)
        {
            var errorReportRepository = new ErrorReportRepository();
            await errorReportRepository.Save(new ErrorReport { AdditionalContext = additionalContext, ErrorMessage = errorMessage, Timestamp = DateTime.UtcNow }, upload, notify);
        }

        public async void CurrentItemImported(ItemImportedMessage message)
        {
            LogService.Debug("CurrentItemImported - " + message.ItemType + ", " + message.ActionType);

            if (message.ItemType == XPacketType.PtRecordIndex)
            {
                switch (message.ActionType)
                {
                    case XAction.Delete:
                        {
                            var recordIndex = await new RecordIndexRepository().LoadAsync(message.ItemId);

                            // Only records known to the server can have a pending user
                            // notification, keyed by the server index ID.
                            if (recordIndex?.ServerRecordIndexId != null)
                            {
                                if (RecordNotifier.ShouldNotifyUser(recordIndex.ServerRecordIndexId.Value, out var recordName))
                                {
                                    ThreadHelper.RunOnMainThread(() => DialogService.DisplayAlert("Record deleted", $"{recordName} has been deleted.", AppResources.OK));
                                    // The pending ID is removed once alerted so the same deletion
                                    // is not reported twice.
                                    RecordNotifier.RemovePendingServerRecordIndexId(recordIndex.ServerRecordIndexId.Value);
                                }
                            }
                            // The current record's removal returns to the landing view on a new
                            // main view; otherwise, unless the current record is fully loaded, the
                            // current view is rebuilt so it does not show the deleted record.
                            if (message.ItemId == CurrentRecord?.RecordIndexId)
                            {
                                ThreadHelper.RunOnMainThread(InitialiseMainView);
                                OnCurrentRecordRemoved();
                            }
                            else if (CurrentRecord?.LoadedState != RecordLoadedState.Full)
                            {
                                ThreadHelper.RunOnMainThread(() => InitialiseSessionState(true));
                            }
                            break;
                        }

                    case XAction.Update:
                        if (message.ItemId == CurrentRecord?.RecordIndexId)
                        {
                            ThreadHelper.RunOnMainThread(() => CurrentRecordChanged?.Invoke(this, new EventArgs<RecordIndex>(CurrentRecord)));
                        }
                        break;

#if FOREIGN_GRID_ACTION // XAction has no UpdateGrid
                    case XAction.UpdateGrid:
                        if (message.ItemId == CurrentRecord?.RecordIndexId)
                        {
                            ThreadHelper.RunOnMainThread(() => NavigateToCurrentViewAsync());
                        }
                        break;
#endif
                }

            }
            // Carry on as normal unless something has changed which may effect the workflow
            else if (message.ItemType == XPacketType.PtInfrastructure)
            {
                // Something's changed, but don't initialise anything until we're
                // confident infastructure exists
                AppSettings.HasInfrastructure = true;

                // With grid data present but no record indexes at all, the session is restarted so
                // it can be built from the new infrastructure.
                if (await new RecordIndexRepository().CountAsync() == 0)
                {
                    await InitialiseSessionState(true);
                }
            }
            else if (message.ItemType == XPacketType.PtConfiguration)
            {
                var configurationRepository = new ConfigurationRepository();
                // A missing setting gives 0 minutes, which is passed on as a zero timeout.
                var logoutTimeout = await configurationRepository.GetIntAsync(ConfigurationKey.LogoutTimeoutMinutes, 0);

                ActivityMonitor.Current.UpdateLogoutTimeout(TimeSpan.FromMinutes(logoutTimeout));

#if FOREIGN_ENTRY_LIST // EntryListViewModel exists nowhere
                ThreadHelper.RunOnMainThread(() => EntryListViewModel.HighlightCapture = true);
#endif
            }
        }
    }
}
