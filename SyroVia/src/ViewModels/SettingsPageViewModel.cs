/*
 * Backs the settings page: the constructor wires each button's ICommand to a private handler,
 * which opens a view or popup through NavigationService, asks before refreshing or deactivating
 * via SessionStateManager, or returns to the current form. The logout-immediately choice is read
 * from AppSettings in SetArgumentsAsync, held in memory while the page is shown, and written back
 * in OnStopActivity. The log button stays hidden until logButtonActionAfter runs its callback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Diagnostics;
using SyroVia.Localisation;
using SyroVia.Views;

namespace SyroVia.ViewModels
{
    public partial class SettingsPageViewModel : ViewModelBase
    {
        private readonly IExternalDeviceCaptureService captureService;
        private readonly ActionAfter logButtonActionAfter;
        private readonly ICommand changePinCommand;
        private readonly ICommand refreshDeviceCommand;
        private readonly ICommand showLogButtonCommand;
        private readonly ICommand showLogCommand;
        private readonly ICommand doneCommand;
        private readonly ICommand deactivateCommand;
        private readonly ICommand reportIssueCommand;
        private readonly ICommand showCaptureCommand;

        public SettingsPageViewModel()
        {
            // DependencyService.Get returns null when no implementation is registered for the
            // platform; ShowCaptureButton and ShowCaptureSettingsAsync both check this field for
            // that case.
            captureService = DependencyService.Get<IExternalDeviceCaptureService>();
            // The two arguments decide when AttemptAction in ShowLogButtonCommandExecuted actually
            // runs its callback.
            logButtonActionAfter = new ActionAfter(10, TimeSpan.FromSeconds(10));
            doneCommand = new Command(DoneCommandExecuted);
            deactivateCommand = new AsyncCommand(DeactivateAsync);
            refreshDeviceCommand = new AsyncCommand(RefreshDeviceAsync);
            changePinCommand = new AsyncCommand(ChangePinAsync);
            showCaptureCommand = new AsyncCommand(ShowCaptureSettingsAsync);
            showLogCommand = new AsyncCommand(ShowLogAsync);
            showLogButtonCommand = new Command(ShowLogButtonCommandExecuted);
            reportIssueCommand = new AsyncCommand(ReportIssueAsync);
        }

        private bool logoutImmediately;
        private bool showLogButton;

        /// <summary>
        /// Hides the capture-settings entry on platforms where no capture service was resolved.
        /// </summary>
        public bool ShowCaptureButton => captureService != null;

        public ICommand ChangePinCommand => changePinCommand;

        public ICommand RefreshDeviceCommand => refreshDeviceCommand;

        public ICommand DoneCommand => doneCommand;

        public ICommand DeactivateCommand => deactivateCommand;

        public ICommand ReportIssueCommand => reportIssueCommand;

        public ICommand ShowCaptureCommand => showCaptureCommand;

        public ICommand ShowLogButtonCommand => showLogButtonCommand;

        public ICommand ShowLogCommand => showLogCommand;

        /// <summary>
        /// Rebuilt on each read from LogoutImmediately and the current ActivityMonitor timeout,
        /// formatted in the user's culture; it has no backing field.
        /// </summary>
        public string LogoutDetail => LogoutImmediately ?
            SyroVia.Localisation.AppResources.LogoutImmediatelyDetail : string.Format(CultureInfo.CurrentCulture, SyroVia.Localisation.AppResources.LogoutAfterDetail, ActivityMonitor.Current.LogoutTimeout.Minutes);

        public bool LogoutImmediately
        {
            get => logoutImmediately;
            set
            {
                SetProperty(ref logoutImmediately, value);
                // LogoutDetail is computed from this flag, so its change is raised here by hand;
                // without it a bound detail label would keep showing the old text.
                OnPropertyChanged(nameof(LogoutDetail));
            }
        }

        public bool ShowLogButton
        {
            get => showLogButton;
            set => SetProperty(ref showLogButton, value);
        }

        public string VersionInformation => Diagnostics.VersionInformation.ProductVersion;

        private async Task ChangePinAsync()
        {
            _ = await NavigationService.Current.ShowAsync<ChangePinView>(null, true);
        }

        private async Task RefreshDeviceAsync()
        {
            var popup = new QuestionPopup(SyroVia.Localisation.AppResources.RefreshDeviceMessage, SyroVia.Localisation.AppResources.RefreshDevice, SyroVia.Localisation.AppResources.Cancel);
            var result = await NavigationService.Current.ShowPopupAsync(popup);

            // Data is refreshed only when the confirmation popup returns true.
            if (result)
            {
                SessionStateManager.Current.RefreshData();
            }
        }

        private async Task DeactivateAsync()
        {
            var actionResult = await DialogService.MessageBoxWithDestructiveOption(SyroVia.Localisation.AppResources.DeactivateDeviceMessage, SyroVia.Localisation.AppResources.Cancel, SyroVia.Localisation.AppResources.DeactivateDevice);
            // Deactivation runs only when the dialog returns true.
            if (actionResult)
            {
                await SessionStateManager.Current.DeactivateDeviceAsync();
            }
        }

        public override async Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            await base.SetArgumentsAsync(arguments);
            // The base call runs first, then the stored setting is loaded into the bound property.
            LogoutImmediately = await AppSettings.GetLogoutImmediatelyAsync();
        }

        public override async void OnStopActivity()
        {
            base.OnStopActivity();
            // The switch is persisted only when the page stops, so a value toggled on screen lives
            // only in memory until then.
            await AppSettings.SetLogoutImmediatelyAsync(LogoutImmediately);
        }

        private void ShowLogButtonCommandExecuted()
        {
            logButtonActionAfter.AttemptAction(() =>
            {
                // The flag is only ever set to true here; nothing in this class hides the button
                // again.
                ShowLogButton = true;
            });
        }

        private Task ShowCaptureSettingsAsync()
        {
            return captureService?.ShowCaptureSettingsAsync();
        }

        private Task ReportIssueAsync()
        {
            return NavigationService.Current.NavigateToAsync(typeof(ReportIssuePage), null, false, false);
        }

        private Task ShowLogAsync()
        {
            return NavigationService.Current.ShowAsync<LogView>();
        }

        private async void DoneCommandExecuted()
        {
            // Navigation happens only if the session manager allows leaving the current view and a
            // form is open; otherwise the page stays where it is.
            var result = await SessionStateManager.Current.CheckCanLeaveCurrentViewAsync();
            if (result && SessionStateManager.Current.CurrentForm != null)
            {
                // The form view is reopened by id, taken from the session's current form.
                var viewArguments = new Dictionary<string, object>
                {
                    [FormViewModel.ArgumentNames.FormId] = SessionStateManager.Current.CurrentForm.FormId,
                };

                await NavigationService.Current.NavigateToAsync(typeof(FormView), viewArguments, false, false);
            }
        }
    }
}
