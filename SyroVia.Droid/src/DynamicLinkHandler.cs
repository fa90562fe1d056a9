/*
 * Receives the result of a Firebase dynamic link lookup and turns a link carrying a qr= parameter
 * into an activation request. OnComplete takes the link from a successful task, cuts it from the
 * first qr= onward and passes that on. ExtractDynamicLinkActivationCode drops the request while
 * SessionStateManager already has a pending dynamic link, and otherwise activates with the text
 * after qr=. One shared instance is served through Instance.
 */
using Android.Gms.Tasks;
using Android.OS;
using Firebase.DynamicLinks;
using Java.Lang;
using Xamarin.Forms;
using SyroVia.Diagnostics;

namespace SyroVia.Droid
{
    public class DynamicLinkHandler : Java.Lang.Object, IOnCompleteListener
    {
        private DynamicLinkHandler()
        {
        }

        private static DynamicLinkHandler instance;

        /// <summary>
        /// Gets a singleton instance.
        /// </summary>
        internal static DynamicLinkHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    // The second null check inside the lock stops two threads that both saw null
                    // from each creating an instance.
                    lock (instanceLock)
                    {
                        if (instance == null)
                        {
                            instance = new DynamicLinkHandler();
                        }
                    }
                }

                return instance;
            }
        }

        private static readonly object instanceLock = new object();

        public void OnComplete(Android.Gms.Tasks.Task task)
        {
            if (task.IsSuccessful)
            {
                var data = task.Result as PendingDynamicLinkData;
                if (data != null)
                {
                    var link = data.Link;
                    LogService.Info("Success with dynamic link. " + link);

                    string dynamicLink = link?.ToString();
                    if (!string.IsNullOrEmpty(dynamicLink))
                    {
                        // For a link ending in ?qr=ABC this yields qr=ABC. With no qr=, the whole
                        // link is passed on and then rejected as not a valid activation code.
                        int index = dynamicLink.IndexOf("qr=");
                        ExtractDynamicLinkActivationCode(index >= 0 ? dynamicLink.Substring(index) : dynamicLink);
                    }
                }
            }
        }

        private bool ExtractDynamicLinkActivationCode(string dynamicLink)
        {
            if (SessionStateManager.Current.IsPendingDynamicLink)
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(dynamicLink) && dynamicLink.StartsWith("qr="))
            {
                // Substring(3) drops the qr= prefix, so qr=ABC activates with ABC.
                SessionStateManager.Current.ActivateDynamicLinkAsync(dynamicLink.Substring(3));
                return true;
            }
            else
            {
                LogService.Error("Not a valid activation code.");
                return false;
            }
        }
    }

}
