/*
 * Runs delegates on the UI main thread through Xamarin.Forms. Work runs inline when the caller is
 * already on that thread and is posted with Device.BeginInvokeOnMainThread otherwise. The async
 * variants return a task that completes with the result or the exception. Initialize must record
 * the main thread id first, because IsMainThread compares against it.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
namespace SyroVia.Common
{
    public static class ThreadHelper
    {
        public static void RunOnMainThread(Action function)
        {
            // On the main thread the action runs inline and its exceptions reach the caller.
            // Otherwise the method posts the action and returns before it runs.
            if(IsMainThread)
            {
                function();
                return;
            }

            Device.BeginInvokeOnMainThread(function);
        }

        public static Task<T> RunOnMainThreadAsync<T>(Func<T> function)
        {
            var taskCompletionSource = new TaskCompletionSource<T>();

            // On both paths, exceptions from function are stored in the task instead of being
            // thrown.
            if(IsMainThread)
            {
                try
                {
                    taskCompletionSource.SetResult(
                        function());
                }
                catch(Exception e)
                {
                    taskCompletionSource.SetException(e);
                }

                return taskCompletionSource.Task;
            }

            Device.BeginInvokeOnMainThread(new Action(() =>
            {
                try
                {
                    taskCompletionSource.SetResult(
                        function());
                }
                catch(Exception e)
                {
                    taskCompletionSource.SetException(e);
                }
            }));

            return taskCompletionSource.Task;
        }

        public static Task<bool> RunOnMainThreadAsync(Action action)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();

            if(IsMainThread)
            {
               RunAction();
            }
            else
            {
                Device.BeginInvokeOnMainThread(new Action(RunAction));
            }

            // The task completes with true once the action has run without throwing.
            return taskCompletionSource.Task;

            void RunAction()
            {
                try
                {
                    action();
                    taskCompletionSource.SetResult(true);
                }
                catch (Exception e)
                {
                    taskCompletionSource.SetException(e);
                }
            }
        }

        /// <summary>
        /// Call at startup with the main thread's id. Until then MainThreadId is 0, and
        /// IsMainThread compares each thread's id against 0.
        /// </summary>
        public static void Initialize(int mainThreadId) => MainThreadId = mainThreadId;

        private static int MainThreadId { get; set; }

        private static bool IsMainThread => Environment.CurrentManagedThreadId == MainThreadId;
    }
}
