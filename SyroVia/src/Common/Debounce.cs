/*
 * Delays an action and lets a later call or Cancel drop it. Each ActionAfterDelayAsync call
 * cancels the pending delay before starting its own, so in a burst of calls only the last one's
 * action runs, once its delay elapses.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SyroVia.Common
{
    public class Debounce
    {
        private CancellationTokenSource cancelSource;
        private bool isStarted;

        public Debounce()
        {
        }

        public bool IsStarted => isStarted;

        async public Task ActionAfterDelayAsync(TimeSpan delayTime, Action action)
        {
            // Cancelling first makes the earlier call's Task.Delay throw TaskCanceledException,
            // which is swallowed below, so that call's action never runs.
            Cancel();
            this.cancelSource = new CancellationTokenSource();

            try
            {
                isStarted = true;
                await Task.Delay(delayTime, cancelSource.Token);
                action();
            }
            catch(TaskCanceledException)
            {
            }
            finally
            {
                isStarted = false;
            }
        }

        public void Cancel()
        {
            cancelSource?.Cancel();
            cancelSource = null;
            isStarted = false;
        }
    }
}
