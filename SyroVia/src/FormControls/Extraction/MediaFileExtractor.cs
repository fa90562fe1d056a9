/*
 * Turns the media state of form controls into a list of MediaAlbum models for saving. Each control
 * that has media now, or had it when loaded, contributes an album for each removed item and one
 * for each dirty item. Each dirty item's album gets a MediaFile that carries protobuf messages for
 * its metadata, EXIF and tags. Dirty images are first resized to the control's size limit and
 * stored through MediaController, and the item's FileId and FilePath are moved to the stored copy
 * before the MediaFile is built from them. A failure while storing an image is logged, and the
 * album is still produced.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.Imaging;
using Dalrinor.Protobuf;
using Xamarin.Forms;

namespace SyroVia.FormControls.Extraction
{
    public class MediaFileExtractor
    {
        private readonly IImageResizer resizer;

        public MediaFileExtractor()
        {
            // A new resizer instance is fetched from the Xamarin DependencyService for each
            // extractor and shared by every image handled in Extract.
            resizer = DependencyService.Get<IImageResizer>(DependencyFetchTarget.NewInstance);
        }

        public async Task<IEnumerable<MediaAlbum>> Extract(IEnumerable<ControlState> controlStates)
        {
            var result         = new List<MediaAlbum>();
            // A control that had media when loaded but holds none now still passes this filter, so
            // its removals are reported.
            var controlMedias = controlStates.Where(c => c.HasMedia || c.OriginalMediaItems.Any());

            // Removed items come from Except over OriginalMediaItems, so they depend on the items'
            // equality; they are added straight from ToModel, without a MediaFile set here.
            foreach (var controlState in controlMedias)
            {
                // Deleted media files
                result.AddRange(controlState.OriginalMediaItems.Except(controlState.MediaItems).Select(m => m.Album.ToModel()));

                // Only dirty items produce an album; unchanged items add nothing to the result.
                foreach (var mediaItem in controlState.MediaItems.Where(m => m.IsDirty))
                {
                    MediaAlbum album = mediaItem.Album.ToModel();

                    // The fresh TemporaryId goes on the album only; the MediaFile below copies the
                    // item's own TemporaryId.
                    if (mediaItem.IsNew)
                        album.TemporaryId = Guid.NewGuid();

                    // Metadata and EXIF entries are copied field by field into protobuf messages
                    // that end up on the MediaFile.
                    XMetadata metadataProto = new XMetadata();
                    metadataProto.Items.AddRange(mediaItem.Metadata.Select(m => new XMetadataItem
                    {
                        MetaSchemaItemID = m.MetaSchemaItemId,
                        DisplayName      = m.DisplayName,
                        Value            = m.Value,
                        ValueDisplay     = m.ValueDisplay
                    }));

                    metadataProto.Exif.AddRange(mediaItem.Exif.Select(m => new XExifItem
                    {
                        Directory   = m.Directory,
                        Name        = m.Name,
                        Description = m.Description
                    }));

                    XTag tagProto = new XTag();
                    tagProto.Items.AddRange(mediaItem.Tag);

                    // Storing files in app's file system
                    if (mediaItem.IsImage)
                    {
                        try
                        {
                            FileRepository fileRepository = new FileRepository();

                            // Before the file is read, FilePath is pointed at the permanent file
                            // for the current FileId if the repository has one, otherwise at the
                            // temporary path.
                            MediaFilteredForUpload(mediaItem, fileRepository);

                            // The image is resized to the control's ImageSizeLimit; a null stream
                            // skips storing and leaves FileId and FilePath as set just above.
                            Stream stream = await fileRepository.GetFileStreamDirect(mediaItem.FilePath)
                                                                .ResizeImageAsync(resizer, controlState.ImageSizeLimit);

                            if (stream != null)
                            {
                                MediaItem newMediaItem = await new MediaController()
                                                              .StoreMediaItemAsync(mediaItem, stream);

                                // The item takes the stored copy's FileId and its path is resolved
                                // again, so the FilePath and FileSize used below describe the
                                // stored file.
                                mediaItem.FileId = newMediaItem.FileId;
                                MediaFilteredForUpload(mediaItem, fileRepository);
                            }
                        }
                        catch (Exception e)
                        {
                            // The error is only logged; the album is still built from whatever
                            // FileId and FilePath the item holds at this point.
                            LogService.Error($"Failed to save image '{mediaItem.FilePath}'", e);
                        }
                    }

                    // ServerId falls back to 0 when absent, and each owner id is filled only when
                    // Owner is a RecordIndex or a User respectively.
                    album.MediaFile = new MediaFile
                    {
                        Id             = mediaItem.Id,
                        TemporaryId    = mediaItem.TemporaryId,
                        FileId         = mediaItem.FileId,
                        OriginalName   = mediaItem.Filename,
                        SavedDate      = mediaItem.SavedDate,
                        OwnerRecordIndexId = (mediaItem.Owner as RecordIndex)?.RecordIndexId,
                        OwnerUserId    = (mediaItem.Owner as User)?.UserId,
                        ServerId       = mediaItem.ServerId ?? 0,
                        Description    = mediaItem.Description,
                        FileType       = mediaItem.FileType,
                        MetadataProto  = metadataProto,
                        TagProto       = tagProto,
                        ServerOnly     = controlState.ServerOnly
                    };

                    // The file at a non-blank path has to exist here, because FileInfo.Length
                    // throws otherwise and the exception leaves Extract.
                    if (!string.IsNullOrWhiteSpace(mediaItem.FilePath))
                        album.MediaFile.FileSize = (int)new FileInfo(mediaItem.FilePath).Length;

                    result.Add(album);
                }
            }

            return result;
        }

        /// <summary>
        /// FilePath is overwritten in both branches, so its previous value is discarded and only
        /// FileId decides the result.
        /// </summary>
        private static void MediaFilteredForUpload(MediaItem mediaItem, FileRepository fileRepository)
        {
            if (fileRepository.Exists(mediaItem.FileId, false))
            {
                mediaItem.FilePath = fileRepository.GetFilePath(mediaItem.FileId);
            }
            else
            {
                mediaItem.FilePath = fileRepository.GetTemporaryFilePath(mediaItem.FileId);
            }
        }
    }
}
