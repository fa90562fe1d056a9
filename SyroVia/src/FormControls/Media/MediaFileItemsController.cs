/*
 * Backs a media control whose items live in the media library rather than in form data.
 * LoadItemsAsync must run first: it records the control spec, builds the album and owner for the
 * configured album type, and picks a retention policy. It then either starts capture mode with an
 * empty list, or loads library albums and files, joins them into items and hands them to the
 * control state and container. AddAsync and Remove later change the control state's list and the
 * container together. New items take the album, owner and policy that loading stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.FormControls.Controllers;
using SyroVia.Imaging;
using XControl = Dalrinor.Protobuf.XControl;
using XExifItem = Dalrinor.Protobuf.XExifItem;
using XMetaSchemaItem = Dalrinor.Protobuf.XMetaSchemaItem;
using XMetaSchemaItemDataType = Dalrinor.Protobuf.XMetaSchemaItemDataType;
using XMetaSchemaItemOption = Dalrinor.Protobuf.XMetaSchemaItemOption;
using XMetadata = Dalrinor.Protobuf.XMetadata;
using XMetadataItem = Dalrinor.Protobuf.XMetadataItem;
using XMediaMode = Dalrinor.Protobuf.XMediaMode;
using XMediaUpload = Dalrinor.Protobuf.XMediaUpload;
using XControlData = Dalrinor.Protobuf.XControlData;
using XAlbumType = Dalrinor.Protobuf.XAlbumType;

namespace SyroVia.FormControls.Media
{
    internal class MediaFileItemsController : IMediaItemsController
    {
        private readonly IMediaAlbumRepository _mediaAlbumRepository;
        private readonly IMediaFileRepository _mediaFileRepository;
        private readonly IControlStateProvider _controlStateProvider;
        private readonly ILanguageController _languageController;
        private readonly IImageLoader _imageLoader;

        /// <summary>
        /// Spec of the control last loaded; GetDefaultMetadata reads its metadata schema.
        /// </summary>
        private XControl _control;
        private IMediaItemAlbum _mediaAlbum;
        /// <summary>
        /// A User for the current-user album type, a RecordIndex for the current record, and null
        /// for global and group albums; given to added items that have no stored file.
        /// </summary>
        private object _mediaOwner;
        /// <summary>
        /// Stamped on every non-placeholder item that AddAsync handles; chosen during loading from
        /// the upload mode.
        /// </summary>
        private MediaRetentionPolicy _mediaRetentionPolicy;

        public MediaFileItemsController(IMediaAlbumRepository mar,
                                        IMediaFileRepository mfr,
                                        IControlStateProvider csp,
                                        ILanguageController lc,
                                        IImageLoader il)
        {
            _mediaAlbumRepository = mar;
            _mediaFileRepository = mfr;
            _controlStateProvider = csp;
            _languageController = lc;
            _imageLoader = il;
        }

        public IMediaItemAlbum MediaAlbum => _mediaAlbum;

        /// <summary>
        /// Built afresh on each read from the loaded schema with no stored file, so only option
        /// defaults fill values; it needs LoadItemsAsync to have set _control first.
        /// </summary>
        public ICollection<MetadataItem> DefaultMetadata => GetDefaultMetadata(null, _control);

        public async Task AddAsync(MediaItem item, IMediaContainer mediaContainer)
        {
            var controlState = mediaContainer.ControlState;

            // The empty placeholder skips the duplicate check and the lookup below, but it is
            // still added to the state and container.
            if (item != MediaItem.EmptyMediaItem)
            {
                // A file already in the control state is not added a second time.
                if (controlState.MediaItems.Any(i => i.FileId == item.FileId))
                {
                    return;
                }

                // A stored record means the file was saved before, so its database, server and
                // temporary ids are reused; otherwise the item gets a fresh temporary id, the
                // loaded owner and a file type worked out from its filename.
                var dbItem = await _mediaFileRepository.LoadByFileIdAsync(item.FileId);
                if (dbItem == null)
                {
                    item.TemporaryId = Guid.NewGuid();
                    item.Owner = _mediaOwner;
                    item.FileType = MediaItemHelper.FileTypeFromFile(item.Filename);
                }
                else
                {
                    item.Id = dbItem.Id;
                    item.ServerId = dbItem.ServerId;
                    item.TemporaryId = dbItem.TemporaryId;
                }

                item.Album = _mediaAlbum;
                item.RetentionPolicy = _mediaRetentionPolicy;
                item.SavedDate = DateTime.UtcNow; // This should reflect when the user saved the item, regardless of edit status.
            }

            controlState.MediaItems.Add(item);

            mediaContainer.AddMediaItem(item);
        }

        public async Task LoadItemsAsync(ControlState controlState,
                                         XControl control,
                                         XControlData controlData,
                                         IMediaContainer mediaContainer,
                                         int? recordIndexId,
                                         Guid userId)
        {
            // Records that this control's media is held in the library, not in form data.
            controlState.MediaLocation = ControlStateMediaLocation.MediaLibrary;

            _control = control;

            // Album and owner must be ready before any AddAsync, because AddAsync copies them onto
            // new items.
            InitializeAlbum(control, userId, recordIndexId);

            if (control.Media.MediaUploadMode == XMediaUpload.Capture)
            {
                // Server-only captures are disposed of at once; other capture controls keep
                // whatever policy the field already holds.
                if (control.Media.ServerOnly)
                {
                    _mediaRetentionPolicy = MediaRetentionPolicy.DisposeImmediately;
                }

                // An existing media list is kept, so reloading the control does not wipe the
                // captures made so far.
                if (!controlState.HasMedia)
                {
                    var items = new List<MediaItem>();

                    // The same empty list instance goes to both the original snapshot and the
                    // container.
                    controlState.SetOriginalMediaItems(items);
                    mediaContainer.SetMediaItems(items);
                }
            }
            else
            {
                _mediaRetentionPolicy = MediaRetentionPolicy.RetainIndefinitely;

                // Each album type picks its matching repository query; a current-record control
                // with no record index gets an empty list, and any type outside the four handled
                // values throws.
                var albums = control.Media.MediaAlbumType switch
                {
                    XAlbumType.Global => await _mediaAlbumRepository.ListGlobalAsync(),
                    XAlbumType.SelectedGroup => await _mediaAlbumRepository.ListForGroupAsync(control.Media.MediaAlbumGroupID),
                    XAlbumType.CurrentUser => await _mediaAlbumRepository.ListForUserAsync(userId),
                    XAlbumType.CurrentRecord => recordIndexId == null ? new List<MediaAlbum>() : await _mediaAlbumRepository.ListForRecordIndexAsync(recordIndexId.Value),
                    _ => throw new ArgumentOutOfRangeException()
                };

                // Files are queried with the same switch, so both lists cover the same scope for
                // the join below.
                var files = control.Media.MediaAlbumType switch
                {
                    XAlbumType.Global => await _mediaFileRepository.ListGlobalAsync(),
                    XAlbumType.SelectedGroup => await _mediaFileRepository.ListForGroupAsync(control.Media.MediaAlbumGroupID),
                    XAlbumType.CurrentUser => await _mediaFileRepository.ListForUserAsync(userId),
                    XAlbumType.CurrentRecord => recordIndexId == null ? new List<MediaFile>() : await _mediaFileRepository.ListForRecordIndexAsync(recordIndexId.Value),
                    _ => throw new ArgumentOutOfRangeException()
                };

                // Only files whose FileId matches one of the listed albums survive this inner
                // join, so a file of an album outside the list is dropped; newest saved items
                // come first.
                var mediaItems = albums.Join(files, g => g.FileId, i => i.FileId, (album, file) => (album, file))
                                       .Select(f => new MediaItem(f.file, f.album))
                                       .OrderByDescending(i => i.SavedDate)
                                       .ToList();

                // ToList gives the original snapshot a separate list from the one handed to the
                // container.
                controlState.SetOriginalMediaItems(mediaItems.ToList());
                mediaContainer.SetMediaItems(mediaItems);

                // Image loads begin only after the container already holds the full list.
                foreach (var item in mediaItems)
                {
                    _imageLoader.LoadImagesAsync(item.FileId, item); // No need to wait for these to happen
                }
            }
        }

        public void Remove(MediaItem item, IMediaContainer mediaContainer)
        {
            mediaContainer.ControlState.MediaItems.Remove(item);
            mediaContainer.RemoveMediaItem(item);
        }

        /// <summary>
        /// Produces one MetadataItem per schema entry, in schema order, filling in the stored value
        /// when the file carries one for that entry's ID. SingleOrDefault throws if the stored
        /// metadata holds two values for one ID. For example, a selection entry with options A and
        /// B and no stored value gets A's value; with no options it gets null.
        /// </summary>
        private ICollection<MetadataItem> GetDefaultMetadata(MediaFile item, XControl spec)
        {
            var metadata = new List<MetadataItem>();

            foreach (var mSpec in spec.Media.MetaSchemaItems)
            {
                var mProto = item?.MetadataProto?.Items.SingleOrDefault(i => i.MetaSchemaItemID == mSpec.ID);

                var options = new List<MetadataItemOption>();

                foreach (var oSpec in mSpec.Options)
                {
                    var option = new MetadataItemOption(oSpec.DisplayName, oSpec.Value);
                    // Each option, and each item below, is registered with the language controller
                    // under its display name.
                    _languageController.Register(option, option.DisplayName);
                    options.Add(option);
                }

                var metadataItem = new MetadataItem(mSpec.ID,
                                                    mSpec.DisplayName,
                                                    mSpec.DataType,
                                                    options,
                                                    mSpec.Required,
                                                    mProto?.Value);

                if (mProto == null && mSpec.DataType == XMetaSchemaItemDataType.MsSelection)
                {
                    metadataItem.Value = (options).FirstOrDefault()?.Value;
                }

                _languageController.Register(metadataItem, metadataItem.DisplayName);
                metadata.Add(metadataItem);
            }

            return metadata;
        }

        /// <summary>
        /// Maps an album type to its album kind. A current-record type without a record index
        /// yields null, and an unknown type throws.
        /// </summary>
        private static IMediaItemAlbum GetMediaAlbum(XAlbumType albumType,
                                                     Guid userId,
                                                     int? recordIndexId,
                                                     int groupId,
                                                     int mediaAlbumId,
                                                     int? serverId,
                                                     Guid? temporaryId)
        {
            switch (albumType)
            {
                case XAlbumType.Global:
                    return new GlobalMediaAlbum(mediaAlbumId, serverId, temporaryId);
                case XAlbumType.SelectedGroup:
                    return new GroupMediaAlbum(groupId, mediaAlbumId, serverId, temporaryId);
                case XAlbumType.CurrentUser:
                    return new UserMediaAlbum(userId, mediaAlbumId, serverId, temporaryId);
                case XAlbumType.CurrentRecord:
                    return recordIndexId.HasValue
                        ? new RecordIndexMediaAlbum(recordIndexId.Value, mediaAlbumId, serverId, temporaryId)
                        : null;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns an empty list when the file or its metadata proto is null; otherwise it returns
        /// one ExifItem per stored entry.
        /// </summary>
        private static ICollection<ExifItem> GetExifData(MediaFile mItem)
        {
            return mItem?.MetadataProto == null
                ? new List<ExifItem>()
                : mItem.MetadataProto.Exif.Select(i => new ExifItem(i.Directory, i.Name, i.Description)).ToList();
        }

        /// <summary>
        /// Returns an empty list when the file or its tag proto is null; otherwise it copies the
        /// tags.
        /// </summary>
        private ICollection<string> GetMediaTags(MediaFile item)
        {
            return item?.TagProto == null ? new List<string>() : item.TagProto.Items.ToList();
        }

        private void InitializeAlbum(XControl control, Guid userId, int? recordIndexId)
        {
            // Album id 0 with null server and temporary ids is passed, so the album carries only
            // its scope: a group, a user or a record index.
            _mediaAlbum = GetMediaAlbum(control.Media.MediaAlbumType,
                                        userId, 
                                        recordIndexId,
                                        control.Media.MediaAlbumGroupID,
                                        0,
                                        null,
                                        null);

            switch (control.Media.MediaAlbumType)
            {
                case XAlbumType.Global:
                    _mediaOwner = null;
                    break;
                case XAlbumType.SelectedGroup:
                    _mediaOwner = null;
                    break;
                case XAlbumType.CurrentUser:
                    _mediaOwner = new User { UserId = userId };
                    break;
                // Without a record index the owner is not assigned here.
                case XAlbumType.CurrentRecord:
                    if (recordIndexId.HasValue)
                    {
                        _mediaOwner = new RecordIndex { RecordIndexId = recordIndexId.Value };
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
