// Stand-in for Firebase.DynamicLinks' PendingDynamicLinkData: the link a lookup found.
namespace Firebase.DynamicLinks
{
    public class PendingDynamicLinkData : Java.Lang.Object
    {
        public PendingDynamicLinkData(Android.Net.Uri link)
        {
            Link = link;
        }

        public Android.Net.Uri Link { get; }
    }
}
