/*
 * Opens other apps or their Play Store pages. Launch treats its argument as a package name. It
 * starts that package's launch intent if one exists, otherwise it opens the market details page
 * for the package. It returns true on success and false on any exception. OpenStoreListing tries
 * the market: scheme first and, if starting that throws, the https store page, logging each
 * failure; GetRateIntent builds the view intent for both attempts.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Xamarin.Forms;
using SyroVia;
using SyroVia.Diagnostics;
using SyroVia.PlatformServices;

namespace SyroVia.Droid.PlatformServices
{
    public class AppLauncherService : Activity, IAppLauncher
    {
        public Task<bool> Launch(string stringUri)
        {
            try
            {
                // Returns null when no installed app offers a launcher entry for this package.
                var intent = Android.App.Application.Context.PackageManager.GetLaunchIntentForPackage(stringUri);
                if (intent != null )
                {
                    intent.AddFlags(ActivityFlags.NewTask);
                    Forms.Context.StartActivity(intent);
                }
                else
                {
                    intent = new Intent(Intent.ActionView);
                    intent.AddFlags(ActivityFlags.NewTask);
                    intent.SetData(Android.Net.Uri.Parse("market://details?id=" + stringUri));
                    Forms.Context.StartActivity(intent);
                }
                // True only means an activity was started; the market fallback also returns true
                // when the app is not installed.
                return Task.FromResult(true);
            }
            catch (System.Exception)
            {
            }
            // Any exception, for example no activity able to handle the market URI, yields false.
            return Task.FromResult(false);
        }

        public void OpenStoreListing(string appId)
        {
            try
            {
                var uri = "market://details?id=" + appId;

                var rateIntent = GetRateIntent(uri);
                // Started from the application context, outside any activity; the intent from
                // GetRateIntent carries NewTask.
                Android.App.Application.Context.StartActivity(rateIntent);
                return;
            }
            catch (System.Exception ex)
            {
                LogService.Error("Unable to launch app store (1): ", ex);
            }

            // Runs only if the first attempt threw, for example when no app handles market: links.
            try
            {
                var uri = "https://play.google.com/store/apps/details?id=" + appId;
                var rateIntent = GetRateIntent(uri);
                Android.App.Application.Context.StartActivity(rateIntent);
            }
            catch (System.Exception ex)
            {
                LogService.Error("Unable to launch app store (2): ", ex);
            }
        }

        private Intent GetRateIntent(string url)
        {
            var intent = new Intent(Intent.ActionView, Uri.Parse(url));
            intent.AddFlags(ActivityFlags.NoHistory);
            intent.AddFlags(ActivityFlags.MultipleTask);

            // API 21 and above add NewDocument; older versions add ClearWhenTaskReset instead.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
                intent.AddFlags(ActivityFlags.NewDocument);
            else
                intent.AddFlags(ActivityFlags.ClearWhenTaskReset);

            intent.SetFlags(ActivityFlags.ClearTop);
            intent.SetFlags(ActivityFlags.NewTask);
            return intent;
        }
    }
}
