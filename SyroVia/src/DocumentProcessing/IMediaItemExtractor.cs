using SyroVia.FormControls;

namespace SyroVia.DocumentProcessing
{
    /// <summary>
    /// Custom implementation of this interface should be registered by each FormControl capable of extracting data from an attached MediaItem.
    /// </summary>
    public interface IMediaItemExtractor
    {

        /// <summary>
        /// Is the implementation capable of extracting data from the given MediaItem.
        /// </summary>
        /// <param name="mediaItem">The MediaItem to extract data from.</param>
        /// <returns>True if the implementation is capable of extracting data from the given MediaItem. False otherwise.</returns>
        bool CanExtract(MediaItem mediaItem);

        /// <summary>
        /// Clears each importer.
        /// </summary>
        void Clear();

        /// <summary>
        /// Extract the given details from the media item and publish back to the respective controls.
        /// </summary>
        /// <param name="mediaItem">The media containing details to extract.</param>
        void Extract(MediaItem mediaItem);

        /// <summary>
        /// Registers controls as listeners of a specific data group. When a media item is detected which matches the given
        /// externalId, it will be displayed in the specified controls.
        /// </summary>
        /// <param name="externalId">A string relating to the dataGroup that we are to import (i.e. PASSPORT or DRIVING_LICENCE)</param>
        /// <param name="target">The import target.</param>
        void RegisterExtractionTarget(string externalId, IExtractionTarget target);
    }
}
