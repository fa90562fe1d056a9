// Stand-in for Firebase.DynamicLinks' FirebaseDynamicLinks: the link is the data of the intent that opened the app; there is no link service to ask.
namespace Firebase.DynamicLinks
{
    public class FirebaseDynamicLinks : Java.Lang.Object
    {
        public static FirebaseDynamicLinks Instance { get; } = new FirebaseDynamicLinks();

        /// <summary>An intent without a link gives a successful lookup with no link data.</summary>
        public Android.Gms.Tasks.Task GetDynamicLink(Android.Content.Intent intent) =>
            new Android.Gms.Tasks.Task(true, intent?.Data == null ? null : new PendingDynamicLinkData(intent.Data));
    }
}
