using System.Linq;
using SyroVia.DocumentProcessing;

namespace SyroVia.FormControls.Media
{
    /// <summary>
    /// An interface for controlling media extraction
    /// </summary>
    public interface IMediaItemExtractionController
    {
        /// <summary>
        /// Clears each importer
        /// </summary>
        void Clear();

        /// <summary>
        /// Extract the media item
        /// </summary>
        void Extract(MediaItem mediaItem);

        /// <summary>
        /// Registers listening targets for specific media import types
        /// </summary>
        /// <param name="externalId">Indicates the type of media import capable of extracting and publishing data</param>
        /// <param name="target">Objects that need to be registered to publish data from the media import</param>
        void RegisterExtractionTarget(string externalId, IExtractionTarget target);
    }
}
