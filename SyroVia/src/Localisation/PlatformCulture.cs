/*
 * Turns a platform culture identifier into .NET dash form and splits it into language and locale
 * codes; a null or empty identifier throws ArgumentException.
 */
using System;

namespace SyroVia.Localisation
{
    public class PlatformCulture
    {
        public PlatformCulture(string platformCultureString)
        {
            if (string.IsNullOrEmpty(platformCultureString))
            {
                throw new ArgumentException("Expected culture identifier", "platformCultureString");
            }

            PlatformString = platformCultureString.Replace('_', '-'); // .NET expects dash, not underscore
            // A dash at index 0 does not split: "en_GB" gives language "en" and locale "GB", but
            // "-GB" becomes the whole language code.
            if (PlatformString.IndexOf("-", StringComparison.Ordinal) > 0)
            {
                string[] parts = PlatformString.Split('-');
                LanguageCode = parts[0];
                // Only the first two parts are kept, so "zh-Hans-CN" gives locale "Hans".
                LocaleCode = parts[1];
            }

            else
            {
                LanguageCode = PlatformString;
                LocaleCode = string.Empty;
            }
        }

        public string PlatformString { get; }
        public string LanguageCode { get; }
        public string LocaleCode { get; }

        public override string ToString()
        {
            return PlatformString;
        }
    }
}
