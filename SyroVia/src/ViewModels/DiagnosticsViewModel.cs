namespace SyroVia.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using SyroVia.Comms;
    using SyroVia.Data;
    using SyroVia.Data.Models;
    using SyroVia.Diagnostics;
    using SyroVia.Localisation;
    using SyroVia.Messages;
    using SyroVia.PlatformServices;
    using SyroVia.Views;

    using Xamarin.CommunityToolkit.ObjectModel;
    using Xamarin.Forms;
    using h = SyroVia.obfusc;

    /// <summary>
    /// Represents the view model that provides diagnostic data to the diagnostics view.
    /// </summary>
    internal class DiagnosticsViewModel : DialogViewModelBase, IDisposable
    {
        /// <summary>
        /// Defines the argument names for navigation arguments provided to the diagnostics view.
        /// </summary>
        internal static class ArgumentNames
        {
            /// <summary>
            /// The list of additional items to add to the data system.
            /// </summary>
            internal const string AdditionalItems = "AdditionalItems";
        }

        /// <summary>
        /// The isDisposed flag synchronisation object.
        /// </summary>
        private readonly object isDisposedSync = new object();

        /// <summary>
        /// The sections collection.
        /// </summary>
        private readonly ObservableCollection<DiagnosticsSection> sections =
            new ObservableCollection<DiagnosticsSection>();

        /// <summary>
        /// The status all good item.
        /// </summary>
        private DiagnosticsItem allGoodStatus;

        /// <summary>
        /// The connection message item.
        /// </summary>
        private DiagnosticsItem connectionMessage;

        /// <summary>
        /// The current location item.
        /// </summary>
        private DiagnosticsItem currentLocationItem;

        /// <summary>
        /// The connection history item.
        /// </summary>
        private DiagnosticsItem lastContactItem;

        /// <summary>
        /// The is disposed flag.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// The can toggle full screen flag.
        /// </summary>
        private bool canToggleFullScreen;

        /// <summary>
        /// The full screen service.
        /// </summary>
        private readonly IFullScreenService fullScreenService;

        /// <summary>
        /// Initialises a new instance of the <see cref="DiagnosticsViewModel" /> class.
        /// </summary>
        /// <param name="service">The full screen service.</param>
        public DiagnosticsViewModel(IFullScreenService service)
        {
            // The service must not be null; its CanToggleFullScreen value is read once here and
            // not refreshed afterwards.
            this.fullScreenService = service;
            this.DoneCommand = new Command(this.OnDoneCommand);
            this.ShowLogCommand = new AsyncCommand(this.OnShowLogCommand);
            this.ToggleFullScreenCommand = new Command(this.OnToggleFullScreenCommand);
            this.CanToggleFullScreen = service.CanToggleFullScreen;
            this.ReportIssueCommand = new AsyncCommand(this.OnReportIssueCommand);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the device can toggle full screen.
        /// </summary>
        public bool CanToggleFullScreen
        {
            get => this.canToggleFullScreen;

            set => this.SetProperty(ref this.canToggleFullScreen, value);
        }

        /// <summary>
        /// Gets the done command.
        /// </summary>
        public ICommand DoneCommand { get; }

        /// <summary>
        /// Gets the diagnostic sections.
        /// </summary>
        public ObservableCollection<DiagnosticsSection> Sections => this.sections;

        /// <summary>
        /// Gets the show log command.
        /// </summary>
        public ICommand ShowLogCommand { get; }

        /// <summary>
        /// Gets the toggle full screen command.
        /// </summary>
        public ICommand ToggleFullScreenCommand { get; }

        /// <summary>
        /// Gets the report issue command.
        /// </summary>
        public ICommand ReportIssueCommand { get; }

        /// <summary>
        /// Called by the navigation service to set the arguments provided to the view model.
        /// </summary>
        /// <param name="arguments">The navigation arguments.</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            // Resolved on every call; the device identifier and screen values are read from this
            // provider without a null check.
            IDeviceInformationProvider deviceInformation =
                Xamarin.Forms.DependencyService.Get<IDeviceInformationProvider>();

            List<DiagnosticsItem> items = new List<DiagnosticsItem>();

            // The three comms items are kept in fields so the message handlers can update their
            // Detail in place rather than rebuilding the sections.
            this.allGoodStatus = new DiagnosticsItem(
                AppResources.ConnectedStatus,
                string.Format(h.aeo(1898923240), AppSettings.TransactionId, AppSettings.UploadItemsCount, AppSettings.CommsError?.Code),
                AppResources.CommsSection);
            this.connectionMessage = new DiagnosticsItem(
                AppResources.ConnectionMessage,
                AppSettings.CommsMessage,
                AppResources.CommsSection);
            // LastContact may be null, in which case the first format argument is null and formats
            // as empty text.
            this.lastContactItem = new DiagnosticsItem(
                AppResources.LastServerContact,
                string.Format(
                    h.aeo(1898923019),
                    AppSettings.LastContact?.ToLocalTime().ToString(CultureInfo.CurrentUICulture),
                    AppSettings.ConnectFailCount),
                AppResources.CommsSection);

            // Application Section
            items.Add(
                new DiagnosticsItem(
                    AppResources.AppVersion,
                    VersionInformation.ProductVersion,
                    AppResources.ApplicationSection));
            items.Add(
                new DiagnosticsItem(
                    AppResources.DeviceIdentifier,
                    deviceInformation.Id,
                    AppResources.ApplicationSection));
            items.Add(
                new DiagnosticsItem(
                    AppResources.ScreenDimensions,
                    string.Format(
                        h.aeo(1898923084),
                        deviceInformation.ScreenWidth,
                        deviceInformation.ScreenHeight,
                        deviceInformation.ScaleFactor),
                    AppResources.ApplicationSection));
            // Items keep their own Group, so these comms items end up in the comms section even
            // though they are added among the application items.
            items.Add(this.allGoodStatus);
            items.Add(this.connectionMessage);
            items.Add(
                new DiagnosticsItem(
                    AppResources.CurrentUser,
                    SessionStateManager.Current.CurrentUser?.UserName,
                    AppResources.ApplicationSection));
            // The label is built by joining the localised title with the configured record title.
            items.Add(
                new DiagnosticsItem(
                    AppResources.CurrentRecordTitle + h.aeo(1898845190) + AppSettings.RecordTitle,
                    SessionStateManager.Current.CurrentRecord?.FullName,
                    AppResources.ApplicationSection));
            // Same label as the previous item plus a suffix, so the two rows differ only by that
            // suffix.
            items.Add(
                new DiagnosticsItem(
                    AppResources.CurrentRecordTitle + h.aeo(1898845190) + AppSettings.RecordTitle + h.aeo(1898923124),
                    SessionStateManager.Current.CurrentRecord?.LoadedState.ToString(),
                    AppResources.ApplicationSection));
            items.Add(
                new DiagnosticsItem(
                    AppResources.SessionState,
                    SessionStateManager.Current.SessionState.ToString(),
                    AppResources.ApplicationSection));
            items.Add(
                new DiagnosticsItem(
                    AppResources.DataState,
                    SessionStateManager.Current.DataState.ToString(),
                    AppResources.ApplicationSection));
            items.Add(
                new DiagnosticsItem(
                    AppResources.DatabaseState,
                    Database.State.ToString(),
                    AppResources.ApplicationSection));

            items.Add(
                new DiagnosticsItem(
                    AppResources.PrimaryServerDetails,
                    AppSettings.PrimaryUrl,
                    AppResources.CommsSection));
            items.Add(
                new DiagnosticsItem(
                    AppResources.BackupServerDetails,
                    AppSettings.BackupUrl,
                    AppResources.CommsSection));
            items.Add(this.lastContactItem);

            // Kept in a field so location change events can update this row without rebuilding the
            // sections.
            this.currentLocationItem = new DiagnosticsItem(
                AppResources.LocationDetails,
                LocationWatcher.Current.Location.ToString(),
                AppResources.ApplicationSection);

            items.Add(this.currentLocationItem);

            (string uri, string backupUri) = CommsStateHelper.GetCommsStatus();

            items.Add(new DiagnosticsItem(AppResources.ConfigFile, uri, AppResources.CommsSection));
            items.Add(new DiagnosticsItem(AppResources.BackupConfigFile, backupUri, AppResources.CommsSection));

            // This subscription on the shared watcher is removed only in Dispose, so the view
            // model stays referenced until it is disposed.
            LocationWatcher.Current.LocationChanged += this.OnLocationWatcherLocationChanged;

            // Additional items are used only when the value is exactly a List of DiagnosticsItem;
            // any other type is ignored without error.
            if (arguments != null && arguments.ContainsKey(ArgumentNames.AdditionalItems))
            {
                if (arguments[ArgumentNames.AdditionalItems] is List<DiagnosticsItem> additionalItems)
                {
                    items.AddRange(additionalItems);
                }
            }

            // GroupBy keeps the order in which each group is first seen, so sections appear in
            // that order and items keep their insertion order within each one. Calling this method
            // twice adds a duplicate set of sections.
            foreach (var grp in items.GroupBy(item => item.Section))
            {
                this.Sections.Add(new DiagnosticsSection(grp.Key, grp.ToList()));
            }

            // These subscriptions are removed both on Done and on Dispose; unsubscribing twice is
            // harmless.
            MessagingCenter.Subscribe<CommsControlMessage>(
                this,
                h.aeo(1898848184),
                this.OnReceiveCommControlMessage);
            MessagingCenter.Subscribe<DataCollectorStateMessage>(
                this,
                h.aeo(1898847660),
                this.OnReceiveDataCollectorStateMessage);

            return base.SetArgumentsAsync(arguments);
        }

        /// <summary>
        /// Called when the location watcher signals a location change event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnLocationWatcherLocationChanged(object sender, Common.EventArgs<Location> e)
        {
            // Raised by the watcher, possibly off the main thread; unlike the message handlers
            // this update is not marshalled to the UI thread.
            this.currentLocationItem.Detail = e.Value.ToString();
        }

        /// <summary>
        /// Called when the done command is executed.
        /// </summary>
        private void OnDoneCommand()
        {
            // Subscriptions are dropped before dismissing so no further updates reach the items
            // after the dialog closes.
            ActivityMonitor.Current.NotifyActivity(UserActivityType.DiagnosticsViewDismissed);
            MessagingCenter.Unsubscribe<CommsControlMessage>(this, h.aeo(1898848184));
            MessagingCenter.Unsubscribe<DataCollectorStateMessage>(this, h.aeo(1898847660));
            this.Dismiss();
        }

        /// <summary>
        /// Called when the report issue command is executed.
        /// </summary>
        /// <returns>The task object representing the asynchronous operation.</returns>
        private Task OnReportIssueCommand()
        {
            return NavigationService.Current.NavigateToAsync(
                typeof(ReportIssuePage),
                new Dictionary<string, object>
                   {
                       { ReportIssueViewModel.ArgumentNames.ReturnViewType, typeof(DiagnosticsView) }
                   },
                false,
                false);
        }

        /// <summary>
        /// Called when the show log command is executed.
        /// </summary>
        /// <returns>The task object representing the asynchronous operation.</returns>
        private Task OnShowLogCommand()
        {
            return NavigationService.Current.ShowAsync<LogView>();
        }

        /// <summary>
        /// Called to dispose of the view model.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called to dispose of the view model.
        /// </summary>
        /// <param name="disposing">A value indicating whether the method is called from the
        /// <see cref="Dispose()" /> method.</param>
        private void Dispose(bool disposing)
        {
            // The lock makes only the first caller see false, so the unsubscribe steps run once
            // even under concurrent calls.
            bool doDispose = false;
            lock (this.isDisposedSync)
            {
                doDispose = this.isDisposed;
                this.isDisposed = true;
            }

            if (doDispose == false)
            {
                LocationWatcher.Current.LocationChanged -= this.OnLocationWatcherLocationChanged;
                MessagingCenter.Unsubscribe<CommsControlMessage>(this, h.aeo(1898848184));
                MessagingCenter.Unsubscribe<DataCollectorStateMessage>(this, h.aeo(1898847660));
            }
        }

        /// <summary>
        /// Called when the toggle full screen command is executed.
        /// </summary>
        private void OnToggleFullScreenCommand()
        {
            this.fullScreenService.ToggleFullScreen();
        }
        /// <summary>
        /// Called when the comms control message is received.
        /// </summary>
        /// <param name="message">The message.</param>
        private void OnReceiveCommControlMessage(CommsControlMessage message)
        {
            // Messages may arrive on a background thread, so the bound item details are updated on
            // the main thread.
            Device.BeginInvokeOnMainThread(
                () =>
                    {
                        this.connectionMessage.Detail = AppSettings.CommsMessage;
                        this.allGoodStatus.Detail = string.Format(h.aeo(1898836043), AppSettings.TransactionId, AppSettings.UploadItemsCount, AppSettings.CommsError?.Code);
                        this.lastContactItem.Detail = string.Format(
                            h.aeo(1898835798),
                            AppSettings.LastContact?.ToLocalTime().ToString(CultureInfo.CurrentUICulture),
                            AppSettings.ConnectFailCount);
                    });
        }

        /// <summary>
        /// Called when the data collector state message is received.
        /// </summary>
        /// <param name="message">The message.</param>
        private void OnReceiveDataCollectorStateMessage(DataCollectorStateMessage message)
        {
            // Marshalled to the main thread for the same reason as the comms handler.
            Device.BeginInvokeOnMainThread(
                () =>
                    {
                        this.allGoodStatus.Detail = string.Format(h.aeo(1898835948), AppSettings.TransactionId, AppSettings.UploadItemsCount, AppSettings.CommsError?.Code);
                        this.lastContactItem.Detail = string.Format(
                            h.aeo(1898835854),
                            AppSettings.LastContact?.ToLocalTime().ToString(),
                            AppSettings.ConnectFailCount);
                    });
        }
    }
}
