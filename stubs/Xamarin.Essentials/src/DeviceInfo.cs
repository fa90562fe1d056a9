// Stand-in for Xamarin.Essentials.DeviceInfo: fixed values of a plain Android device.
namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static string VersionString => "11";
    }
}
