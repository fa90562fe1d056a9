using Plugin.SimpleAudioPlayer;
using Syncfusion.SfPdfViewer.XForms;
using Syncfusion.XForms.ComboBox;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Dalrinor.Protobuf;
using SyroVia.Comms;
using SyroVia.Comms.Handlers;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.FormControls;
using SyroVia.FormControls.Items;
using SyroVia.PlatformServices;
using SyroVia.Views;
using RecordIndex = SyroVia.Data.Models.RecordIndex;
using RecordType = SyroVia.Data.Models.RecordType;

namespace SyroVia.ViewModels
{
    public partial class FormViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Handles one form action button. Each case only reports activity, loads a record or
        /// dispatches work; nothing is retried, and ActionType.None and Unsupported do nothing.
        /// </summary>
        public async Task ProcessActionAsync(ControlState actionState, object selectedValue)
        {
            LogService.Debug($"Processing action: {actionState.ActionType}");

            ActivityMonitor.Current.NotifyActivity(UserActivityType.NavigationRequested, _renderState.FormId);

            switch (actionState.ActionType)
            {
                case ActionType.View:
                    ThreadHelper.RunOnMainThread(() => ActivityMonitor.Current.NotifyActivity(UserActivityType.NavigationRequested, _renderState.FormId));
                    OpenMediaAction(actionState);

                    break;

                case ActionType.RecordList:
                    ThreadHelper.RunOnMainThread(() => ActivityMonitor.Current.NotifyActivity(UserActivityType.NavigationRequested, _renderState.FormId));

                    break;

                case ActionType.SwitchRecord:
                {
                    var repo = new RecordIndexRepository();
                    RecordIndex ri = null;

                    // The item value is tried as a Guid (a local temp id) first, then as an int (a
                    // server id). If neither parses, ri stays null and SwitchRecordAsync gets
                    // null.
                    if (selectedValue is Item item)
                    {
                        if (Guid.TryParse(item.Value, out var tempId))
                        {
                            ri = await repo.ReadByTempIdAsync(tempId);
                        }
                        else if (int.TryParse(item.Value, out var serverId))
                        {
                            ri = await repo.LoadByServerIdAsync(serverId);
                        }
                    }
                    else if (selectedValue is ControlScope scope)
                    {
                        ri = await repo.LoadAsync(scope.ScopeId);
                    }

                    await InitialiseControlAsync(ri, actionState);
                    break;
                }
                case ActionType.Navigate:

                    // Selector is 1-based, so Selector 1 picks the first target in ActionContext.
                    // No navigation happens if no target id is found.
                    if (TryGetGuidRecordPointer(actionState.ActionContext, actionState.Selector - 1, out var potentialGuid))
                    {
                        await NavigateToAsync(potentialGuid, actionState.SaveMode);
                    }

                    break;

                case ActionType.UserRecord:
                    var recordIndexRepository = new RecordIndexRepository();
                    RecordIndex userRecordIndex = null;
                    // A user with no server record index id leads to SwitchRecordAsync being
                    // called with null.
                    if (SessionStateManager.Current.CurrentUser.ServerRecordIndexId != null)
                    {
                        userRecordIndex = await recordIndexRepository.LoadByServerIdAsync(SessionStateManager.Current.CurrentUser.ServerRecordIndexId.Value);
                    }

                    await InitialiseControlAsync(userRecordIndex, actionState);
                    break;

                case ActionType.Logout:
                    // && binds tighter than ||, so a dirty form is required only for AutoSave.
                    // AlwaysSave saves even when nothing changed.
                    if (actionState.SaveMode == XSaveMode.AutoSave && _renderState.IsDirty || actionState.SaveMode == XSaveMode.AlwaysSave)
                    {
                        // A failed save returns before LogoutRequested is raised, so the user
                        // stays logged in and the form keeps its data.
                        if (!await SaveInternalAsync(false, false, true, actionState.SaveMode))
                        {
                            IsBusy = false;

                            // Abort the logout as the requested save failed
                            return;
                        }
                    }

                    ThreadHelper.RunOnMainThread(() => ActivityMonitor.Current.NotifyActivity(UserActivityType.NavigationRequested, _renderState.FormId));

                    if (await LinkButtonLogoutAsync())
                    {
                        await SessionStateManager.Current.LogoutAsync(false);
                    }
                    break;

                case ActionType.ShowMenu:
                    ThreadHelper.RunOnMainThread(() => ActivityMonitor.Current.NotifyActivity(UserActivityType.NavigationRequested, _renderState.FormId));
                    break;

                case ActionType.SendPushNotification:
                    var serverRecordIndexId = SessionStateManager.Current.CurrentRecord.ServerRecordIndexId;

                    if (_renderState.CurrentViewState.Controls[actionState.ControlId] is IPushNotificationSender notifier)
                    {
                        // This reads .Value on serverRecordIndexId without a null check, so the
                        // current record needs a server id here.
                        var response = await _sendPushNotificationHandler.PerformAsync(notifier.SendPushNotificationValue, serverRecordIndexId.Value);

                        // Status 2 moves on to the configured target. Status 9 writes the status
                        // back into the control and refreshes the controls it lists. Any other
                        // status leaves the screen as it is.
                        if (response.Result.Status == 2)
                        {
                            // This will save the data first
                            if (TryGetGuidRecordPointer(actionState.ActionContext, actionState.Selector - 1, out var targetFormId))
                            {
                                await NavigateToAsync(targetFormId, actionState.SaveMode);
                            }
                        }
                        else if (response.Result.Status == 9)
                        {
                            actionState.Selector = response.Result.Status;
                            actionState.Value = response.Result.Status;
                            // Refresh runs on the main thread and is not awaited, so the change
                            // notification below can be raised before the refresh has finished.
#if CONTROL_REFRESH_OF_ANOTHER_APP_VERSION // Refresh and IPushNotificationSender.ControlIdsToUpdate exist nowhere in this app
                            ThreadHelper.RunOnMainThread(() => Refresh(notifier.ControlIdsToUpdate));
#endif
                            ActivityMonitor.Current.NotifyControlValueChanged(actionState.ControlId, _renderState.FormId);
                        }
                    }

                    break;

                case ActionType.NewRecord:
                    if (TryGetTemplateId(actionState.ActionContext, out string templateId))
                    {
                        await ThreadHelper.RunOnMainThreadAsync(() => StartNewRecord(templateId));
                    }

                    break;

                case ActionType.ShowCaptureDeviceSettings:

                    // Without a capture service there is nothing to configure, so the action is
                    // ignored.
                    if (_externalDeviceCaptureService == null)
                    {
                        break;
                    }

                    await ThreadHelper.RunOnMainThreadAsync(async () =>
                    {
                        // Capture is stopped while the settings are shown and restarted afterwards
                        // with the current form state.
                        _externalDeviceCaptureService?.StopCapture(clearTargets: false);

                        await _externalDeviceCaptureService?.ShowDeviceCaptureSettingsAsync();
                        await _externalDeviceCaptureService?.StartAutomatedCaptureAsync(_renderState);
                    });
                    break;

                case ActionType.ShowMmdcDeviceSettings:

                    if (_mmdcDeviceService == null)
                    {
                        break;
                    }

                    await ThreadHelper.RunOnMainThreadAsync(async () =>
                    {
                        // The MMDC settings case still stops and restarts the capture service, not
                        // the MMDC service, around showing its settings.
                        _externalDeviceCaptureService?.StopCapture(clearTargets: false);

                        await _mmdcDeviceService?.ShowDeviceSettingsAsync();
                        await _externalDeviceCaptureService?.StartAutomatedCaptureAsync(_renderState);
                    });
                    break;

                case ActionType.None:
                case ActionType.Unsupported:
                    break;
            }
        }

        /// <summary>The link of a new-record button names the record type of the new record.</summary>
        private static bool TryGetTemplateId(string actionContext, out string templateId)
        {
            templateId = actionContext;
            return int.TryParse(actionContext, NumberStyles.Integer, CultureInfo.InvariantCulture, out _);
        }

        private static Task StartNewRecord(string templateId)
        {
            return SessionStateManager.Current.AddRecordAsync(null, int.Parse(templateId, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// async void: the caller cannot await this, and exceptions are not returned to the caller.
        /// </summary>
        private async void OpenMediaAction(ControlState actionState)
        {
            var url = actionState.ActionContext;

            // A context that starts with '[' is a JSON array of urls, indexed by the 1-based
            // Selector. For example, ["a","b"] with Selector 2 gives "b".
            if (url.StartsWith("["))
            {
                url = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(url)[actionState.Selector - 1];
            }

            var task = new MediaItem
            {
                FileId = url,
                Filename = url
            };

            // Prefix matching ignores case. The launched target is lower-cased after dropping
            // "app:" (4 characters).
            if (url.ToLowerInvariant().StartsWith("app:"))
            {
                // Accessing a resource that is appSwitch supported which would cause us to go background, set appswitch so we can suspend properly
                SessionStateManager.Current.AppSwitch = true;

                var launchTask = DependencyService.Get<IAppLauncher>(DependencyFetchTarget.NewInstance).Launch(url.ToLowerInvariant().Substring(4));

                await launchTask;
            }
            else if (url.ToLowerInvariant().StartsWith("web:") && string.IsNullOrEmpty(task.Extension))
            {
                await NavigationService.Current.ShowAsync<WebBrowserPage>(new Dictionary<string, object>
                {
                    {"DefaultUrl", url},
                    {"Title", url}
                }, true);
            }

            else if (url.ToLowerInvariant().StartsWith("share:"))
            {
                ThreadHelper.RunOnMainThread(() => ActivityMonitor.Current.NotifyActivity(UserActivityType.NavigationRequested, null));
            }
            else
            {
                // web: urls that do not take the browser branch skip image loading but are still
                // passed to the media viewer.
                if (!url.ToLowerInvariant().StartsWith("web:"))
                {
                    // This call is not awaited, so the play or view below can start before loading
                    // has finished.
                    _imageLoader.LoadImagesAsync(url, task);
                }

                if (task.IsAudio)
                {
                    await _mediaController.PlayMediaItemAsync(task);
                }
                else
                {
                    await MediaItemHelper.ViewMediaItemAsync(task);
                }
            }
        }
    }
}
