// Stand-in for Xamarin.Essentials.Platform: the host's start call and the one data directory of this plain device.
using System.IO;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        /// <summary>
        /// Folder under which the device keeps what it stores (SecureStorage). A host or a test may point it elsewhere.
        /// </summary>
        public static string DataDirectory { get; set; } = Path.Combine(Path.GetTempPath(), "SyroVia");

        public static void Init(object activity, object bundle)
        {
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, object grantResults)
        {
        }
    }
}
