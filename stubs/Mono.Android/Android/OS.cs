// Stand-in for the Android.OS types of Mono.Android; the data directory is a setting the host or a test makes.
namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Kitkat = 19,
        M = 23,
        R = 30,
        Tiramisu = 33,
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
        }
    }

    public sealed class Bundle : Java.Lang.Object
    {
    }

    public interface IBinder
    {
    }

    public static class Environment
    {
        static Java.IO.File dataDirectory = new Java.IO.File(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "SyroVia.Android"));

        /// <summary>
        /// The one folder that holds everything the device keeps. The host or a test points it
        /// somewhere of its own before the app starts.
        /// </summary>
        public static Java.IO.File DataDirectory
        {
            get
            {
                System.IO.Directory.CreateDirectory(dataDirectory.Path);
                return dataDirectory;
            }
            set => dataDirectory = value;
        }
    }
}
