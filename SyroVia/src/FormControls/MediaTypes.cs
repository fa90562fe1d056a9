using System;

namespace SyroVia.FormControls
{
    /// <summary>
    /// Media types that are able to be selected and/or captured
    /// </summary>
    [Flags]
    public enum MediaTypes
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Image media
        /// </summary>
        Image = 1,

        /// <summary>
        /// Video media
        /// </summary>
        Video = 1 << 1,

        /// <summary>
        /// Audio media
        /// </summary>
        Audio = 1 << 2,

        /// <summary>
        /// Document media
        /// </summary>
        Document = 1 << 3,

        /// <summary>
        /// Image file from local storage to choose
        /// </summary>
        ImageFile = 1 << 4,

        /// <summary>
        /// Video file from local storage to choose
        /// </summary>
        VideoFile = 1 << 5,

        /// <summary>
        /// Camera based media
        /// </summary>
        CameraBased = Image | Video,

        /// <summary>
        /// Camera based media files from local storage
        /// </summary>
        CameraFiles = ImageFile | VideoFile,

        /// <summary>
        /// All camera based media and files
        /// </summary>
        AllCameraBased = CameraBased | CameraFiles,

        /// <summary>
        /// All media types
        /// </summary>
        All = AllCameraBased | Audio | Document
    }
}
