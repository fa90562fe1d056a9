/*
 * Keeps a waiting screen polling the session state in the background and lets the user open
 * diagnostics. Setting arguments starts a loop that asks SessionStateManager every 10 seconds
 * whether processing has finished, and Dispose cancels the shared token source that ends the loop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using SyroVia.Common;
using SyroVia.Views;
using Xamarin.Forms;

namespace SyroVia.ViewModels
{
    class WaitForDataViewModel : ViewModelBase, IDisposable
    {
        private readonly CancellationTokenSource cancellationSource = new CancellationTokenSource();
        /// <summary>
        /// The diagnostics tap goes through this object's AttemptAction instead of navigating
        /// directly; it is configured with 10 occurrences within 10 seconds.
        /// </summary>
        private readonly ActionAfter stuckChecker;
        private readonly object synchronizationLock = new object();
        private bool lockTaken = false;
        private readonly ICommand showDiagnosticsCommand;

        public WaitForDataViewModel()
        {
            stuckChecker = new ActionAfter(occurences: 10, inTime: TimeSpan.FromSeconds(10));
            showDiagnosticsCommand = new Command(OnDiagnosticsTapped);
        }

        public ICommand ShowDiagnosticsCommand => showDiagnosticsCommand;
        
        private void OnDiagnosticsTapped()
        {
            stuckChecker.AttemptAction(ShowDiagnostics);
        }

        private async void ShowDiagnostics()
        {
            await NavigationService.Current.ShowAsync<DiagnosticsView>();
        }

        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            // The polling task is not awaited, so this method returns without waiting for
            // processing to finish.
            Task.Run(PollFinishedProcessingAsync);

            return base.SetArgumentsAsync(arguments);
        }

        public void Dispose()
        {
            DisposeCore(true);
            GC.SuppressFinalize(this);
        }

        private void DisposeCore(bool disposing)
        {
            var isLocked = false;
            lock (synchronizationLock)
            {
                // Reading and setting the flag under the lock lets exactly one Dispose call see
                // false and cancel.
                isLocked = lockTaken;
                lockTaken = true;
            }
            if (!isLocked)
            {
                cancellationSource.Cancel();
            }
        }

        private async Task PollFinishedProcessingAsync()
        {
            try
            {
                var interval = TimeSpan.FromSeconds(10);
                while (!cancellationSource.IsCancellationRequested)
                {
                    // The delay comes first, so the first check runs 10 seconds after start, and a
                    // cancellation is only noticed at the next loop test.
                    await Task.Delay(interval);
                    await SessionStateManager.Current.FinishedProcessingAsync();
                }
            }
            catch (OperationCanceledException)
            {
                // Ignore this exception
            }
        }
    }
}
