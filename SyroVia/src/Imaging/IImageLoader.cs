using System.Linq;
using System.Threading.Tasks;

namespace SyroVia.Imaging
{
    /// <summary>
    /// Provides ability to load arbitrary images from file.
    /// </summary>
    internal interface IImageLoader
    {
        /// <summary>
        /// Load an image from the appropriate sources
        /// </summary>
        /// <param name="resourcePath">The resource path within the application structure</param>
        /// <param name="imageContainer">A container which will own the resource.</param>
        /// <returns>A value indicating whether the image was loaded or not.</returns>
        Task<bool> LoadImagesAsync(
            string resourcePath,
            IImageContainer imageContainer);
    }
}
