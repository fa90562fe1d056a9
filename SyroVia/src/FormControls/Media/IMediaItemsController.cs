using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dalrinor.Protobuf;
using SyroVia.FormControls.Events;

namespace SyroVia.FormControls.Media
{
    /// <summary>
    /// An interface for controlling a cross platform media controlling implementation
    /// </summary>
    public interface IMediaItemsController
    {
        /// <summary>
        /// Provides default metadata which can be automatically associated with captured media when contained
        /// within a local form (such as a video in a Compliance form).
        /// </summary>
        ICollection<MetadataItem> DefaultMetadata { get; }

        /// <summary>
        /// An album descriptor to which the media will be associated.
        /// </summary>
        IMediaItemAlbum MediaAlbum { get; }

        /// <summary>
        /// Adds a media item on behalf of the given IMediaContainer.
        /// </summary>
        /// <remarks>
        /// Must not hold reference to the supplied IMediaContainer; to avoid memory leaks!
        /// </remarks>
        Task AddAsync(MediaItem mediaItem, IMediaContainer mediaContainer);

        /// <summary>
        /// When provided with an IMediaItemExtractionController, its exact method of use is left to the implementer, but 
        /// the overridden method of this method is definitely the point to control instructing the IMediaItemExtractions
        /// or similar.
        /// </summary>
        /// <remarks>
        /// Must not hold reference to the supplied IMediaContainer; to avoid memory leaks!
        /// </remarks>
        Task LoadItemsAsync(
            ControlState controlState,
            XControl controlDesign,
            XControlData controlData,
            IMediaContainer mediaContainer,
            int? recordIndexId,
            Guid userId);

        /// <summary>
        /// Removes the item from the cache
        /// </summary>
        void Remove(MediaItem mediaItem, IMediaContainer mediaContainer);
    }
}
