// Stand-in for Syncfusion.Licensing.SyncfusionLicenseProvider: keeps the key and, unable to validate it, reports the controls as unlicensed.
using System;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static string LicenseKey { get; private set; }

        public static void RegisterLicense(string licenseKey)
        {
            LicenseKey = licenseKey;
            Console.WriteLine("Syncfusion license: the key could not be validated; the Syncfusion controls are unlicensed.");
        }
    }
}
