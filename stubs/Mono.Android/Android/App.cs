// Stand-in for the Android.App types of Mono.Android: the host plays the OS and drives the lifecycles.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        static Context context;
        static readonly List<IActivityLifecycleCallbacks> lifecycleCallbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
        {
            context = this;
        }

        /// <summary>
        /// Both arguments are ignored in this stub, and the constructor only makes this instance
        /// the static Context. In Mono.Android, this constructor wraps an existing Java object.
        /// </summary>
        public Application(IntPtr javaReference, JniHandleOwnership transfer) : this()
        {
        }

        /// <summary>The application that was created last, or a plain context before there is one.</summary>
        public static Context Context => context ??= new ContextWrapper();

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (lifecycleCallbacks)
            {
                lifecycleCallbacks.Add(callback);
            }
        }

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (lifecycleCallbacks)
            {
                lifecycleCallbacks.Remove(callback);
            }
        }

        internal static void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            IActivityLifecycleCallbacks[] callbacks;
            lock (lifecycleCallbacks)
            {
                callbacks = lifecycleCallbacks.ToArray();
            }

            foreach (var callback in callbacks)
            {
                call(callback);
            }
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);

            void OnActivityDestroyed(Activity activity);

            void OnActivityPaused(Activity activity);

            void OnActivityResumed(Activity activity);

            /// <summary>
            /// Nothing in this stub calls OnActivitySaveInstanceState, because Activity here has no
            /// OnSaveInstanceState. Android calls it when an activity saves its state.
            /// </summary>
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);

            void OnActivityStarted(Activity activity);

            void OnActivityStopped(Activity activity);
        }
    }

    /// <summary>
    /// The base lifecycle methods tell the application's registered callbacks, as Android does.
    /// </summary>
    public class Activity : ContextWrapper
    {
        public Window Window { get; } = new Window();

        /// <summary>The intent the activity was started with.</summary>
        public Intent Intent { get; set; }

        public bool IsFinishing { get; private set; }

        /// <summary>The system ends the activity.</summary>
        public void Finish()
        {
            IsFinishing = true;
            SystemServer.FinishActivity?.Invoke(this);
        }

        protected virtual void OnCreate(Bundle savedInstanceState) => Application.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));

        protected virtual void OnStart() => Application.Dispatch(c => c.OnActivityStarted(this));

        protected virtual void OnResume() => Application.Dispatch(c => c.OnActivityResumed(this));

        protected virtual void OnPause() => Application.Dispatch(c => c.OnActivityPaused(this));

        protected virtual void OnStop() => Application.Dispatch(c => c.OnActivityStopped(this));

        protected virtual void OnDestroy() => Application.Dispatch(c => c.OnActivityDestroyed(this));

        // The calls the system makes as the activity comes and goes; the host plays the system.
        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        internal void PerformStart() => OnStart();

        internal void PerformResume() => OnResume();

        internal void PerformPause() => OnPause();

        internal void PerformStop() => OnStop();

        internal void PerformDestroy() => OnDestroy();
    }

    public abstract class Service : ContextWrapper
    {
        public virtual void OnCreate()
        {
        }

        public abstract IBinder OnBind(Intent intent);

        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

        public virtual void OnDestroy()
        {
        }

        /// <summary>Asks the system to stop this service; without one, nothing happens.</summary>
        public void StopSelf() => SystemServer.StopService?.Invoke(this);
    }

    /// <summary>The system's side of the app's requests. The host plays the system and sets these.</summary>
    internal static class SystemServer
    {
        internal static Action<Intent> StartService { get; set; }

        internal static Action<Service> StopService { get; set; }

        internal static Action<Activity> FinishActivity { get; set; }
    }

    public enum StartCommandResult
    {
        /// <summary>
        /// Only Sticky is defined here. Android's StartCommandResult also has StickyCompatibility,
        /// NotSticky and RedeliverIntent.
        /// </summary>
        Sticky = 1,
    }

    [Flags]
    public enum StartCommandFlags
    {
        Redelivery = 1,
        Retry = 2,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }
    }
}
