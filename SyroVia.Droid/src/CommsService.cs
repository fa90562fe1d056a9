/*
 * Runs a background comms loop inside an Android started service. OnStartCommand starts it once,
 * subscribes to stop and force messages, and hands off to StartAsync on a pool thread. StartAsync
 * initialises a CommsWrapper and then polls it repeatedly, waiting between polls for the interval
 * the last poll returned. The static isStarted flag and the cancellation source are shared with
 * Stop, which cancels the loop, shuts the wrapper down, unsubscribes and stops the service. Stop
 * is reached by a stop message or by an unexpected error.
 */
namespace SyroVia.Droid
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using Android.App;
    using Android.Content;
    using Android.OS;

    using Xamarin.Forms;

    using SyroVia.Comms;
    using SyroVia.Diagnostics;
    using SyroVia.Messages;
    using SyroVia.PlatformServices;

    [Service]
    public class CommsService : Service
    {
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Wait between polls. It keeps its last value when a poll fails, so if the first poll
        /// fails the loop waits 1 second.
        /// </summary>
        private TimeSpan pollFrequency = TimeSpan.FromSeconds(1);
        private CommsWrapper commsWrapper;
        /// <summary>
        /// Set by the force-message handler, then read and cleared by the polling loop on another
        /// thread; volatile so the loop sees the write.
        /// </summary>
        private volatile bool isCommsCycleForced = false;
        /// <summary>
        /// Static, so it is shared across instances. It makes repeated start requests do nothing
        /// while comms runs, and Stop clears it so a later start runs again.
        /// </summary>
        private static bool isStarted;

        public override IBinder OnBind(Intent intent)
        {
            // Binding is not supported, so the service only runs as a started service.
            return null;
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            if (!isStarted)
            {
                // Read before isStarted is set. A sticky restart redelivers a null intent, which
                // is read as no new device.
                bool newDevice = intent?.GetBooleanExtra("NewDevice", false) ?? false;
                isStarted = true;

                LogService.Debug("ENTER OnStartCommand newDevice:" + newDevice);

                RegisterForMessages();
                MessagingCenter.Send(new CommsProgressMessage { Status = "Starting" }, "CommsProgressMessage");

                // StartAsync runs on the thread pool and is not awaited, so OnStartCommand returns
                // at once.
                Task.Run(() => { StartAsync(newDevice); });
            }

            LogService.Debug("LEAVE OnStartCommand");
            // Sticky asks the system to recreate the service after it is killed, which re-enters
            // this method with a null intent.
            return StartCommandResult.Sticky;
        }

        internal async Task StartAsync(bool newDevice)
        {
            LogService.Debug("Starting comms");

            // A new source is made for each run. Stop cancels whichever source is current, and the
            // token captured here lets the error handler tell whether this run was already
            // stopped.
            cancellationTokenSource = new CancellationTokenSource();
            var token = cancellationTokenSource.Token;
            try
            {
                // The wrapper is created once and reused across restarts of the same service
                // instance.
                if (commsWrapper == null)
                {
                    commsWrapper = new CommsWrapper(DependencyService.Get<IDisplayService>());
                }

                await commsWrapper.InitialiseAsync(newDevice);

                // RunCommsAsync loops forever, so it only returns by an exception; cancellation
                // surfaces as OperationCanceledException from the delay.
                await RunCommsAsync(token);
            }
            catch (OperationCanceledException)
            {
                // Comms service cancelled: just finish silently
            }
            catch (Exception ex)
            {
                LogService.Error($"Unhandled exception in background thread: {ex}");
                // A run that was already stopped leaves alone whatever started after it.
                if (!token.IsCancellationRequested)
                {
                    Stop();
                }
            }
        }

        internal void Stop()
        {
            LogService.Debug("Stopping comms");

            cancellationTokenSource?.Cancel();
            commsWrapper?.Shutdown();
            isStarted = false;

            UnregisterMessages();

            StopSelf();
        }

        private void RegisterForMessages()
        {
            MessagingCenter.Subscribe<CommsStopMessage>(
                this,
                "CommsStopMessage",
                message =>
                {
                    LogService.Debug("CommsStopMessage handler");
                    Stop();
                });

            MessagingCenter.Subscribe<CommsForceMessage>(
                this,
                "CommsForceMessage",
                message =>
                {
                    LogService.Debug("CommsForceMessage handler");

                    isCommsCycleForced = true;
                });
        }

        private async Task RunCommsAsync(CancellationToken token)
        {
            await Task.Run(async () =>
            {
                while (true)
                {
                    try
                    {
                        var nextCommsResult = await commsWrapper.TimerCallAsync(token);
                        // NextCommsSpeed is cast to whole seconds. For example, 5 gives a 5 second
                        // wait, and 0 skips the wait so the next poll starts at once.
                        pollFrequency = TimeSpan.FromSeconds((int)nextCommsResult.NextCommsSpeed);
                    }
                    catch (Exception ex) when (!token.IsCancellationRequested)
                    {
                        LogService.Error($"Comms poll failed: {ex}");
                    }

                    // Loop in 1 second increments until the next comms expires or comms is forced
                    var remainingTime = pollFrequency;
                    var loopInterval = TimeSpan.FromSeconds(1);
                    while (remainingTime.TotalMilliseconds > 0)
                    {
                        // Throws OperationCanceledException when Stop cancels the token, which
                        // ends both loops.
                        await Task.Delay(loopInterval, token);
                        remainingTime = remainingTime.Subtract(loopInterval);

                        // Checked once per second, so a forced cycle starts within about a second
                        // of the message. The flag is cleared so one message forces one extra
                        // poll.
                        if (isCommsCycleForced)
                        {
                            isCommsCycleForced = false;
                            break;
                        }
                    }
                }
            }, token);
        }

        private void UnregisterMessages()
        {
            MessagingCenter.Unsubscribe<CommsStopMessage>(this, "CommsStopMessage");
            MessagingCenter.Unsubscribe<CommsForceMessage>(this, "CommsForceMessage");
        }
    }
}
