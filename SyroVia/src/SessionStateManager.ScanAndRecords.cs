/*
 * Moves the session between records, forms and login steps. Switching record or opening a form can
 * first ask whether the current view may be left, then sets the record and clears the current form
 * and its data id before reinitialising state or navigating to the form view. A QR login scan is
 * accepted only in the NoCommsInfo state: it decrypts and parses the code, asks the user to
 * confirm a change of user or customer, stores the connection settings, starts comms and routes to
 * the PIN or welcome view. Data state changes step through PreparingData to Ready with short
 * delays, then schedule a hang check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Refit;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Data;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.IO;
using SyroVia.Localisation;
using SyroVia.Messages;
using SyroVia.Views;
using ThreadHelper = SyroVia.Common.ThreadHelper;
using h = SyroVia.obfusc;

namespace SyroVia
{
    public sealed partial class SessionStateManager
    {
        /// <summary>
        /// Returns whether the switch happened. With checkCanLeave false the record is assigned
        /// directly, with no prompt, no form reset and no reinitialisation. Otherwise the current
        /// view is asked first, and a refusal leaves everything unchanged.
        /// </summary>
        private async Task<bool> LeaveCurrentRecordAsync(bool checkCanLeave, RecordIndex record)
        {
            var canLeave = true;

            if (!checkCanLeave)
            {
                CurrentRecord = record;
                return canLeave;
            }

            canLeave = await CheckCanLeaveCurrentViewAsync();

            if (canLeave)
            {
                await SetCurrentRecordAsync(record);

                // Clearing comes after the record is set and before reinitialising, so
                // reinitialisation starts with no current form.
                CurrentForm = null;
                CurrentFormDataId = null;

                await InitialiseSessionState(true);
            }

            return canLeave;
        }
        private async void OnCurrentRecordRemoved()
        {
            // The alert reads CurrentRecord?.FullName, so it has to be shown before CurrentRecord
            // is cleared below.
            await DialogService.DisplayAlert(string.Format(AppResources.RecordRemovedTitle, AppSettings.RecordTitle), string.Format(AppResources.RecordRemovedMessage, AppSettings.RecordTitle, CurrentRecord?.FullName), AppResources.OK);

            // The remaining record count is fetched so the landing view can be chosen from it. The
            // session then returns to Running.
            var count = await new RecordIndexRepository().CountAsync();

            CurrentRecord = null;
            await SetLandingViewStateAsync(count);

            SetSessionState(SessionState.Running);
        }
        /// <summary>
        /// True only when the database reports Ready after initialising with the current user's
        /// data key. Any other state counts as failure.
        /// </summary>
        private async Task<bool> InitialiseDatabaseAsync()
        {
            var database = new Database();
            var state = await database.InitialiseAsync(CurrentUser.DataKey);

            return state == DatabaseState.Ready;
        }
        internal async Task<Result> ScanQrAsync(string qrCodeText)
        {
            LogService.Debug(h.aeo(1898928372) + SessionState.ToString());

            var isDifferentUser = false;

            // Outside NoCommsInfo an error result is returned and no settings are touched.
            if (SessionState != SessionState.NoCommsInfo)
            {
                return new Result
                {
                    Message = AppResources.ApplicationError,
                    Status = ResultStatus.Error,
                };
            }

            try
            {
                // The text is Base64-decoded, decrypted and parsed. Any failure here, or in the
                // Guid conversions below, lands in the catch and yields ErrorParsingQrCode.
                var qrCode = Dalrinor.Protobuf.QRCode.Parser.ParseFrom(CryptoString.Decrypt(Convert.FromBase64String(qrCodeText)));

                // A different user is detected only when a previous scan user id is stored and it
                // differs from the code's user id.
                if (AppSettings.LastScanUserId != Guid.Empty && AppSettings.LastScanUserId != Guid.Parse(qrCode.UserID))
                {
                    // No prompt is shown when the stored last-scan user is the one currently
                    // logged in. Otherwise the customer warning takes priority when a stored
                    // customer id is set and differs; if not, the different-user warning is shown.
                    if (AppSettings.LastScanUserId != CurrentUser.UserId)
                    {
                        if (AppSettings.LastScanCustomerId != new Guid(qrCode.CustomerID) && AppSettings.LastScanCustomerId != Guid.Empty)
                        {
                            if (!await DialogService.MessageBoxWithDestructiveOption(AppResources.DifferentCustomerMessage, AppResources.DontLogin, AppResources.ContinueLoggingIn))
                            {
                                return new Result
                                {
                                    Message = AppResources.WrongCustomerId,
                                    Status = ResultStatus.WrongCustomerId,
                                };
                            }
                        }
                        else
                        {
                            if (!await DialogService.MessageBoxWithDestructiveOption(AppResources.DifferentUserMessage, AppResources.DontLogin, AppResources.ContinueLoggingIn))
                            {
                                return new Result
                                {
                                    Message = AppResources.CancelledLogin,
                                    Status = ResultStatus.CancelledLogin,
                                };
                            }
                        }
                    }

                    LogService.Debug(h.aeo(1898928129));

                    // Once a different user is accepted, comms are stopped, local directories are
                    // torn down and the data state is reset to Empty, all before a refresh is
                    // requested.
                    isDifferentUser = true;

                    Xamarin.Forms.MessagingCenter.Send(new CommsStopMessage(), h.aeo(1898917690));
                    new DirectoryHelper().TeardownDirectories(false);
                    UpdateDataState(DataState.Empty);
                    Xamarin.Forms.MessagingCenter.Send(new RequestCommsRefreshMessage(true), h.aeo(1898847477));
                }
                else
                {
                    if (AppSettings.LastScanCustomerId != new Guid(qrCode.CustomerID) && AppSettings.LastScanCustomerId != Guid.Empty)
                    {
                        if (!await DialogService.MessageBoxWithDestructiveOption(AppResources.DifferentCustomerMessage, AppResources.DontLogin, AppResources.ContinueLoggingIn))
                        {
                            return new Result
                            {
                                Message = AppResources.WrongCustomerId,
                                Status = ResultStatus.WrongCustomerId,
                            };
                        }
                    }
                    else
                    {
                        // This branch covers the same user with the same or an unset customer. An
                        // Insecure connection state refuses the login here, reported with the
                        // WrongCustomerId status.
                        if (AppSettings.ConnectionState == ConnectionState.Insecure)
                        {
                            return new Result
                            {
                                Message = AppResources.InsecureCommunicationsMessage,
                                Status = ResultStatus.WrongCustomerId
                            };
                        }
                    }
                }

                // A zero record id leaves the stored server record index id as it was.
                if (qrCode.RecordID != 0)
                    AppSettings.ServerRecordIndexId = qrCode.RecordID;

                // Settings are written only after every check above passes. The raw scanned text
                // is kept both in settings and in the qrCode field.
                AppSettings.LastScanCustomerId = new Guid(qrCode.CustomerID);
                AppSettings.PrimaryUrl = qrCode.PrimaryURL;
                AppSettings.BackupUrl = qrCode.BackupURL;
                AppSettings.LastScanUserId = new Guid(qrCode.UserID);
                AppSettings.QrCode = qrCodeText;
                this.qrCode = qrCodeText;
            }
            catch (Exception ex)
            {
                LogService.Error(h.aeo(1898928162), ex);

                // Didn't decrypt correctly
                return new Result
                {
                    Message = AppResources.QrCodeError,
                    Status = ResultStatus.ErrorParsingQrCode,
                };
            }

            LogService.Debug(h.aeo(1898928254));

            // The flag passed to comms start is true only when the different-user teardown above
            // ran.
            Xamarin.Forms.MessagingCenter.Send(new CommsStartMessage(isDifferentUser), h.aeo(1898927690));

            // Check if here login or password
            if (File.Exists(Path.Combine(fileSystem.GetIncomingStorageDirectory(), h.aeo(1898847067))))
            {
                // A file present in the incoming storage directory selects the PIN view. Without
                // it, the user goes to the welcome view to wait for security.
                NavigationService.Current.NavigateOnMainThread(typeof(PinView));
                SetSessionState(SessionState.WaitingForPin);
            }
            else
            {
                LogService.Debug(h.aeo(1898928522));

                // Here the state is set before navigating, the reverse of the PIN branch. A
                // time-out handler is started only on this path.
                SetSessionState(SessionState.WaitingForSecurity);
                NavigationService.Current.NavigateOnMainThread(typeof(WelcomeView), new Dictionary<string, object> { { h.aeo(1898915118), SessionState.WaitingForSecurity } }, false, true);
                EstablishTimeOutHandler();
            }

            return new Result
            {
                Status = ResultStatus.Success
            };
        }
        private async Task OnDataStateChangedAsync(DataState dataState)
        {
            // Only a ProcessingData change while the session is waiting for data runs the staged
            // sequence. Any other change goes straight to Ready.
            if (dataState == DataState.ProcessingData && SessionState == SessionState.WaitingForData)
            {
                LogService.Debug(h.aeo(1898929213));

                UpdateDataState(DataState.PreparingData);

                // Delay setting the Ready status, so that the UI can update
                await Task.Delay(TimeSpan.FromSeconds(1));

                UpdateDataState(DataState.Ready);

                // About two seconds after ProcessingData arrives, CheckHung is scheduled to run 30
                // seconds later. The timer call is not awaited, so this method returns without
                // waiting for the check.
                await Task.Delay(TimeSpan.FromSeconds(1));

                // Delay the call so that some things can finish syncronising
                backgroundTimer.ActionAfterDelayAsync(TimeSpan.FromSeconds(30), new Action(CheckHung));
            }
            else
            {
                LogService.Debug(h.aeo(1898929247));

                UpdateDataState(DataState.Ready);
            }
        }
        /// <summary>
        /// skipCheck defaults to true, so callers must pass false to have the current view asked
        /// first. record defaults to null and is passed on unchanged to SetCurrentRecordAsync.
        /// </summary>
        private async Task OpenFormAsync(Guid formId, bool skipCheck = true, RecordIndex record = null)
        {
            bool canLeave;
            if (skipCheck)
                canLeave = true;
            else
                canLeave = await CheckCanLeaveCurrentViewAsync();

            // If leaving is refused, the record, the form and the navigation are all left
            // untouched.
            if (canLeave)
            {
                await SetCurrentRecordAsync(record);

                CurrentForm = null;
                CurrentFormDataId = null;

                // Navigation to FormView, with the form id as its parameter, is wrapped in a
                // main-thread call and awaited, so the method finishes once the navigation request
                // is issued.
                await ThreadHelper.RunOnMainThreadAsync(() =>
                {
                    NavigationService.Current.NavigateOnMainThread(typeof(FormView), new Dictionary<string, object>() { { h.aeo(1898849004), formId } }, false);
                    return Task.CompletedTask;
                });
            }
        }
    }
}
