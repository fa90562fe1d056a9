using SyroVia.Localisation;
using Xamarin.Forms;

using System.Globalization;
using System.Threading;
using SyroVia.Diagnostics;

namespace SyroVia.Droid.Localisation
{
    public class Localise : ILocalise
    {
        public void SetLocale(CultureInfo ci)
        {
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }

        /// <summary>
        /// Turns the Android default locale into a CultureInfo. It tries the mapped name first,
        /// then a language-only fallback, then English, so it never returns null.
        /// </summary>
        public CultureInfo GetCurrentCultureInfo()
        {
            string androidLanguage = "en";
            var androidLocale = Java.Util.Locale.Default;
            // Java locales use underscores, so "de_CH" becomes "de-CH" before the special cases
            // are mapped.
            androidLanguage = AndroidToDotnetLanguage(androidLocale.ToString().Replace("_", "-"));
            CultureInfo ci = null;
            try
            {
                ci = new System.Globalization.CultureInfo(androidLanguage);
            }
            catch (CultureNotFoundException e1)
            {
                try
                {
                    // Retries with only the language part of the identifier, so "xx-YY" is retried
                    // as "xx".
                    var netLanguage = ToDotnetFallbackLanguage(new PlatformCulture(androidLanguage));
                    LogService.Debug(androidLanguage + " failed, trying: '" + netLanguage + "' error: (" + e1.Message + ")");
                    ci = new System.Globalization.CultureInfo(netLanguage);
                }
                catch (CultureNotFoundException e2)
                {
                    LogService.Debug(androidLanguage + " couldn't be set, using 'en' error: (" + e2.Message + ")");
                    // IF it gets here, it's an Android device using a language Windows does not support
                    // even as a fallback, like a "cculture" language code from Android.
                    //  Fall back to English instead, which is least likely to mislead.
                    ci = new System.Globalization.CultureInfo("en");
                }
            }
            return ci;
        }

        // Android language code differences from .Net documented here:
        // http://goo.gl/biX8Rj
        // And a Discussion of the rare Android codes:
        //      http://goo.gl/FzLKlW
        string AndroidToDotnetLanguage(string androidLanguage)
        {
            // NOTE: This list was constructed by adding just those special cases that fail if not converted.
            // This may not be a complete list and may need to expand in future.
            var netLanguage = androidLanguage;

            // Any name not listed below passes through unchanged.
            switch (androidLanguage)
            {
                //      Malay (Brunei Darussalam)
                // Modify some Android languages to match .net languages
                case "ms-BN":
                case "ms-MY":
                case "ms-SG":
                    netLanguage = "ms";
                    break;
                case "in-ID": // Indonsian (old code for Android?)
                    netLanguage = "id-ID"; // .Net name
                    break;
                // HANDLE SWISS GERMAN
                case "gsw-CH":
                    netLanguage = "de-CH";
                    break;
                    // End of list
            }
            return netLanguage;
        }

        /// <summary>
        /// Unlike AndroidToDotnetLanguage, this maps by language alone, so Swiss German with any
        /// region still ends at "de-CH".
        /// </summary>
        string ToDotnetFallbackLanguage(PlatformCulture platCulture)
        {
            var netLanguage = platCulture.LanguageCode; // use the first part of the identifier (two chars, usually);

            switch (platCulture.LanguageCode)
            {
                case "gsw":
                    netLanguage = "de-CH"; // equivalent to german (Switzerland) for this app
                    break;
            }
            return netLanguage;
        }
    }
}
