using System.Collections.Generic;
using Xamarin.Forms;
using Dalrinor.Protobuf;

namespace SyroVia.PlatformServices
{
    /// <summary>
    /// Implementations of this interface can respond to requests about specific display support and views within the application.
    /// </summary>
    public interface IDisplayService
    {
        /// <summary>
        /// Gets specific display sizes which have been configured by the current platform version resource files.
        /// </summary>
        /// <returns>
        /// An array of supported display identifiers.
        /// </returns>
        Size[] GetDeviceDisplaySizes();

        /// <summary>
        /// Gets the appropriate display view (from a provided list) for the given display size.
        /// </summary>
        /// <param name="displaySize">The parent size of the forms to resolve.</param>
        /// <param name="availableViewSizes">The available child sizes to the provided display size.</param>
        /// <returns>The child size of best fit.</returns>
        Size GetViewSizeForDisplaySize(
            Size displaySize,
            List<Size> availableViewSizes);

        /// <summary>
        /// Gets the configured sizes for the supplied designs.
        /// </summary>
        /// <param name="designViews">Forms to get size configurations against.</param>
        /// <returns>The sizes for the provided design views.</returns>
        IList<Size> GetFormDesignSizes(
            IEnumerable<XView> designViews);

        /// <summary>
        /// Find the best design for the supplied device size
        /// </summary>
        /// <param name="actualDisplaySize">The actual display size</param>
        /// <param name="designViews">The designs to choose from</param>
        XView FindBestDesign(
            Size actualDisplaySize,
            ICollection<XView> designViews);
    }
}
