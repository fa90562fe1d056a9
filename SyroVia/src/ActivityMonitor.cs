/*
 * Tracks user activity through one app-wide monitor instance, restarting an inactivity countdown
 * on every notification and optionally recording the activity. Each notify call goes either into
 * SendActivityLogs or straight into StartCountdown, which cancels the running countdown and starts
 * a fresh one. The countdown waits the inactivity timeout, asks the current view to show a logout
 * countdown for the remaining time, then logs the session out. StartMonitoring sets the timeouts
 * the countdown reads. Recorded activities are stored through the repository and pushed either at
 * once when the app moves to the background or after a 30-second debounce.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Views;
using Dalrinor.Protobuf;

namespace SyroVia
{
    public class ActivityMonitor
    {
        #region Fields
        /// <summary>
        /// Owns the running countdown and is replaced on every restart, so cancelling it stops only
        /// the countdown pending at that moment.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;

        private static ActivityMonitor current;
        private static readonly object syncLock = new object();

        private IInteractiveView currentView;
        /// <summary>
        /// Pending value from UpdateLogoutTimeout, applied and cleared at the next countdown
        /// restart, so a countdown already running keeps the old timeout.
        /// </summary>
        private TimeSpan? logoutTimeoutUpdate;
        private readonly Debounce debouncedActivityLogger;
        private readonly UserActivityRepository repository;
        #endregion

        #region Constructor
        private ActivityMonitor()
        {
            repository = new UserActivityRepository();
            debouncedActivityLogger = new Debounce();
        }
        #endregion

        #region Properties
#pragma warning disable IDE0065 // Misplaced using directive
        /// <summary>
        /// Lazily creates the single instance with double-checked locking: the outer null test
        /// skips the lock once an instance exists, and the inner test stops two threads that both
        /// saw null from each creating one.
        /// </summary>
        public static ActivityMonitor Current
        {
            get
            {
                if (current == null)
                {
                    lock (syncLock)
                    {
                        if (current == null)
                            current = new ActivityMonitor();
                    }
                }
                return current;
            }
        }
#pragma warning restore IDE0065 // Misplaced using directive

        /// <summary>
        /// True only for a positive timeout, so zero or a negative span counts as having no logout.
        /// </summary>
        internal bool HasLogoutTimeout => LogoutTimeout.TotalSeconds > 0;

        /// <summary>
        /// Gates storing and pushing in SendActivityLogs, while the countdown restarts either way.
        /// </summary>
        internal bool IsTrackingActivity { get; set; }
        internal TimeSpan InactivityTimeout { get; private set; }
        internal TimeSpan LogoutTimeout { get; private set; }

        /// <summary>
        /// Copied into each activity record as it is built, so a change affects only later
        /// notifications.
        /// </summary>
        internal int? RecordIndexId { get; set; }
        #endregion

        #region Public methods
        /// <summary>
        /// With the default None type nothing is recorded and only the countdown restarts. Any
        /// other type is stamped with UTC time and the current record index and sent for logging,
        /// which also restarts the countdown.
        /// </summary>
        public void NotifyActivity(UserActivityType activityType = UserActivityType.None, Guid? formId = null)
        {
            if (activityType != UserActivityType.None)
            {
                SendActivityLogs(new UserActivity
                {
                    ActivityType = activityType,
                    FormId = formId,
                    RecordIndexId = RecordIndexId,
                    Timestamp = DateTime.UtcNow
                });
            }
            else
            {
                ResumeMonitoring();
            }
        }

        public void NotifyControlValueChanged(int controlId, Guid formId)
        {
            SendActivityLogs(new UserActivity
            {
                ActivityType = UserActivityType.ControlValueChanged,
                ControlId = controlId,
                FormId = formId,
                RecordIndexId = RecordIndexId,
                Timestamp = DateTime.UtcNow
            });
        }

        public void NotifyControlVisibilityChanged(int controlId, Guid formId, bool isVisible)
        {
            // The visibility flag picks ControlShown or ControlHidden as the activity type.
            SendActivityLogs(new UserActivity
            {
                ActivityType = isVisible ? UserActivityType.ControlShown : UserActivityType.ControlHidden,
                ControlId = controlId,
                FormId = formId,
                RecordIndexId = RecordIndexId,
                Timestamp = DateTime.UtcNow
            });
        }

        internal void SetCurrentView(IInteractiveView view)
        {
            currentView = view;
            // A view switch counts as activity, so the new view gets a full inactivity period
            // before its countdown appears.
            NotifyActivity();
        }

        public void ResumeMonitoring()
        {
            // Reuses the timeouts already held. Before StartMonitoring both are zero, so no
            // countdown starts.
            StartCountdown();
        }

        public void StartMonitoring(TimeSpan inactivityTimeout, TimeSpan logoutTimeout)
        {
            InactivityTimeout = inactivityTimeout;
            LogoutTimeout = logoutTimeout;

            StartCountdown();
        }

        public void StopMonitoring()
        {
            // The source is left in place. The next notification or ResumeMonitoring replaces it
            // and starts counting again.
            cancellationTokenSource?.Cancel();
        }

        internal void UpdateLogoutTimeout(TimeSpan value)
        {
            logoutTimeoutUpdate = value;
        }
        #endregion

        #region Private methods
        private async void SendActivityLogs(UserActivity activity)
        {
            // The countdown restarts first, so activity keeps the session alive even when tracking
            // is off.
            StartCountdown();

            if (IsTrackingActivity)
            {
                await repository.CreateAsync(activity).ConfigureAwait(false);

                if (activity.ActivityType == UserActivityType.ApplicationMovedToBackground)
                {
                    // Moving to the background drops any pending delayed push and sends right away
                    // instead of waiting 30 seconds.
                    debouncedActivityLogger.Cancel();
                    await repository.SendActivityLogAsync().ConfigureAwait(false);
                }
                else if (activity.ActivityType != UserActivityType.None && !debouncedActivityLogger.IsStarted)
                {
                    // A delayed push is started only when the debouncer reports it is not already
                    // started.
                    await debouncedActivityLogger
                        .ActionAfterDelayAsync(TimeSpan.FromSeconds(30), DoProgressivePushOnActiveActivityAsync).ConfigureAwait(false);
                }
            }
        }

        private async Task StartCountdown(CancellationToken token)
        {
            try
            {
                // With a 5-minute inactivity and a 7-minute logout timeout, the view countdown
                // shows after 5 minutes and logout follows 2 minutes later. If logout is not
                // longer than inactivity, the countdown is zero and logout comes right after the
                // inactivity delay.
                var logoutCountdown = LogoutTimeout > InactivityTimeout ? LogoutTimeout - InactivityTimeout : TimeSpan.Zero;

                await Task.Delay(InactivityTimeout, token);
                // With no current view the visual countdown is skipped, but logout still follows.
                currentView?.InactivityView.StartCountdown(logoutCountdown);
                await Task.Delay(logoutCountdown, token);

                // Reached only if neither delay was cancelled.
                await SessionStateManager.Current.LogoutAsync(false);
            }
            catch (Exception) { /*  Task was cancelled via the CancellationToken */ }
        }

        private async void DoProgressivePushOnActiveActivityAsync()
        {
            await repository.SendActivityLogAsync();
        }

        private void StartCountdown()
        {
            // Cancelling makes the previous countdown's pending Task.Delay throw, and its catch
            // ends it quietly.
            cancellationTokenSource?.Cancel();

            if (logoutTimeoutUpdate.HasValue)
            {
                LogoutTimeout = logoutTimeoutUpdate.Value;
                logoutTimeoutUpdate = null;
            }

            cancellationTokenSource = new CancellationTokenSource();

            // With a zero logout timeout or in SecurityLow mode no new countdown starts, but the
            // old one has still been cancelled.
            if (LogoutTimeout.TotalSeconds > 0 && AppSettings.SecurityMode != XSecurityMode.SecurityLow)
            {
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
                // Not awaited, so the caller returns at once while the countdown runs on.
                StartCountdown(cancellationTokenSource.Token);
#pragma warning restore CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
            }
        }
        #endregion
    }
}
