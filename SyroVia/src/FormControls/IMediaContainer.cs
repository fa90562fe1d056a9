using System.Collections.Generic;
using SyroVia.FormControls.Media;
using SyroVia.Media;

namespace SyroVia.FormControls
{
    /// <summary>
    /// Interface to be implemented by controls that use Media Items to populate their values and/or view files
    /// </summary>
    public interface IMediaContainer
    {
        /// <summary>
        /// Whether or not items can be deleted
        /// </summary>
        bool AllowDeletion { get; }

        /// <summary>
        /// The allowed flash mode to use when capturing
        /// </summary>
        AllowedFlashMode AllowedFlashMode { get; set; }

        /// <summary>
        /// The allowed media types
        /// </summary>
        MediaTypes AllowedMediaTypes { get; set; }

        /// <summary>
        /// Gets the state of the control
        /// </summary>
        ControlState ControlState { get; }

        /// <summary>
        /// Gets the maximum number of media items that can be attached.
        /// </summary>
        int? MaximumAllowedItems { get; set; }

        /// <summary>
        /// A mechanism for filtering media items by tags
        /// </summary>
        string TagFilter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating how media will be displayed or captured.
        /// </summary>
        MediaMode Mode { get; set; }

        /// <summary>
        /// Gets the controller of the items
        /// </summary>
        IMediaItemsController ItemsController { get; }

        /// <summary>
        /// Adds a media item to the form control
        /// </summary>
        /// <param name="mediaItem">MediaItem to be added</param>
        void AddMediaItem(MediaItem mediaItem);

        /// <summary>
        /// Removes a media item from the list of embedded media items from the form control
        /// </summary>
        /// <param name="mediaItem">MediaItem to be removed</param>
        void RemoveMediaItem(MediaItem mediaItem);

        /// <summary>
        /// Sets a media item to the form control overwriting any pre-existing media already embedded within the control,
        /// </summary>
        /// <param name="mediaItems">MediaItem to be set</param>
        void SetMediaItems(IEnumerable<MediaItem> mediaItems);
    }
}
