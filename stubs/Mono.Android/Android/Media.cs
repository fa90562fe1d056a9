// Stand-in for the Android.Media, Android.Hardware and Android.Hardware.Camera2 types of Mono.Android: there is no camera and no video decoder.
using System.Collections.Generic;
using System.IO;
using Android.Graphics;
using Android.Views;

namespace Android.Media
{
    /// <summary>Holds the attributes set on it; nothing is read from or written back to the image.</summary>
    public class ExifInterface : Java.Lang.Object
    {
        readonly Dictionary<string, string> attributes = new Dictionary<string, string>();

        /// <summary>
        /// The stream is ignored, whereas Android's ExifInterface parses the image's EXIF block
        /// from it, so every attribute here starts empty.
        /// </summary>
        public ExifInterface(Stream inputStream)
        {
        }

        public void SetAttribute(string tag, string value) => attributes[tag] = value;
    }

    public enum Orientation
    {
        Normal = 1,
    }

    public enum ThumbnailKind
    {
        MiniKind = 1,
    }

    public static class ThumbnailUtils
    {
        /// <summary>No video can be decoded here, so there is never a thumbnail.</summary>
        public static Bitmap CreateVideoThumbnail(string filePath, ThumbnailKind kind) => null;
    }
}

namespace Android.Hardware
{
    public enum CameraFacing
    {
        Back = 0,
        Front = 1,
    }

    public sealed class Camera : Java.Lang.Object
    {
        Camera()
        {
        }

        public static int NumberOfCameras => 0;

        public static void GetCameraInfo(int cameraId, CameraInfo cameraInfo) => throw new Java.Lang.RuntimeException("Unknown camera ID");

        public static Camera Open(int cameraId) => throw new Java.Lang.RuntimeException("Fail to connect to camera service");

        public void SetPreviewDisplay(ISurfaceHolder holder)
        {
        }

        public void StartPreview()
        {
        }

        public void StopPreview()
        {
        }

        public void Release()
        {
        }

        public void SetDisplayOrientation(int degrees)
        {
        }

        /// <summary>
        /// Each call returns fresh Parameters, and SetParameters discards what it is given; on
        /// Android the settings come from the open camera and are applied to it.
        /// </summary>
        public Parameters GetParameters() => new Parameters();

        public void SetParameters(Parameters @params)
        {
        }

        /// <summary>
        /// No callback is ever called, whereas Android calls the shutter, raw and jpeg callbacks in
        /// turn once the picture is taken.
        /// </summary>
        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg)
        {
        }

        public class CameraInfo : Java.Lang.Object
        {
            public CameraFacing Facing { get; set; }

            public int Orientation { get; set; }
        }

        public interface IShutterCallback
        {
        }

        public interface IPictureCallback
        {
            void OnPictureTaken(byte[] data, Camera camera);
        }

        public sealed class Size : Java.Lang.Object
        {
            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class Parameters : Java.Lang.Object
        {
            public const string FlashModeAuto = "auto";
            public const string FlashModeOff = "off";
            public const string FlashModeOn = "on";
            public const string FocusModeContinuousPicture = "continuous-picture";
            public const string WhiteBalanceAuto = "auto";

            public IList<string> SupportedFocusModes { get; } = new List<string>();

            public IList<string> SupportedFlashModes => null;

            public IList<Size> SupportedPictureSizes { get; } = new List<Size>();

            public string FocusMode { get; set; }

            public string WhiteBalance { get; set; }

            public string FlashMode { get; set; }

            public void SetPictureSize(int width, int height)
            {
            }
        }
    }
}

namespace Android.Hardware.Camera2
{
    public abstract class CameraCaptureSession : Java.Lang.Object
    {
        public abstract class StateCallback : Java.Lang.Object
        {
            public abstract void OnConfigured(CameraCaptureSession session);

            public abstract void OnConfigureFailed(CameraCaptureSession session);
        }
    }
}
