// Stand-in for Xamarin.Essentials.AppInfo: the build number comes from the app's assembly version.
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string BuildString => (Assembly.GetEntryAssembly()?.GetName().Version?.Build ?? 0).ToString();
    }
}
