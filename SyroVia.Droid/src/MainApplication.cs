/*
 * Android application class that registers itself for activity lifecycle callbacks and sets up
 * Firebase push notifications when it is created. Each time an activity is created, started or
 * resumed, it becomes CrossCurrentActivity's current activity, so code using that plugin sees the
 * latest one; the other callbacks only log. Registration happens in OnCreate and is undone in
 * OnTerminate.
 */
using System;

using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Plugin.CurrentActivity;
using Plugin.FirebasePushNotification;

using SyroVia.Diagnostics;

namespace SyroVia.Droid
{
    public class MainApplication : Application, Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// The handle and ownership constructor lets the Xamarin.Android runtime create the managed
        /// object for the Java application instance.
        /// </summary>
        public MainApplication(nint handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            LogService.Debug("MainApplication CTOR");
        }

        public override void OnCreate()
        {
            LogService.Debug("OnCreate");

            base.OnCreate();

            RegisterActivityLifecycleCallbacks(this);

            InitialisePushNotifications();
        }

        public override void OnTerminate()
        {
            LogService.Debug("OnTerminate");

            base.OnTerminate();
            UnregisterActivityLifecycleCallbacks(this);
        }

        #region IActivityLifecycleCallbacks implementation

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            LogService.Debug("OnActivityCreated");

            // Set here as well as on start and resume, so the current activity is available as
            // soon as one exists and stays the latest one.
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityDestroyed(Activity activity)
        {
            LogService.Debug("OnActivityDestroyed");
        }

        public void OnActivityPaused(Activity activity)
        {
            // Not implemented: this can be called without warning or subsequent resume
            LogService.Debug("OnActivityPaused");
        }

        public void OnActivityResumed(Activity activity)
        {
            LogService.Debug("OnActivityResumed");

            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
            LogService.Debug("OnActivitySaveInstanceState");
        }

        public void OnActivityStarted(Activity activity)
        {
            LogService.Debug("OnActivityStarted");

            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityStopped(Activity activity)
        {
            LogService.Debug("OnActivityStopped");
            // Not implemented
        }

        #endregion

        private void InitialisePushNotifications()
        {
            // Create channel to show notifications (Android 8.0+).
            if ((int)Build.VERSION.SdkInt >= 26)
            {
                FirebasePushNotificationManager.DefaultNotificationChannelId = "DefaultChannel";
                FirebasePushNotificationManager.DefaultNotificationChannelName = "General";
            }

            // Runs after the channel id and name are assigned, so initialisation sees them.
            FirebasePushNotificationManager.Initialize(this, false, true, true);
        }
    }
}
