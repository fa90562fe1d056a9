using System;
using System.IO;
using Xamarin.Forms;

namespace SyroVia.Imaging
{
    /// <summary>
    /// Image containers provide the ability to resolve raw images and thumbnails.
    /// </summary>
    internal interface IImageContainer
    {
        /// <summary>
        /// Does this image container accept thumbnails
        /// </summary>
        bool AcceptsThumbnails { get; }

        /// <summary>
        /// Gets the maximum thumbnail size the image container will accept.
        /// </summary>
        Size MaxThumbnailSize { get; }

        /// <summary>
        /// Provide sources for display.
        /// </summary>
        /// <param name="resourcePath">The resource path required for caching.</param>
        /// <param name="imageStreamProvider">A function which when evaluated will provide the real image.</param>
        /// <param name="imageThumbnailProvider">A function which when evaluated will provide a thumbnail.</param>
        /// <param name="displayHeight">The height of the thumbnail</param>
        void SetSource(
            string resourcePath,
            Func<Stream> imageStreamProvider,
            Func<ImageContainerThumbnail> imageThumbnailProvider,
            int displayHeight);
    }
}
