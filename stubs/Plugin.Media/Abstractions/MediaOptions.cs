// Stand-in for Plugin.Media.Abstractions option classes and enums: the settings a pick or capture is asked with.
using System;

namespace Plugin.Media.Abstractions
{
    public class PickMediaOptions
    {
        public bool RotateImage { get; set; }

        public bool SaveMetaData { get; set; }

        public PhotoSize PhotoSize { get; set; }
    }

    public class StoreMediaOptions
    {
        public string Directory { get; set; }

        public string Name { get; set; }
    }

    public class StoreCameraMediaOptions : StoreMediaOptions
    {
        public bool RotateImage { get; set; }

        public bool SaveToAlbum { get; set; }

        public PhotoSize PhotoSize { get; set; }

        public bool SaveMetaData { get; set; }

        public bool AllowCropping { get; set; }

        public CameraDevice DefaultCamera { get; set; }
    }

    public class StoreVideoOptions : StoreCameraMediaOptions
    {
        public VideoQuality Quality { get; set; }

        public TimeSpan DesiredLength { get; set; }
    }

    /// <summary>
    /// Only Full is defined; Plugin.Media also offers smaller sizes and a custom size.
    /// </summary>
    public enum PhotoSize
    {
        Full
    }

    public enum CameraDevice
    {
        Rear
    }

    public enum VideoQuality
    {
        High
    }
}
