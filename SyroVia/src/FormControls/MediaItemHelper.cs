/*
 * Sorts files into media categories by their lowercased extension and uses that to pick thumbnail
 * generation and the page that displays them. The same extension lists (five image, five video,
 * two audio, PDF and three office formats) are repeated in every switch and comparison chain here,
 * so adding a format means updating each one to keep categories, thumbnails and viewers in
 * agreement. Other helpers convert between extensions, the MediaTypes flags and XMediaType values.
 * Viewing records a user activity before navigating, and only the image, video and audio path
 * returns the page's result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using Dalrinor.IO;
using Dalrinor.Protobuf;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.Imaging;
using SyroVia.ViewModels;
using SyroVia.Views;

namespace SyroVia.FormControls
{
    internal class MediaItemHelper
    {
        /// <summary>
        /// Three outcomes: a thumbnail factory from ImageHelper for images and videos, a delegate
        /// that yields null for PDF, audio and office files, and a null result for anything else. A
        /// caller can therefore tell an unsupported extension from a supported file that simply has
        /// no thumbnail.
        /// </summary>
        internal async static Task<Func<ImageContainerThumbnail>> GetThumbnailAsync(string filePath, FileRepository repo, IImageResizer resizer, string tingId, Size imageSize)
        {
            // Lowercasing lets ".JPG" or ".Mp4" match the lowercase cases below.
            string extension = Path.GetExtension(filePath).ToLowerInvariant();
            switch (extension)
            {
                case ".bmp":
                case ".gif":
                case ".jpg":
                case ".png":
                case ".tiff":
                    return await ImageHelper.GenerateThumbnailAsync(filePath, repo, resizer, tingId, imageSize, false);
                case ".avi":
                case ".m4v":
                case ".mkv":
                case ".mp4":
                case ".wmv":
                    // Same call as the image branch except the final flag, which is true only for
                    // the video extensions.
                    return await ImageHelper.GenerateThumbnailAsync(filePath, repo, resizer, tingId, imageSize, true);
                case ".pdf":
                case ".m4a":
                case ".mp3":
                case ".doc":
                case ".docx":
                case ".xls":
                    return () => null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Masks the two flag sets together and compares the result with None, so one shared flag
        /// is enough; for example, a supported set of ImageFile and VideoFile checked against
        /// VideoFile returns true.
        /// </summary>
        internal static bool IsSupported(MediaTypes supported, MediaTypes match)
        {
            return (supported & match) > MediaTypes.None;
        }

        /// <summary>
        /// Here the match set must contain the file's whole category flag; for "clip.MP4" with
        /// match set to ImageFile and VideoFile, the video case returns true.
        /// </summary>
        internal static bool IsSupported(string filePath, MediaTypes match)
        {
            string extension = Path.GetExtension(filePath);
            // Path.GetExtension gives null only for a null path; a file with no extension yields
            // an empty string, which falls through to the default case.
            if (extension == null)
            {
                return false;
            }
            string extension2 = extension.ToLowerInvariant();
            switch (extension2)
            {
                case ".pdf":
                case ".doc":
                case ".docx":
                case ".xls":
                    return (match & MediaTypes.Document) == MediaTypes.Document;
                case ".bmp":
                case ".gif":
                case ".jpg":
                case ".png":
                case ".tiff":
                    return (match & MediaTypes.ImageFile) == MediaTypes.ImageFile;
                case ".avi":
                case ".m4v":
                case ".mkv":
                case ".mp4":
                case ".wmv":
                    return (match & MediaTypes.VideoFile) == MediaTypes.VideoFile;
                case ".mp3":
                case ".m4a":
                    return (match & MediaTypes.Audio) == MediaTypes.Audio;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns exactly one category flag per known extension, never a combination; unknown or
        /// missing extensions give None.
        /// </summary>
        internal static MediaTypes MediaTypeFromFile(string filePath)
        {
            string extension = Path.GetExtension(filePath);
            if (extension == null)
            {
                return MediaTypes.None;
            }
            string text = extension.ToLowerInvariant();
            switch (text)
            {
                case ".pdf":
                case ".doc":
                case ".docx":
                case ".xls":
                    return MediaTypes.Document;
                case ".bmp":
                case ".gif":
                case ".jpg":
                case ".png":
                case ".tiff":
                    return MediaTypes.ImageFile;
                case ".avi":
                case ".m4v":
                case ".mkv":
                case ".mp4":
                case ".wmv":
                    return MediaTypes.VideoFile;
                case ".mp3":
                case ".m4a":
                    return MediaTypes.Audio;
                default:
                    return MediaTypes.None;
            }
        }

        /// <summary>
        /// Only the four concrete XMediaType values are mapped; any other value, including
        /// AnyMedia, becomes None.
        /// </summary>
        internal static MediaTypes MediaTypeFromFileType(XMediaType fileType)
        {
            if (fileType == XMediaType.DocumentMedia)
            {
                return MediaTypes.Document;
            }
            if (fileType == XMediaType.ImageMedia)
            {
                return MediaTypes.ImageFile;
            }
            if (fileType == XMediaType.VideoMedia)
            {
                return MediaTypes.VideoFile;
            }
            if (fileType != XMediaType.AudioMedia)
            {
                return MediaTypes.None;
            }
            return MediaTypes.Audio;
        }

        /// <summary>
        /// Unlike MediaTypeFromFile, an unknown or null extension maps to AnyMedia rather than a
        /// "none" value, so passing the result through MediaTypeFromFileType turns ".txt" into
        /// None.
        /// </summary>
        internal static XMediaType FileTypeFromFile(string filePath)
        {
            string extension = Path.GetExtension(filePath);
            if (extension == null)
            {
                return XMediaType.AnyMedia;
            }
            string text = extension.ToLowerInvariant();
            switch (text)
            {
                case ".pdf":
                case ".doc":
                case ".docx":
                case ".xls":
                    return XMediaType.DocumentMedia;
                case ".bmp":
                case ".gif":
                case ".jpg":
                case ".png":
                case ".tiff":
                    return XMediaType.ImageMedia;
                case ".avi":
                case ".m4v":
                case ".mkv":
                case ".mp4":
                case ".wmv":
                    return XMediaType.VideoMedia;
                case ".mp3":
                case ".m4a":
                    return XMediaType.AudioMedia;
                default:
                    return XMediaType.AnyMedia;
            }
        }

        /// <summary>
        /// Reads the item's Extension property, while the string overload below derives the
        /// extension from a path.
        /// </summary>
        internal static bool IsVideo(MediaItem media)
        {
            return MediaItemHelper.IsVideoFile(media.Extension);
        }

        internal static bool IsVideo(string filePath)
        {
            return MediaItemHelper.IsVideoFile(Path.GetExtension(filePath));
        }

        /// <summary>
        /// Expects the extension with its leading dot, as Path.GetExtension returns it.
        /// </summary>
        private static bool IsVideoFile(string extension)
        {
            string a = extension.ToLowerInvariant();
            return a == ".avi" || a == ".m4v" || a == ".mkv" || a == ".mp4" || a == ".wmv";
        }

        internal static bool IsImage(MediaItem media)
        {
            return MediaItemHelper.IsImageFile(media.Extension);
        }

        internal static bool IsImage(string filePath)
        {
            return MediaItemHelper.IsImageFile(Path.GetExtension(filePath));
        }

        private static bool IsImageFile(string extension)
        {
            string a = extension.ToLowerInvariant();
            return a == ".bmp" || a == ".gif" || a == ".jpg" || a == ".png" || a == ".tiff";
        }

        /// <summary>
        /// Audio, PDF and office checks exist only for MediaItem and compare the item's Extension
        /// directly.
        /// </summary>
        internal static bool IsAudio(MediaItem media)
        {
            string a = media.Extension.ToLowerInvariant();
            return a == ".m4a" || a == ".mp3";
        }

        internal static bool IsPdf(MediaItem media)
        {
            return media.Extension.ToLowerInvariant() == ".pdf";
        }

        internal static bool IsData(MediaItem media)
        {
            string a = media.Extension.ToLowerInvariant();
            return a == ".doc" || a == ".docx" || a == ".xls";
        }

        internal static bool IsOnline(MediaItem media)
        {
            if (!string.IsNullOrEmpty(media.FileId))
            {
                return media.FileId.ToLowerInvariant().StartsWith("http");
            }
            return !string.IsNullOrEmpty(media.FilePath) && media.FilePath.ToLowerInvariant().StartsWith("http");
        }

        /// <summary>
        /// Each check gets a new MediaItem carrying only FileId; IsOnline reads FileId directly,
        /// while the other checks read the item's Extension. Blank or whitespace input returns
        /// false before any item is built.
        /// </summary>
        internal static bool IsValidFile(string media)
        {
            return !string.IsNullOrWhiteSpace(media) && (MediaItemHelper.IsAudio(new MediaItem
            {
                FileId = media
            }) || MediaItemHelper.IsImage(new MediaItem
            {
                FileId = media
            }) || MediaItemHelper.IsOnline(new MediaItem
            {
                FileId = media
            }) || MediaItemHelper.IsPdf(new MediaItem
            {
                FileId = media
            }) || MediaItemHelper.IsData(new MediaItem
            {
                FileId = media
            }) || MediaItemHelper.IsVideo(new MediaItem
            {
                FileId = media
            }));
        }

        /// <summary>
        /// Wraps a bare identifier in a MediaItem holding only FileId, then shows it the same way
        /// as a full item.
        /// </summary>
        internal async static Task<MediaViewResult> ViewMediaItemAsync(string mediaId)
        {
            return await MediaItemHelper.ViewMediaItemAsync(new MediaItem
            {
                FileId = mediaId
            });
        }

        /// <summary>
        /// Defaults onlyFile to false, so the media page is opened with LoadWithoutData set to
        /// false.
        /// </summary>
        internal async static Task<MediaViewResult> ViewMediaItemAsync(MediaItem media)
        {
            return await MediaItemHelper.ViewMediaItemAsync(media, false);
        }

        /// <summary>
        /// Returns the media page's result only for image, video and audio files. PDF and office
        /// files open their own page and then return null, and an unknown extension shows nothing
        /// and also returns null. Any exception thrown while choosing or showing the page is logged
        /// with the item's FileId and ends in null.
        /// </summary>
        internal async static Task<MediaViewResult> ViewMediaItemAsync(MediaItem media, bool onlyFile)
        {
            try
            {
                switch (media.Extension.ToLowerInvariant())
                {
                    case ".bmp":
                    case ".gif":
                    case ".jpg":
                    case ".png":
                    case ".tiff":
                    case ".avi":
                    case ".m4v":
                    case ".mkv":
                    case ".mp4":
                    case ".wmv":
                    case ".m4a":
                    case ".mp3":
                        return await MediaItemHelper.MediaItemViewMedia(media, onlyFile);
                    case ".pdf":
                        await MediaItemHelper.MediaItemViewPdf(media);
                        break;
                    case ".doc":
                    case ".docx":
                    case ".xls":
                        await MediaItemHelper.MediaItemViewDocument(media);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogService.Error("Attempt to view media with ID " + media.FileId + " failed.", ex);
            }
            return null;
        }

        /// <summary>
        /// Records the activity before awaiting navigation, so it is logged even if the page later
        /// fails; onlyFile is passed under the "LoadWithoutData" key.
        /// </summary>
        private async static Task<MediaViewResult> MediaItemViewMedia(MediaItem media, bool onlyFile)
        {
            ActivityMonitor.Current.NotifyActivity(UserActivityType.MediaViewDisplayed, null);
            return await NavigationService.Current.ShowAsync<SingleMediaView, MediaViewResult>(new Dictionary<string, object>
            {
                {
                    "MediaItem",
                    media
                },
                {
                    "LoadWithoutData",
                    onlyFile
                }
            }, true);
        }

        /// <summary>
        /// Passes only the item under "MediaItem"; this page produces no result, so
        /// ViewMediaItemAsync returns null after it.
        /// </summary>
        private async static Task MediaItemViewPdf(MediaItem media)
        {
            ActivityMonitor.Current.NotifyActivity(UserActivityType.PdfViewDisplayed, null);
            await NavigationService.Current.ShowAsync<PdfView>(new Dictionary<string, object>
            {
                {
                    "MediaItem",
                    media
                }
            }, true);
        }

        /// <summary>
        /// Handles ".doc", ".docx" and ".xls", recording a document view activity before opening
        /// DocumentView with the item.
        /// </summary>
        private async static Task MediaItemViewDocument(MediaItem media)
        {
            ActivityMonitor.Current.NotifyActivity(UserActivityType.DocumentViewDisplayed, null);
            await NavigationService.Current.ShowAsync<DocumentView>(new Dictionary<string, object>
            {
                {
                    "MediaItem",
                    media
                }
            }, true);
        }
    }
}
