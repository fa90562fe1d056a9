using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Xamarin.Forms;

using SyroVia.Common;
using SyroVia.Diagnostics;
using SyroVia.Localisation;
using SyroVia.Messages;
using SyroVia.Views;
using SyroVia.ViewModels;
using SyroVia.IO;
using ControlState = global::Dalrinor.CommsWebService.ControlState;
using Xamarin.Essentials;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;

namespace SyroVia
{
    public sealed partial class SessionStateManager
    {
#if FOREIGN_LUGGAGE_PRODUCT // airline luggage types of another product (LuggageDetail, RecordItem, ItemRepository, TrackingConfirmationViewModel) exist nowhere
        [SuppressMessage("ReSharper", "ConvertIfStatementToSwitchStatement", Justification = "temp")]
        private async void ImportCheckItem(ItemImportedMessage message)
        {
            var item = message.CheckItem;
            try
            {
                var recordItemRepository = new RecordItemRepository();
                var luggageDetailRepository = new LuggageDetailRepository();
                var itemRepository = new ItemRepository();

                var luggageDetail = await luggageDetailRepository.LoadAsync(item);
                var dataItem = await itemRepository.LoadAsync(item);

                RecordItem recordItem;

                recordItem = await recordItemRepository.LoadAsync(item.AirlineId ?? 0, item.CarrierId ?? 0, item.AssetNumber, ItemType.Asset);

                if (dataItem != null && recordItem == null)
                {
                    TrackingConfirmationViewModel.LuggageHelper.AssetHelper.HandleAssetState(item, item.LastSightingLocationId, dataItem.CurrentLocationId, item.IsUnaccompaniedLuggage, item.IsTransientCarrier, (item.CarrierId ?? 0) != 0, out string stateMessage, out string stateError);
                    Diagnostics.LogService.Debug($"{stateMessage} : {stateError}");
                }

                if (luggageDetail != null)
                {
                    Diagnostics.LogService.Debug($"SessionStateManager.ImportCheckItem :: Luggage Imported: Asset({luggageDetail.AssetNumber}) Airline({luggageDetail.AirlineId}) RecordId({luggageDetail.RecordId})");
                    luggageDetail.ImportedDateTime = DateTime.UtcNow;

                    var avaluggagedetail = await luggageDetailRepository.QueryAsync($"{nameof(LuggageDetail.AirlineId)} = {luggageDetail.AirlineId} AND {nameof(LuggageDetail.AssetNumber)} = {luggageDetail.AssetNumber} AND {nameof(LuggageDetail.Id)} = {luggageDetail.Id} AND {nameof(LuggageDetail.RecordId)} = {luggageDetail.RecordId}");
                    if (avaluggagedetail != null)
                    {
                        Diagnostics.LogService.Debug($"saving linked luggage detail: luggage detail already exist : Asset({avaluggagedetail.AssetNumber}) Airline({avaluggagedetail.AirlineId}) RecordId({avaluggagedetail.RecordId})");
                        await luggageDetailRepository.DeleteSoftAsync(luggageDetail);
                        await luggageDetailRepository.SaveAsync(luggageDetail);
                        avaluggagedetail.ImportedDateTime = DateTime.UtcNow;
                        await luggageDetailRepository.SaveAsync(avaluggagedetail);
                        Diagnostics.LogService.Debug($"saving done for luggage detail: luggage detail already exist : Asset({avaluggagedetail.AssetNumber}) Airline({avaluggagedetail.AirlineId}) RecordId({avaluggagedetail.RecordId})");
                    }
                    else
                    {
                        Diagnostics.LogService.Debug($"saving linked luggage detail: luggagedetail not already exist : Asset({luggageDetail.AssetNumber}) Airline({luggageDetail.AirlineId}) RecordId({luggageDetail.RecordId})");
                        await luggageDetailRepository.SaveAsync(luggageDetail);
                        Diagnostics.LogService.Debug($"saving done for luggage detail: luggagedetail not already exist : Asset({luggageDetail.AssetNumber}) Airline({luggageDetail.AirlineId}) RecordId({luggageDetail.RecordId})");
                    }
                }
                else if (recordItem != null)
                {
                    Diagnostics.LogService.Debug($"SessionStateManager.ImportCheckItem :: RecordItem Imported: Airline({recordItem.AirlineId}) CarrierId({recordItem.CarrierId}) Asset({recordItem.AssetNumber}) RecordId({recordItem.RecordId})");

                    recordItem.ImportedDateTime = DateTime.UtcNow;
                    var availRecordItem = await recordItemRepository.QueryAsync($"{nameof(RecordItem.AirlineId)} = {recordItem.AirlineId} AND {nameof(RecordItem.AssetNumber)} = {recordItem.AssetNumber} AND {nameof(RecordItem.RecordId)} = {recordItem.RecordId}");
                    if (availRecordItem != null)
                    {
                        Diagnostics.LogService.Debug($"saving linked record item detail: record item detail already exist : Asset({recordItem.AssetNumber}) Airline({recordItem.AirlineId}) RecordId({recordItem.RecordId})");
                        await recordItemRepository.DeleteSoftAsync(recordItem);
                        await recordItemRepository.SaveAsync(recordItem);
                        availRecordItem.ImportedDateTime = DateTime.UtcNow;
                        await recordItemRepository.SaveAsync(availRecordItem);
                        Diagnostics.LogService.Debug($"saving done for linked record item detail: record item detail already exist : Asset({recordItem.AssetNumber}) Airline({recordItem.AirlineId}) RecordId({recordItem.RecordId})");
                    }
                    else
                    {
                        Diagnostics.LogService.Debug($"saving linked luggage detail: luggage detail not already exist : Asset({recordItem.AssetNumber}) Airline({recordItem.AirlineId}) RecordId({recordItem.RecordId})");
                        await recordItemRepository.SaveAsync(recordItem);
                        Diagnostics.LogService.Debug($"saving done for linked record item detail: record item detail not already exist : Asset({recordItem.AssetNumber}) Airline({recordItem.AirlineId}) RecordId({recordItem.RecordId})");
                    }
                }
                else
                {
                    Diagnostics.LogService.Debug($"SessionStateManager.ImportCheckItem :: Item Ignored: Asset({item.AssetNumber}) ({item.AirlineId}) RecordId({item.RecordId})");
                }
            }
            catch (Exception exception)
            {
                Diagnostics.LogService.Error(exception);
            }
        }
#endif

        [SuppressMessage("ReSharper", "ConvertIfStatementToSwitchStatement", Justification = "temp")]
        private void Handle(PacketDecodeMessage message)
        {
            if (message.CriticalError)
            {
                LogService.Debug("CriticalError");
                _ = ResetSession(message.Message, ControlState.Normal);
            }
        }


        private async void ActivateSession()
        {
            await ClearSession(false);
        }


        private void Handle(DataCollectorStateMessage message)
        {
            if (SessionState == SessionState.WaitingForSecurity)
            {
                if (message.ConnectionState == ConnectionState.Disconnected || message.ConnectionState == ConnectionState.Insecure)
                {
                    SetSessionState(SessionState.NoCommsInfo);

                    tokenSource?.Cancel();

                    MessagingCenter.Send(new CommsStopMessage(), Constants.AppMessage.StopComms);

                    var customErrorMessage = AppResources.ActivateTimeoutMessage;
                    if (!string.IsNullOrEmpty(message.Error.ErrorMessage))
                    {
                        customErrorMessage = message.Error.ErrorMessage;
                    }

                    if (message.ConnectionState == ConnectionState.Insecure)
                    {
                        customErrorMessage = AppResources.InsecureCommunicationsMessage;
                    }

                    NavigationService.Current.NavigateOnMainThread(typeof(WelcomeView), new Dictionary<string, object>
                    {
                        {WelcomeViewModel.ArgumentNames.SessionState, SessionState.NoCommsInfo },
                        {WelcomeViewModel.ArgumentNames.ErrorMessage, customErrorMessage }
                    }, false, true);
                }
            }
        }


        private void Handle(CommsControlMessage message)
        {
            if (message.ControlState == ControlState.ForceRefresh ||
                message.ControlState == ControlState.ForceShutdown ||
                message.ControlState == ControlState.ForceNewData)
            {
                LogService.Debug("ControlState");
                _ = ResetSession(AppResources.DeviceNeedsRefresh, message.ControlState);
            }
        }

#if DUPLICATE_OF_SSM_PIN_AND_SLEEP // built copy: InitialiseSessionAsync in SessionStateManager.PinAndSleep.cs
        private async void InitialiseSessionAsync()
        {
            await RestartSessionAsync();
        }
#endif

        private async void RestartSession()
        {
            await ClearSession(false);
        }

        private void MonitorCommsState()
        {
#if FOREIGN_SECURITY_WAIT // WaitingForSecurity() exists nowhere
            _ = Common.ThreadHelper.RunOnMainThreadAsync(async () =>
            {
                await WaitingForSecurity();
                await Task.Delay(100);
            });
#endif

            _ = Common.ThreadHelper.RunOnMainThreadAsync(async () =>
            {
                await Task.Delay(TimeSpan.FromSeconds(60), tokenSource.Token);
                if (SessionState == SessionState.WaitingForSecurity)
                {
                    SetSessionState(SessionState.NoCommsInfo);

                    MessagingCenter.Send(new CommsStopMessage(), Constants.AppMessage.StopComms);
                    NavigationService.Current.NavigateOnMainThread(typeof(WelcomeView), new Dictionary<string, object>
                    {
                        {WelcomeViewModel.ArgumentNames.SessionState, SessionState.NoCommsInfo },
                        {WelcomeViewModel.ArgumentNames.ErrorMessage, AppResources.ActivateTimeoutMessage }
                    }, false, true);
                }

            });
        }

        private static async Task<bool> ConfirmUnsavedChangesAsync()
        {
            var currentView = NavigationService.Current.CurrentNavigationView;
            if (currentView?.HasChanges ?? false)
            {
                var choice = await DialogService.MessageBoxWithDestructiveOption(AppResources.SaveChangesMessage, AppResources.Cancel, AppResources.DiscardChanges, AppResources.SaveChanges);
                if (string.Equals(choice, AppResources.SaveChanges, StringComparison.Ordinal))
                {
                    if (!await currentView.SaveChangesAsync())
                    {
                        return false;
                    }
                }
                else if (!string.Equals(choice, AppResources.DiscardChanges, StringComparison.Ordinal))
                {
                    return false;
                }
            }

            return true;
        }

        private async Task ClearSession(bool isForceRefreshComms)
        {
            LogService.Debug($"IsForceRefreshComms: {isForceRefreshComms}");
            AppSettings.Pin = string.Empty;
            CurrentRecord = null;
            CurrentForm = null;
            CurrentFormDataId = null;
            CurrentUser = new CurrentUser();

            await ThreadHelper.RunOnMainThreadAsync(() => NavigationService.Current.Initialise(new NavigationPage(new LandingView())));

            if (isForceRefreshComms)
            {
                MessagingCenter.Send(new RequestCommsRefreshMessage(true), Constants.AppMessage.RequestCommsRefresh);
                MessagingCenter.Send(new CommsStopMessage(), Constants.AppMessage.StopComms);
                LocationWatcher.Current.Stop();
                AppSettings.QrCode = string.Empty;
                AppSettings.Pin = string.Empty;
                AppSettings.PrimaryUrl = string.Empty;
                AppSettings.LastScanCustomerId = Guid.Empty;
                AppSettings.LastScanUserId = CurrentUser.UserId;
                AppSettings.HasInfrastructure = false;
                AppSettings.RecordIndexId = null;
                AppSettings.ServerRecordIndexId = null;
                AppSettings.ActivationToken = string.Empty;
                AppSettings.TransactionId = 0;
                UpdateDataState(DataState.Empty);
                new DirectoryHelper().TeardownDirectories(false);
            }

#if FOREIGN_SESSION_TIMER // sessionTimer exists nowhere
            sessionTimer?.Stop();
#endif
            ActivityMonitor.Current.StopMonitoring();
            SetSessionState(SessionState.Start);
            await StartSessionAsync(isForceRefreshComms);
        }

#if FOREIGN_VERSION_REPOSITORY // VersionRepository and string.ToInteger exist nowhere; NotifyVersionUpdateAvailable shows UpdatePopup
        private async Task CheckAndUpdateVersion(bool force)
        {
            var vr = new VersionRepository();

            var currentVersion = await vr.GetCurrentAsync();

            if (force)
            {
                Device.BeginInvokeOnMainThread(() => NavigationService.Current.ShowPopup(new UpdatePopup(force)));
            }
            else
            {
                if (currentVersion == null || currentVersion.VersionCode == null || Convert.ToInt32(currentVersion.VersionCode) <= AppInfo.BuildString.ToInteger())
                {
                    return;
                }

                Device.BeginInvokeOnMainThread(() => NavigationService.Current.ShowPopup(new UpdatePopup(force)));
            }
        }
#endif

        private async void UpdateStatusBarColours()
        {
            var cr = new ConfigurationRepository();

            await ThreadHelper.RunOnMainThreadAsync(async () =>
            {
                var backgroundColor = await cr.GetStringAsync(ConfigurationKey.StatusBarBackgroundColor, Constants.FORM_DEFAULT_STATUS_BAR_BACKGROUND_COLOUR);
                Application.Current.Resources["StatusBarBackgroundColor"] = Color.FromHex(backgroundColor);

                var foregroundColor = await cr.GetStringAsync(ConfigurationKey.StatusBarForegroundColor, Constants.FORM_DEFAULT_STATUS_BAR_FOREGROUND_COLOUR);
                Application.Current.Resources["StatusBarForegroundColour"] = Color.FromHex(foregroundColor);
                Application.Current.Resources["StatusBarStyle"] = string.Equals(foregroundColor, Constants.FORM_DEFAULT_STATUS_BAR_FOREGROUND_COLOUR, StringComparison.OrdinalIgnoreCase)
                    ? Xamarin.CommunityToolkit.Effects.StatusBarStyle.LightContent
                    : Xamarin.CommunityToolkit.Effects.StatusBarStyle.DarkContent;

                Application.Current.Resources["NavigationBarStyle"] = string.Equals(foregroundColor, Constants.FORM_DEFAULT_STATUS_BAR_FOREGROUND_COLOUR, StringComparison.OrdinalIgnoreCase)
                    ? Xamarin.CommunityToolkit.PlatformConfiguration.AndroidSpecific.NavigationBarStyle.LightContent
                    : Xamarin.CommunityToolkit.PlatformConfiguration.AndroidSpecific.NavigationBarStyle.DarkContent;
            });
        }


        public async Task LoadDefaultForm(Guid? defaultFormId, int? id, IDictionary<string, object> imports)
        {
            LogService.Debug($"LoadDefaultForm : getting default form {defaultFormId}");
            var fr = new FormRepository();

            Guid formId;
            if (defaultFormId.HasValue)
            {
                LogService.Debug("LoadDefaultForm : form id supplied");
                formId = defaultFormId.Value;
            }
            else
            {
                LogService.Debug("LoadDefaultForm : loading record type default form");
                var rtr = new RecordTypeRepository();
                formId = (await rtr.LoadAsync(CurrentRecord?.RecordTypeId ?? 0))?.DefaultFormId ?? Guid.Empty;
            }

            Form defaultform = await fr.LoadAsync(formId);
            LogService.Debug("LoadDefaultForm : form lookup complete");

            if (defaultform != null)
            {
                LogService.Debug($"LoadDefaultForm: defaultform not null");

                if (CurrentForm == null && NavigationService.Current.CurrentModalView == null)
                {
                    LogService.Debug($"LoadDefaultForm: currentform and currentmodalview null. will proceed to set default form");

                    NavigationService.Current.Initialise(new MainView());
                    var parameters = new Dictionary<string, object>
                    {
                        {FormViewModel.ArgumentNames.FormId, formId },
                        {FormViewModel.ArgumentNames.FormDataId, id }
                    };
                    if (imports != null)
                    {
                        parameters["Imports"] = imports;
                    }

                    NavigationService.Current.NavigateOnMainThread(typeof(FormView), parameters, false, false);
                }

                tokenSource?.Cancel();
                UpdateDataState(DataState.Ready);
                SetSessionState(SessionState.Running);

                var allowLocation = await LocationWatcher.Current.GetIsLocationAvailable();
                if (allowLocation)
                {
                    await LocationWatcher.Current.StartAsync();
                }
            }
            else
            {
                LogService.Debug("LoadDefaultForm: defaultform is null");
                await ResetSession(AppResources.DefaultFormUnavailable, ControlState.Normal);
            }
        }
    }
}
