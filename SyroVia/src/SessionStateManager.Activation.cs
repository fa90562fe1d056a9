using Plugin.FirebasePushNotification;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Dalrinor;
using Dalrinor.CommsWebService;
using Dalrinor.Protobuf;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.Localisation;
using SyroVia.Messages;
using SyroVia.ViewModels;
using SyroVia.Views;
using h = SyroVia.obfusc;

namespace SyroVia
{
    public sealed partial class SessionStateManager
    {
        #region Public Methods

#if DUPLICATE_OF_SSM_PIN_AND_SLEEP // built resume: OnResume in SessionStateManager.PinAndSleep.cs; this one needs a wake state, LockedAt and a scheduler that exist nowhere
        public async Task ResumeFromBackgroundAsync()
        {
            IsBackgrounded = false;

            if (ResumingFromBackground())
            {
                return;
            }

            LogService.Debug(h.aeo(1898927635) + _wakeState);

            if (DataState == DataState.Ready)
            {
                ActivityMonitor.Current.NotifyActivity(UserActivityType.ApplicationMovedToForeground);
            }

            // Only non-PIN modes enforce the logout timeout here. LockedAt must be set and older
            // than the monitor's timeout; a null LockedAt never logs out.
            if (AppSettings.SecurityMode != XSecurityMode.Pin && LockedAt != null &&
                ActivityMonitor.Current.HasLogoutTimeout &&
                DateTime.UtcNow - LockedAt.Value > ActivityMonitor.Current.LogoutTimeout)
            {
                // LockedAt is cleared only after logout completes, and the early return skips the
                // wake-state transition and the rest of resume.
                await LogoutAsync(false);
                LockedAt = null;

                return;
            }

            // Outside PIN mode any stored PIN is blanked on every resume that reaches this point.
            if (AppSettings.SecurityMode != XSecurityMode.Pin)
            {
                AppSettings.Pin = string.Empty;
            }

            NavigationService.Current.CurrentView?.OnResumeActivity();
            // The state changes before the scheduler and comms checks below, which read the
            // SessionState it produces.
            TransitionTo(_wakeState);

            if (SessionState == SessionState.Running ||
                SessionState == SessionState.WaitingForData)
            {
                _rtmaScheduler?.Start();
            }

            // This relies on the enum order, so only states declared after Activating restart
            // comms.
            if (SessionState > SessionState.Activating)
            {
                LogService.Debug(h.aeo(1898927665));
                MessagingCenter.Send(new CommsStartMessage(false), h.aeo(1898927690));
            }

            // Timeouts are re-read on each resume when the landing view is shown. Missing settings
            // default to 5 minutes of inactivity and 6 minutes to logout.
            if (await NavigateToLandingView())
            {
                var configurationRepository = new ConfigurationRepository();

                var inactivityTimeoutMinutes =
                    await configurationRepository.GetIntAsync(ConfigurationKey.InactivityTimeoutMinutes, 5);
                var inactivityTimeout = TimeSpan.FromMinutes(inactivityTimeoutMinutes);

                var logoutMinutes = await configurationRepository.GetIntAsync(ConfigurationKey.LogoutTimeoutMinutes, 6);
                var logoutTimeout = TimeSpan.FromMinutes(logoutMinutes);

                ActivityMonitor.Current.StartMonitoring(inactivityTimeout, logoutTimeout);
            }

            if (CurrentExternalFile != null)
            {
                MessagingCenter.Send(new ExternalFileReceivedMessage(), h.aeo(1898894281));
            }

            // Cleared on every resume path that reaches the end, so a later resume measures from a
            // new lock time.
            LockedAt = null;
        }
#endif

        #endregion

        #region Private Methods

        private async Task BeginActivationAsync(string activationCode)
        {
            LogService.Info(string.Format(h.aeo(1898926143), SessionState));

            // While waiting for security, activation is dropped without any alert.
            if (SessionState == SessionState.WaitingForSecurity)
            {
                return;
            }

            // A device that already has a user is deactivated before the new code is applied.
            if (CurrentUser.UserId != Guid.Empty)
            {
                await DeactivateDeviceAsync();
            }

            if (SessionState == SessionState.NoCommsInfo || SessionState == SessionState.NoCommsInfo ||
                SessionState == SessionState.Activating)
            {
                try
                {
                    // The flag is raised only for the duration of the state change and navigation,
                    // and the finally block always lowers it, even on failure.
                    IsPendingDynamicLink = true;
                    SetSessionState(SessionState.Activating);
                    NavigationService.Current.NavigateOnMainThread(typeof(PinView),
                        new Dictionary<string, object>
                        {
                            {h.aeo(1898926206), activationCode}
                        });
                }
                catch (Exception ex)
                {
                    LogService.Error(h.aeo(1898926488) + PendingDynamicLink + h.aeo(1898903018),
                        ex);
                    await DialogService.DisplayAlert(AppResources.UnableToActivateTitle,
                        AppResources.UnableToActivateMessage, AppResources.OK);
                }
                finally
                {
                    IsPendingDynamicLink = false;
                }
            }
            else
            {
                LogService.Error(string.Format(h.aeo(1898926511), SessionState));
                await DialogService.DisplayAlert(AppResources.UnableToActivateTitle,
                    AppResources.UnableToActivateMessage, AppResources.OK);
            }
        }

        /// <summary>
        /// Returns true when there are no unsaved changes or the user discards them. Save proceeds
        /// only if saving succeeds. Any other answer, including Stay Signed In, returns false.
        /// </summary>
        private async Task<bool> GoToUpdatePinViewAsync()
        {
            var viewModel = NavigationService.Current.CurrentNavigationView;

            if (viewModel?.HasChanges == true)
            {
                var response = await DialogService.MessageBoxWithDestructiveOption(
                    AppResources.LogoutWithChangesMessage,
                    AppResources.StaySignedIn, AppResources.DiscardChanges,
                    AppResources.SaveAndActivate);

                if (response == AppResources.SaveAndActivate)
                {
                    if (!await viewModel.SaveChangesAsync())
                    {
                        return false;
                    }
                }
                else if (response != AppResources.DiscardChanges)
                {
                    return false;
                }
            }

            return true;
        }

        private static void ShowUpdateView(string updateParameter)
        {
            // The navigation root is reset to a landing view first, so the update view is pushed
            // onto a fresh stack.
            NavigationService.Current.Initialise(new NavigationPage(new LandingView()));
            LogService.Debug(h.aeo(1898926301));
            NavigationService.Current.NavigateOnMainThread(typeof(UpdateView),
                new Dictionary<string, object>
                {
                    { h.aeo(1898926324), updateParameter }
                });
        }

        internal void RefreshData()
        {
            LogService.Debug(h.aeo(1898926219));
            MessagingCenter.Send(new CommsControlMessage(ControlState.ForceNewData),
                h.aeo(1898848184));
        }

        /// <summary>
        /// Registration is deferred by 15 seconds. Because of ConfigureAwait(false) it may run off
        /// the UI thread.
        /// </summary>
        private static async Task DelayedRegisterForPushNotificationsAsync()
        {
            await Task.Delay(TimeSpan.FromSeconds(15))
                .ConfigureAwait(false);
            CrossFirebasePushNotification.Current.RegisterForPushNotifications();
        }

        private static void InitialiseMainView()
        {
            NavigationService.Current.Initialise(new MainView());
        }

        private static void ShowInsecureCommunicationsWarning()
        {
            // The alert is fire-and-forget, so the caller does not wait for dismissal.
            _ = DialogService.DisplayAlert(AppResources.Warning, AppResources.InsecureCommunicationsMessage,
                AppResources.OK);
        }

        private static int AccumulateByte(int total, byte value)
        {
            // Each step adds the byte, then multiplies by it, so a zero byte resets the total to
            // 0. For example, total 2 with byte 3 gives (2+3)*3 = 15. Int arithmetic can overflow
            // and wrap in an unchecked context.
            return (total + value) * value;
        }

        private static bool IsSecurityForUser(XSecurity security, string userId)
        {
            // Only the stored UserID is lowercased, so userId must already be lowercase to match.
            return security.UserID.ToLower() == userId;
        }

        private async Task ShowDefaultViewAsync()
        {
            await LoadDefaultForm(null, null, null);
        }

        private async Task SetLandingViewStateAsync(int primaryUserCount)
        {
            var viewState = LandingViewModelState.None;

            // With a count of zero the single-record state is chosen, and adding is allowed only
            // if the feature repository permits it. A count of exactly 1 keeps None.
            if (primaryUserCount == 0)
            {
                var featureRepository = new FeatureRepository();
                var canAdd = await featureRepository.CanAddRecordAsync();

                viewState = canAdd ? LandingViewModelState.NoRecordsAndCreate : LandingViewModelState.NoRecordsAndNoCreate;
            }
            else if (primaryUserCount > 1)
            {
                viewState = LandingViewModelState.MultipleRecordsAndNoDefault;
            }

            // The message is posted to the main thread because subscribers update the UI.
            Device.BeginInvokeOnMainThread(() => MessagingCenter.Send(new LandingViewStateMessage(viewState),
                MessageKeys.LandingViewState));
        }

        #endregion

        #region Resume Methods

        public async Task OpenLinkFromOutsideApp(string linkUrl)
        {
            LogService.Info(string.Format(h.aeo(1898926579), SessionState));

            // A link equal to this fixed value sends an activation-code message with false and
            // skips parsing.
            if (string.Equals(linkUrl, h.aeo(1898844598), StringComparison.Ordinal))
            {
                MessagingCenter.Send(new ActivationCodeReceivedMessage(false, null), h.aeo(1898926397));
            }
            else if (SessionState == SessionState.Running || SessionState == SessionState.NoCommsInfo ||
                     SessionState == SessionState.NoCommsInfo || SessionState == SessionState.CommsOnly)
            {
                try
                {
                    // Invalid base64, a failed decrypt or bad protobuf throws, and the catch below
                    // reports it as an activation failure.
                    var qrCode = QRCode.Parser.ParseFrom(
                        CryptoString.Decrypt(Convert.FromBase64String(linkUrl), null, null));

                    var userChanged = false;

                    // The different-user checks run only when a previous scan recorded a user
                    // other than the current one. Otherwise activation proceeds with no prompt.
                    if (AppSettings.LastScanUserId != Guid.Empty && AppSettings.LastScanUserId != CurrentUser.UserId)
                    {
                        // Order matters here: customer, then user, then primary URL. The first
                        // mismatch marks the link as a different user. An empty stored customer ID
                        // or URL skips its check.
                        if (AppSettings.LastScanCustomerId != Guid.Empty &&
                            AppSettings.LastScanCustomerId != new Guid(qrCode.CustomerID))
                        {
                            userChanged = true;
                        }
                        else if (AppSettings.LastScanUserId != Guid.Empty &&
                                 AppSettings.LastScanUserId != Guid.Parse(qrCode.UserID))
                        {
                            userChanged = true;
                        }
                        else if (!string.IsNullOrWhiteSpace(AppSettings.PrimaryUrl) &&
                                 !string.Equals(AppSettings.PrimaryUrl, qrCode.PrimaryURL, StringComparison.Ordinal))
                        {
                            userChanged = true;
                        }

                        if (userChanged)
                        {
                            var restart = await DialogService.MessageBoxWithDestructiveOption(
                                AppResources.DifferentUserMessage,
                                AppResources.DontActivate, AppResources.ContinueActivation);

                            // Only the destructive option, Continue Activation, lets activation go
                            // on.
                            if (!restart)
                            {
                                return;
                            }
                        }
                        else if (SessionState == SessionState.Running || SessionState == SessionState.CommsOnly)
                        {
                            await DialogService.DisplayAlert(AppResources.AlreadyConfiguredTitle,
                                AppResources.AlreadyConfiguredMessage, AppResources.OK);

                            return;
                        }

                        if (!await GoToUpdatePinViewAsync())
                        {
                            return;
                        }
                    }

                    // Stored before the message is sent, so subscribers can read the pending link.
                    PendingDynamicLink = linkUrl;
                    MessagingCenter.Send(new ActivationCodeReceivedMessage(true, linkUrl), h.aeo(1898926397));
                }
                catch (Exception ex)
                {
                    LogService.Error(h.aeo(1898926488) + linkUrl + h.aeo(1898903018), ex);
                    await DialogService.DisplayAlert(AppResources.UnableToActivateTitle,
                        AppResources.UnableToActivateMessage, AppResources.OK);
                }
            }
        }

        #endregion
    }
}
