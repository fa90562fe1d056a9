/*
 * Connects Firebase push notifications to the app on Android and iOS only. Initialise subscribes
 * to each topic that the session state supplies, then logs the subscribed topics and the token. It
 * then attaches handlers so that the data of each received notification goes to the session state
 * manager. On other platforms it does nothing, and the token reads as empty.
 */
using Plugin.FirebasePushNotification;
using Xamarin.Essentials;
using Xamarin.Forms;
using SyroVia.Diagnostics;

namespace SyroVia
{
    internal static class NotificationManager
    {
        /// <summary>
        /// Compares the runtime platform name, by ordinal string equality, with the two platform
        /// constants.
        /// </summary>
        internal static bool IsSupported =>
            string.Equals(Device.RuntimePlatform, Device.Android) ||
            string.Equals(Device.RuntimePlatform, Device.iOS);

        /// <summary>
        /// The IsSupported check keeps the Firebase plugin from being read on other platforms,
        /// which get an empty string instead.
        /// </summary>
        internal static string PushNotificationsToken => IsSupported ? CrossFirebasePushNotification.Current.Token : string.Empty;

        /// <summary>
        /// Initialises the notification manager.
        /// </summary>
        internal static void Initialise()
        {
            if (IsSupported)
            {
                // Subscribe to push notification topics
                var tags = SessionStateManager.Current.GetPushNotificationTopics();
                foreach (var tag in tags)
                {
                    // Subscribe to push notification topic
                    CrossFirebasePushNotification.Current.Subscribe(tag);
                }

                // Display subscribed topics
                foreach (string topic in CrossFirebasePushNotification.Current.SubscribedTopics)
                {
                    System.Diagnostics.Debug.WriteLine($"TOPIC: {topic}");
                }

                // Display push notification token
                LogService.Debug("PUSH NOTIFICATION TOKEN: " + CrossFirebasePushNotification.Current.Token);

                // Add app event handlers for push notification events
                CrossFirebasePushNotification.Current.OnNotificationReceived += (s, p) =>
                {
                    // Only the notification's data payload is passed on.
                    SessionStateManager.Current.HandlePushNotification(p.Data);
                };

                CrossFirebasePushNotification.Current.OnNotificationOpened += (s, p) =>
                {
                    LogService.Debug("Opened");
                };
            }
        }
    }
}
