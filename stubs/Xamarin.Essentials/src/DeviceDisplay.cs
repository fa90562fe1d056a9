// Stand-in for Xamarin.Essentials.DeviceDisplay: one fixed portrait display; KeepScreenOn is only remembered.
namespace Xamarin.Essentials
{
    /// <summary>
    /// Unlike Essentials, KeepScreenOn keeps no screen awake here, and MainDisplayInfo never
    /// follows the real device.
    /// </summary>
    public static class DeviceDisplay
    {
        public static bool KeepScreenOn { get; set; }

        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 1920, 2.625, DisplayOrientation.Portrait);
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density, DisplayOrientation orientation)
        {
            Width = width;
            Height = height;
            Density = density;
            Orientation = orientation;
        }

        public double Width { get; }

        public double Height { get; }

        public double Density { get; }

        public DisplayOrientation Orientation { get; }
    }

    public enum DisplayOrientation
    {
        Unknown = 0,
        Portrait = 1,
        Landscape = 2
    }
}
