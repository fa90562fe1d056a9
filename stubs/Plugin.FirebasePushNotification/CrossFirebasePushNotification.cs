// Stand-in for Plugin.FirebasePushNotification: topics are kept, no token is ever issued, and a notification arrives only when the host or a test delivers one.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Plugin.FirebasePushNotification
{
    public interface IFirebasePushNotification
    {
        string Token { get; }

        string[] SubscribedTopics { get; }

        event EventHandler<FirebasePushNotificationDataEventArgs> OnNotificationReceived;

        event EventHandler<FirebasePushNotificationResponseEventArgs> OnNotificationOpened;

        void Subscribe(string topic);

        void RegisterForPushNotifications();
    }

    public class FirebasePushNotificationDataEventArgs : EventArgs
    {
        public FirebasePushNotificationDataEventArgs(IDictionary<string, object> data)
        {
            Data = data;
        }

        public IDictionary<string, object> Data { get; }
    }

    public class FirebasePushNotificationResponseEventArgs : EventArgs
    {
    }

    public static class CrossFirebasePushNotification
    {
        public static IFirebasePushNotification Current { get; } = new FirebasePushNotificationManager();
    }

    public class FirebasePushNotificationManager : IFirebasePushNotification
    {
        readonly List<string> topics = new List<string>();

        public static string DefaultNotificationChannelId { get; set; }

        public static string DefaultNotificationChannelName { get; set; }

        /// <summary>Firebase cannot be reached here, so the token stays empty.</summary>
        public string Token => string.Empty;

        public string[] SubscribedTopics
        {
            get
            {
                lock (topics)
                {
                    return topics.ToArray();
                }
            }
        }

        public event EventHandler<FirebasePushNotificationDataEventArgs> OnNotificationReceived;

        public event EventHandler<FirebasePushNotificationResponseEventArgs> OnNotificationOpened;

        public static void Initialize(Context context, bool resetToken, bool createDefaultNotificationChannel, bool autoRegistration)
        {
        }

        public void Subscribe(string topic)
        {
            lock (topics)
            {
                if (!topics.Contains(topic))
                {
                    topics.Add(topic);
                }
            }
        }

        public void RegisterForPushNotifications()
        {
        }

        /// <summary>Firebase cannot reach this device, so the host or a test hands a notification's data in here.</summary>
        public void ReceiveNotification(IDictionary<string, object> data) => OnNotificationReceived?.Invoke(this, new FirebasePushNotificationDataEventArgs(data));
    }
}
