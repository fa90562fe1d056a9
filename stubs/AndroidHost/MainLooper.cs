// The main thread of the app's process: one thread that runs what is posted to it, in order, as Android's main looper does.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace AndroidHost
{
    public sealed class MainLooper : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback Callback, object State)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        readonly Thread thread;

        public MainLooper()
        {
            thread = new Thread(Loop) { Name = "main", IsBackground = true };
            thread.Start();
        }

        /// <summary>An exception that escaped the main thread; as on Android, it ends the process's main thread.</summary>
        public Exception Crash { get; private set; }

        public bool IsMainThread => Thread.CurrentThread == thread;

        /// <summary>Set when the looper has quit, after a crash or a stop.</summary>
        public ManualResetEventSlim Ended { get; } = new ManualResetEventSlim();

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>Work posted after the looper quit is dropped, as on a dead thread.</summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            try
            {
                queue.Add((d, state));
            }
            catch (InvalidOperationException)
            {
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread)
            {
                d(state);
            }
            else
            {
                RunAsync(() => d(state)).GetAwaiter().GetResult();
            }
        }

        /// <summary>Runs the action on the main thread; the task ends with it, or with its exception.</summary>
        public Task RunAsync(Action action) => RunAsync(() =>
        {
            action();
            return true;
        });

        public Task<T> RunAsync<T>(Func<T> function)
        {
            var result = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(_ =>
            {
                try
                {
                    result.SetResult(function());
                }
                catch (Exception ex)
                {
                    result.SetException(ex);
                }
            }, null);
            return result.Task;
        }

        public void Quit() => queue.CompleteAdding();

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var (callback, state) in queue.GetConsumingEnumerable())
            {
                try
                {
                    callback(state);
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Error("AndroidRuntime", $"FATAL EXCEPTION: main {ex}");
                    Crash = ex;
                    Quit();
                }
            }

            Ended.Set();
        }
    }
}
