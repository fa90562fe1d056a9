/*
 * Keeps media as form data. Loading only records that location, there is no album, and the default
 * metadata is an empty list owned by the instance. Items are added to and removed from the control
 * state and the container together. Unlike the library controller, this one does no repository
 * lookup and stamps no ids, owner or retention policy on an added item.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SyroVia.Imaging;
using XControl = Dalrinor.Protobuf.XControl;
using XControlData = Dalrinor.Protobuf.XControlData;

namespace SyroVia.FormControls.Media
{
    internal class MediaItemsController : IMediaItemsController
    {
        private readonly IImageLoader _imageLoader;
        private readonly ICollection<MetadataItem> _metadataItems = new List<MetadataItem>();

        public MediaItemsController(IImageLoader imageLoader)
        {
            _imageLoader = imageLoader;
        }

        public IMediaItemAlbum MediaAlbum => null;

        public ICollection<MetadataItem> DefaultMetadata => _metadataItems;

        public Task AddAsync(MediaItem item, IMediaContainer mediaContainer)
        {
            var controlState = mediaContainer.ControlState;

            // Duplicates by FileId are ignored and get an already finished task; no special case
            // exists for the empty placeholder item.
            if (controlState.MediaItems.Any(i => i.FileId == item.FileId))
            {
                return Task.CompletedTask;
            }

            controlState.MediaItems.Add(item);
            mediaContainer.AddMediaItem(item);

            // The image-load task is returned, so awaiting AddAsync also waits for the images.
            return _imageLoader.LoadImagesAsync(item.FileId, item);
        }

        public Task LoadItemsAsync(ControlState controlState,
                                   XControl control,
                                   XControlData controlData,
                                   IMediaContainer mediaContainer,
                                   int? recordIndexId,
                                   System.Guid userId)
        {
            // Nothing is fetched here; the location is the only thing recorded.
            controlState.MediaLocation = ControlStateMediaLocation.FormData;

            return Task.CompletedTask;
        }

        public void Remove(MediaItem item, IMediaContainer mediaContainer)
        {
            // State and container are updated in the same order as in AddAsync.
            mediaContainer.ControlState.MediaItems.Remove(item);
            mediaContainer.RemoveMediaItem(item);
        }
    }
}
