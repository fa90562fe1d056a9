using System;
using System.IO;
using System.Threading.Tasks;

namespace SyroVia.Imaging
{
    /// <summary>
    /// Provides interface for resizing images.
    /// </summary>
    public interface IImageResizer
    {
        /// <summary>
        ///  Scales and or crops provided image data returning resulting data from the resize operation.
        /// </summary>
        /// <param name="imageData">The raw data for the image.</param>
        /// <param name="width">The desired width to crop or scale to.</param>
        /// <param name="height">The desired height to crop or scale to.</param>
        /// <param name="quality">The desired encoding quality to use.</param>
        /// <returns>The image data for the modified version of the supplied image.</returns>
        Task<byte[]> ResizeImage(
            byte[] imageData,
            float width,
            float height,
            int quality);

        /// <summary>
        /// Stream overload of ResizeImage. It scales or crops the image read from imageData to
        /// width by height, encodes it at the given quality and returns the new image bytes. The
        /// contract does not say whether the stream is disposed, so the caller keeps ownership of
        /// it.
        /// </summary>
        Task<byte[]> ResizeImage(
            Stream imageData,
            float width,
            float height,
            int quality);

        /// <summary>
        ///  Scales and or crops provided image data returning resulting data from the resize operation.
        /// </summary>
        /// <param name="filePath">The File path for the video.</param>
        /// <param name="width">The desired width to crop or scale to.</param>
        /// <param name="height">The desired height to crop or scale to.</param>
        /// <param name="quality">The desired encoding quality to use.</param>
        /// <returns>A thumbnail of the video</returns>
        Task<byte[]> ResizeVideo(
            string filePath,
            float width,
            float height,
            int quality);

        /// <summary> 
        /// Rotate an image.
        /// </summary> 
        /// <param name="imageData">The raw data for the image.</param>
        /// <param name="angle">The desired angle to rotate to.</param>  
        /// <returns>The rotated image data</returns>
        Task<byte[]> RotateImage(
            byte[] imageData,
            int angle);

        /// <summary> 
        /// Mirror an image.
        /// </summary> 
        /// <param name="imageData">The raw data for the image.</param>
        /// <param name="vertical">Mirror the image on the vertical, or if false horizontally</param>  
        /// <returns>The mirrored image data</returns>
        Task<byte[]> MirrorImage(byte[] imageData, bool vertical = false);

        /// <summary>
        /// Retrieves image width and height from the image data
        /// </summary>
        /// <param name="imageData">Raw image data</param>
        Task<Tuple<float, float>> ImageDimensions(byte[] imageData);

        /// <summary>
        /// Retrieves image width and height from the image data
        /// </summary>
        /// <param name="imageData">Raw image data</param>
        Task<Tuple<float, float>> ImageDimensions(Stream imageData);
    }
}
