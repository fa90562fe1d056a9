/*
 * Lets the user capture or pick a photo, video or document, copies it into local file storage with
 * a thumbnail, and plays or stops audio through one player. AddMediaItemAsync is the entry point.
 * When several media types are allowed, it asks which source to use, then calls one capture or
 * pick method. Each of those ends in the path-and-stream StoreMediaItemAsync, which reads EXIF
 * tags or video atoms, copies the stream into the repository, builds a thumbnail and returns a new
 * MediaItem. Capture and pick methods set the session's LoadingMedia flag while they run and clear
 * it in finally blocks. The audio player is created once per controller, shared by play and stop,
 * and released by Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MetadataExtractor;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.SimpleAudioPlayer;
using SyroVia.Common;
using SyroVia.Data;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.FormControls.Media;
using SyroVia.Imaging;
using SyroVia.IO;
using SyroVia.Localisation;
using SyroVia.Media;
using Xamarin.Essentials;
using Xamarin.Forms;
using MediaFile = Plugin.Media.Abstractions.MediaFile;

namespace SyroVia.FormControls
{
    /// <summary>
    /// Media controller.
    /// </summary>
    internal sealed class MediaController : IDisposable
    {
        #region FIELDS
        /// <summary>
        /// Generates file ids, checks whether an id already exists, stores streams and resolves
        /// paths; both store overloads go through it.
        /// </summary>
        private readonly FileRepository fileRepository;
        private readonly IFileSystemService fileSystemService;
        private readonly IImageResizer imageResizer;
        private readonly IMediaConverter mediaConverter;
        private readonly ISimpleAudioPlayer simpleAudioPlayer;
        /// <summary>
        /// Resolved once in the constructor. Streams whose id is not already in the repository are
        /// written here, and their paths and thumbnails are then resolved against this directory
        /// instead of the storage directory.
        /// </summary>
        private readonly string temporaryDirectory;

        /// <summary>
        /// Lock object used only by Dispose, so reading and setting isDisposed happen as one step.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// Set by the first Dispose call; later calls see it and return without touching the player
        /// again.
        /// </summary>
        private bool isDisposed;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Initializes a new instance of the <see cref="MediaController" /> class.
        /// </summary>
        internal MediaController()
        {
            fileRepository = new FileRepository();
            // NewInstance gives this controller its own service objects instead of the shared
            // instances DependencyService would otherwise cache.
            fileSystemService = DependencyService.Get<IFileSystemService>(DependencyFetchTarget.NewInstance);
            imageResizer = DependencyService.Get<IImageResizer>(DependencyFetchTarget.NewInstance);
            mediaConverter = DependencyService.Get<IMediaConverter>(DependencyFetchTarget.NewInstance);
            temporaryDirectory = fileSystemService.GetTemporaryStorageDirectory();
            // A single player per controller. Play and stop both act on this instance, so starting
            // a new item first stops whatever it is playing.
            simpleAudioPlayer = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
        }
        #endregion

        #region METHODS - PUBLIC
        /// <summary>
        /// Plaies the media item asynchronous.
        /// </summary>
        /// <param name="mediaItem">The media item.</param>
        internal async Task PlayMediaItemAsync(MediaItem mediaItem)
        {
            // Local function run through Task.Run below, so the download and load happen on a pool
            // thread rather than the caller's thread.
            async Task action()
            {
                // Activity is reported before the try block, so an attempt counts even when
                // loading or playing then fails.
                ActivityMonitor.Current.NotifyActivity(UserActivityType.MediaItemPlayed);

                try
                {
                    // Stop any item that is already playing.
                    if (simpleAudioPlayer.IsPlaying)
                    {
                        // Stopping before Load keeps a second play request from overlapping the
                        // current one on the shared player.
                        simpleAudioPlayer.Stop();
                    }

                    // For online items FileId is passed to GetStreamAsync as the address; offline
                    // items load the item's own SourceStream instead.
                    if (mediaItem.IsOnline)
                    {
                        using (var client = new HttpClient())
                        {
                            var stream = await client.GetStreamAsync(mediaItem.FileId);
                            simpleAudioPlayer.Load(stream);
                        }
                    }
                    else
                        simpleAudioPlayer.Load(mediaItem.SourceStream);
                    simpleAudioPlayer.Play();
                }
                catch (Exception e)
                {
                    // Errors are logged and swallowed, so the task returned to the caller
                    // completes normally even when nothing plays.
                    LogService.Error($"Error playing attachment file ID: {mediaItem.FileId}>", e);
                }
            }
            await Task.Run(action);
        }

        /// <summary>
        /// Stops the media item asynchronous.
        /// </summary>
        internal async Task StopMediaItemAsync()
        {
            // Runs StopInternal on a pool thread; it logs its own errors, so this task does not
            // fault from a stop failure.
            await Task.Run(() => StopInternal());
        }

        /// <summary>
        /// Adds the media item asynchronous.
        /// </summary>
        /// <param name="mediaTypes">The media types.</param>
        /// <param name="maxThumbnailSize">The maximum thumbnail size.</param>
        /// <param name="maxAllowableSize">The maximum allowable size.</param>
        /// <param name="durationLimiter">The duration limiter.</param>
        /// <param name="metadata">The metadata.</param>
        /// <returns>Task&lt;MediaItem&gt;.</returns>
        internal async Task<MediaItem> AddMediaItemAsync(
            MediaTypes mediaTypes,
            Size maxThumbnailSize,
            int maxAllowableSize,
            int durationLimiter,
            ICollection<MetadataItem> metadata)
        {
            // Stays null when the user cancels, no case matches, a step fails or the size check
            // rejects the file; every such path returns null.
            MediaItem result = null;

            var availableOptions = new List<string>();

            var currentMediaType = mediaTypes;
            // Example: Image alone gives a count of one, so no menu is shown and the switch goes
            // straight to TakePhotoAsync; Image plus ImageFile gives two, so the user chooses.
            if (IsMultiple(mediaTypes))
            {
                try
                {
                    // Initialize must run before the capability flags are read. The catch wraps
                    // the whole list, so an exception part way through keeps only the options
                    // added before it.
                    await CrossMedia.Current.Initialize();

                    // The camera option needs the Image flag, a camera and photo capture support;
                    // any one missing leaves it out of the menu.
                    if ((mediaTypes & MediaTypes.Image) == MediaTypes.Image && CrossMedia.Current.IsCameraAvailable &&
                        CrossMedia.Current.IsTakePhotoSupported)
                        availableOptions.Add(AppResources.Camera);

                    if ((mediaTypes & MediaTypes.ImageFile) == MediaTypes.ImageFile &&
                        CrossMedia.Current.IsPickPhotoSupported)
                        availableOptions.Add(AppResources.PhotoLibrary);

                    if ((mediaTypes & MediaTypes.Video) == MediaTypes.Video && CrossMedia.Current.IsCameraAvailable &&
                        CrossMedia.Current.IsTakeVideoSupported)
                        availableOptions.Add(AppResources.Video);

                    if ((mediaTypes & MediaTypes.VideoFile) == MediaTypes.VideoFile &&
                        CrossMedia.Current.IsPickVideoSupported)
                        availableOptions.Add(AppResources.VideoLibrary);

                    // Documents are never offered in this menu on Android. A Document request on
                    // its own shows no menu and still reaches GetFileAsync through the switch.
                    if (!Device.RuntimePlatform.Equals(Device.Android) &&
                        (mediaTypes & MediaTypes.Document) == MediaTypes.Document)
                        availableOptions.Add(AppResources.FileLibrary);
                }
                catch
                {
                    // Options that cannot be determined are not offered.
                }

                // An empty list means none of the requested sources is usable, which leads to the
                // alert below instead of an empty menu.
                if (availableOptions.Any())
                {
                    // Cancel or dismissal returns text that matches none of the labels, so
                    // currentMediaType keeps the original combined value and the switch below
                    // selects no case, leaving the result null.
                    var selectedOption = await DialogService.DisplayActionSheet(
                        AppResources.AddMedia,
                        AppResources.Cancel, null, availableOptions.ToArray());

                    // The choice is matched by exact string comparison against the same localized
                    // resources used to build the menu, so labels and comparisons stay in step.
                    if (string.Equals(selectedOption, AppResources.Camera))
                        currentMediaType = MediaTypes.Image;

                    else if (string.Equals(selectedOption, AppResources.PhotoLibrary))
                        currentMediaType = MediaTypes.ImageFile;

                    else if (string.Equals(selectedOption, AppResources.Video))
                        currentMediaType = MediaTypes.Video;

                    else if (string.Equals(selectedOption, AppResources.VideoLibrary))
                        currentMediaType = MediaTypes.VideoFile;

                    else if (string.Equals(selectedOption, AppResources.FileLibrary))
                        currentMediaType = MediaTypes.Document;
                }
                else
                {
                    // No usable source: the alert is shown and null is returned without reaching
                    // the switch or the size check.
                    await DialogService.DisplayAlert(
                        AppResources.AddMedia,
                        AppResources.NoMediaOptions,
                        AppResources.OK);
                    return null;
                }
            }
            MediaItem mediaItem;
            // Only the five single source values have cases. For example, Audio requested on its
            // own passes IsMultiple with a count of one, matches nothing here, and null is
            // returned.
            switch (currentMediaType)
            {
                case MediaTypes.Image:
                    mediaItem = await TakePhotoAsync(maxThumbnailSize, metadata);
                    result = mediaItem;
                    break;
                case MediaTypes.ImageFile:
                    mediaItem = await GetPhotoAsync(maxThumbnailSize, metadata);
                    result = mediaItem;
                    break;
                case MediaTypes.Video:
                    mediaItem = await TakeVideoAsync(maxThumbnailSize, durationLimiter, metadata);
                    result = mediaItem;
                    break;
                case MediaTypes.VideoFile:
                    mediaItem = await GetVideoAsync(maxThumbnailSize, durationLimiter, metadata);
                    result = mediaItem;
                    break;
                case MediaTypes.Document:
                    mediaItem = await GetFileAsync(maxThumbnailSize, metadata);
                    result = mediaItem;
                    break;
            }

            // A maxAllowableSize of zero or less turns the check off. Example: with a limit of
            // 5000000 and a stored copy of 6200000 bytes, the alert is shown and null is returned.
            if (result != null && maxAllowableSize > 0)
            {
                // Check file meets temporary max file size constraint.
                var fi = new FileInfo(result.FilePath);
                // FileInfo is built from the stored copy's path, so the size tested is that of the
                // file written by StoreMediaItemAsync, not the picked source.
                if (fi != null && fi.Length > maxAllowableSize)
                {
                    LogService.Error("Bailing on media add: too large.");
                    await DialogService.DisplayAlert(AppResources.MediaError,
                        AppResources.UnableToUseMediaTooLarge,
                        AppResources.OK);
                    result = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the photo asynchronous.
        /// </summary>
        public async Task<MediaFile> GetFromPhotoLibraryAsync()
        {
            // Returns the picked file as is: unlike the other paths, nothing is copied into the
            // repository and no thumbnail is made.
            MediaFile result = null;

            try
            {
                // A permission denial or missing pick support returns null after GetPhotoAsync
                // shows its own alert; only exceptions reach the catch below.
                result = await GetPhotoAsync();
            }
            catch (Exception e)
            {
                LogService.Error("Error picking file from photo library", e);
                await DialogService.DisplayAlert(
                    AppResources.MediaError,
                    AppResources.UnableToUseLibrary,
                    AppResources.OK);
            }

            // Null when the user cancels, permission is refused, picking is unsupported or an
            // error occurred.
            return result;
        }

        /// <summary>
        /// Stores the media item asynchronous.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="fileStream">The file stream.</param>
        /// <param name="deleteAfterUpload">if set to <c>true</c> [delete after upload].</param>
        /// <param name="maxThumbnailSize">The maximum thumbnail size.</param>
        /// <param name="durationLimiter">The duration limiter.</param>
        /// <param name="metadata">The metadata.</param>
        internal async Task<MediaItem> StoreMediaItemAsync(
            string filePath,
            Stream fileStream,
            bool deleteAfterUpload,
            Size maxThumbnailSize,
            int durationLimiter,
            ICollection<MetadataItem> metadata = null)
        {
            // EXIF entries gathered from images; left empty for videos and other files.
            var media = new List<ExifItem>();

            // Zero means the size is unknown; the values are copied onto the item only when both
            // were found.
            var videoHeight = 0d;
            var videoWidth = 0d;

            if (MediaItemHelper.IsImage(filePath))
            {
                #region GATHER METADATA ITEMS FROM IMAGE
                try
                {
                    // Reading metadata advances the stream, which is why the finally block rewinds
                    // it before the id is generated and the file is copied.
                    foreach (var directory in ImageMetadataReader.ReadMetadata(fileStream))
                    {
                        foreach (var tag in directory.Tags)
                        {
                            try
                            {
                                LogService.Debug("ExifTags: " + tag.Name + ":" + tag.Description + " | ");
                                // Height and width tags outside GPS directories are run through an
                                // integer parse; when the parse fails, the tag is left out.
                                if (tag.Name.ToLower() == "height" &&
                                    !directory.Name.ToLower().Contains("gps"))
                                {
                                    // The regex keeps only digits and dots: "480 pixels" becomes
                                    // "480" and parses, while "72.5" or a description with no
                                    // digits throws and sends the tag to the catch.
                                    var height = int.Parse(Regex.Replace(tag.Description, "[^.0-9]", string.Empty));
                                }
                                else if (tag.Name.ToLower() == "image height" || tag.Name.ToLower() == "width")
                                {
                                    if (!directory.Name.ToLower().Contains("gps"))
                                    {
                                        var width =
                                            int.Parse(Regex.Replace(tag.Description, "[^.0-9]", string.Empty));
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // continue skips the Add below, so any tag whose logging or
                                // parsing throws is missing from Exif while the remaining tags are
                                // still read.
                                continue;
                            }

                            // NUL characters and both kinds of quote are replaced with spaces, so
                            // stored descriptions contain none of them.
                            media.Add(new ExifItem(directory.Name, tag.Name,
                                tag.Description.Replace('\0', ' ').Replace('\'', ' ').Replace('"', ' ')));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any other metadata failure is only logged; storing goes on with whatever
                    // tags were gathered before it.
                    LogService.Error("Exception getting media image metadata: " + filePath + ">", ex);
                }
                finally
                {
                    // Rewinds so later steps read from byte zero. A stream that cannot seek is
                    // left where reading stopped.
                    if (fileStream.CanSeek)
                        fileStream.Seek(0, SeekOrigin.Begin);
                }
                #endregion
            }
            else if (MediaItemHelper.IsVideo(filePath))
            {
                #region GET VIDEO DURATION
                try
                {
                    // Rewinds first so that atom parsing starts at the beginning of the file.
                    if (fileStream.CanSeek)
                        fileStream.Seek(0, SeekOrigin.Begin);
                    var atomReader = new AtomReader(fileStream);
                    // Each parsed atom event is offered to both the duration extractor and the
                    // dimensions extractor.
                    foreach (var atomEvent in atomReader.ParseAtoms())
                    {
                        // The check has one second of slack and a zero limit turns it off.
                        // Example: with a limit of 30, 31.9 seconds floors to 31, which is not
                        // above 31, so it is accepted; 32.0 seconds gives 32 and is rejected.
                        if (VideoDurationExtractor.TryExtract(atomEvent, atomReader, out var duration) && 
                            durationLimiter > 0 && Math.Floor(duration.TotalSeconds) > durationLimiter + 1)
                        {
                            // The alert is shown through the main-thread helper. Returning null
                            // skips storing entirely, and the finally block still rewinds the
                            // stream.
                            await ThreadHelper.RunOnMainThreadAsync(() => 
                                DialogService.DisplayAlert(string.Empty, 
                                    string.Format(AppResources.VideoTooLong, durationLimiter),
                                    AppResources.OK));
                            return null;
                        }
                        // Later atoms that report dimensions overwrite earlier ones, so the last
                        // size found is the one kept.
                        if (VideoDimensionsExtractor.TryExtract(atomEvent, atomReader, out var width, out var height))
                        {
                            videoHeight = height;
                            videoWidth = width;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On failure the video is still stored, but without a duration check or
                    // dimensions.
                    LogService.Error("Unable to extract video duration from video file", ex);
                }
                finally
                {
                    if (fileStream.CanSeek)
                        fileStream.Seek(0, SeekOrigin.Begin);
                }
                #endregion
            }

            // Store file for uploading subsequently.
            var fileId = fileRepository.GenerateFileId(fileStream, Path.GetExtension(filePath));
            // The id comes from the stream and extension. When a file with that id already exists,
            // nothing is copied and the item points at the existing file in the storage directory.
            var localFilePath = fileRepository.GetFilePath(fileId);
            
            // Copy to storage
            var fileSystemDirectory = fileSystemService.GetFileStorageDirectory();
            // If local file doesn't exist, create one from second stream.
            if (!fileRepository.Exists(fileId))
            {
                // New content goes into the temporary directory, stored with the current user's
                // DataKey. The returned id replaces the generated one, and the path and thumbnail
                // source move to temporaryDirectory to match.
                var id = await fileRepository.StoreFileAsync(
                    fileStream, 
                    Path.GetExtension(filePath), 
                    temporaryDirectory,
                    SessionStateManager.Current.CurrentUser.DataKey,
                    false);
                // An empty id means storing failed. Null is returned before any thumbnail is made
                // or the source is deleted.
                if (string.IsNullOrEmpty(id))
                {
                    return null;
                }
                fileId = id;
                localFilePath = fileRepository.GetFilePath(temporaryDirectory, fileId);
                fileSystemDirectory = temporaryDirectory;
            }
            // Generate thumbnail.
            var getThumbnail = await MediaItemHelper.GetThumbnailAsync(
                fileId, 
                fileRepository,
                imageResizer,
                fileSystemDirectory, 
                maxThumbnailSize);
            // The stream is disposed only after the copy and the thumbnail are done. The source
            // path is deleted only when the caller asked for it, and failures are logged without
            // affecting the result.
            try
            {
                fileStream.Dispose();
                if (deleteAfterUpload)
                {
                    System.IO.File.Delete(filePath);
                }
            }
            catch (Exception e)
            {
                LogService.Error("Error deleting media object file: " + filePath + ">", e);
            }

            // A new item is built. Filename and Description both take the source file name, while
            // FilePath points at the stored copy; Metadata and Exif are never left null.
            var clone = new MediaItem
            {
                FileId = fileId,
                Filename = Path.GetFileName(filePath),
                FilePath = localFilePath,
                FileType = MediaItemHelper.FileTypeFromFile(filePath),
                MediaType = MediaItemHelper.MediaTypeFromFile(filePath),
                MaxThumbnailSize = maxThumbnailSize,
                Description = Path.GetFileName(filePath),
                SavedDate = DateTime.UtcNow,
                Metadata = metadata ?? new List<MetadataItem>(),
                Exif = media ?? new List<ExifItem>()
            };
            // Both dimensions must be non-zero, so a video reporting only one of them keeps the
            // item's defaults.
            if (videoHeight != 0d && videoWidth != 0d)
            {
                clone.VideoHeight = videoHeight;
                clone.VideoWidth = videoWidth;
            }
            // The delegate opens the stored file through the repository each time the source is
            // read, rather than holding the disposed input stream.
            clone.SetSource(Path.GetFileName(localFilePath), () => fileRepository.GetFileStreamDirect(localFilePath), getThumbnail, 0);
            return clone;
        }

        /// <summary>
        /// Stores the media item asynchronous.
        /// </summary>
        /// <param name="mediaItem">The media item.</param>
        /// <param name="fileStream">The file stream.</param>
        internal async Task<MediaItem> StoreMediaItemAsync(MediaItem mediaItem, Stream fileStream)
        {
            // Store file for uploading subsequently.
            var fileExtension = Path.GetExtension(mediaItem.FilePath);

            // Same dedupe as the path overload: an existing id reuses the stored file, otherwise
            // the stream is written to the temporary directory.
            var fileId = fileRepository.GenerateFileId(fileStream, fileExtension);
            var localFilePath = fileRepository.GetFilePath(fileId);
            var fileSystemDirectory = fileSystemService.GetFileStorageDirectory();

            // Only need to recreate the file if it doesn't already exist.
            if (!fileRepository.Exists(fileId))
            {
                // The new id and temporary path replace the generated ones, so the clone points at
                // the file just written.
                var id = await fileRepository.StoreFileAsync(
                    fileStream, 
                    fileExtension, 
                    temporaryDirectory,
                    SessionStateManager.Current.CurrentUser.DataKey,
                    false);
                fileId = id;
                localFilePath = fileRepository.GetFilePath(temporaryDirectory, fileId);
                fileSystemDirectory = temporaryDirectory;
            }
            // Generate thumbnail.
            var getThumbnail = await MediaItemHelper.GetThumbnailAsync(
                fileId, 
                fileRepository,
                imageResizer,
                fileSystemDirectory, 
                mediaItem.MaxThumbnailSize);
            try
            {
                fileStream.Dispose();
            }
            catch (Exception e)
            {
                LogService.Error("Error deleting media object file: " + mediaItem.FilePath + ">", e);
            }
            // Cloning leaves the caller's item unchanged; only FileId, FilePath and the source are
            // replaced, and the other fields carry over.
            var clone = mediaItem.Clone();
            clone.FileId = fileId;
            clone.FilePath = localFilePath;
            clone.SetSource(Path.GetFileName(localFilePath), () => fileRepository.GetFileStreamDirect(localFilePath), getThumbnail, 0);

            return clone;
        }

        /// <summary>
        /// Takes the photo asynchronous.
        /// </summary>
        /// <param name="size">The size.</param>
        /// <param name="metadata">The metadata.</param>
        private async Task<MediaItem> TakePhotoAsync(Size size, ICollection<MetadataItem> metadata)
        {
            MediaItem result = null;

            // Initialize must precede the capability flags read below.
            await CrossMedia.Current.Initialize();

            // Permission is checked before availability, so a refusal shows its own alert and the
            // camera check is never reached.
            if (!await CheckPermissionAsync<Xamarin.Essentials.Permissions.Camera>())
            {
                await DialogService.DisplayAlert(
                    AppResources.PermissionsDenied,
                    AppResources.PermissionsDeniedMessage,
                    AppResources.OK);
                return null;
            }

            // Both a camera and photo capture support are required; otherwise the user is told no
            // camera is available.
            if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
            {
                await DialogService.DisplayAlert(
                    AppResources.MediaError,
                    AppResources.NoCameraAvailable,
                    AppResources.OK);
                return null;
            }

            try
            {
                // The flag is set inside the try so that the finally clears it on every exit,
                // including a cancelled capture and exceptions.
                SessionStateManager.Current.LoadingMedia = true;

                // RotateImage and SaveMetaData ask the plugin to upright the photo and keep its
                // metadata, so the EXIF read in StoreMediaItemAsync has tags to find.
                var options = new StoreCameraMediaOptions
                {
                    Directory = "\"default\"",
                    RotateImage = true,
                    SaveToAlbum = false,
                    PhotoSize = PhotoSize.Full,
                    SaveMetaData = true,
                    AllowCropping = false,
                    DefaultCamera = CameraDevice.Rear
                };
                // Null means no photo came back, such as a cancelled capture; null is then
                // returned without storing anything.
                var mediaFile = await CrossMedia.Current.TakePhotoAsync(options);
                if (mediaFile == null)
                    return null;
                // deleteAfterUpload is true, so the captured file is removed once it has been
                // copied; a duration limit of 0 turns the video length check off.
                result = await StoreMediaItemAsync(
                    mediaFile,
                    mediaFile.Path,
                    true,
                    size,
                    0,
                    metadata ?? new List<MetadataItem>());
            }
            catch (Exception e)
            {
                LogService.Error("Error taking photo", e);
                await DialogService.DisplayAlert(
                    AppResources.MediaError,
                    AppResources.UnableToUseCamera,
                    AppResources.OK);
            }
            finally
            {
                SessionStateManager.Current.LoadingMedia = false;
            }
            
            return result;
        }

        /// <summary>
        /// Gets the photo asynchronous.
        /// </summary>
        private async Task<MediaFile> GetPhotoAsync()
        {
            // Picking shares the permission-then-support order used by capture.
            await CrossMedia.Current.Initialize();

            if (!await CheckPermissionAsync<Xamarin.Essentials.Permissions.Photos>())
            {
                await DialogService.DisplayAlert(
                    AppResources.PermissionsDenied,
                    AppResources.PermissionsDeniedMessage,
                    AppResources.OK);
                return null;
            }

            if (!CrossMedia.Current.IsPickPhotoSupported)
            {
                await DialogService.DisplayAlert(AppResources.MediaError,
                    AppResources.NoAccessToLibrary,
                    AppResources.OK);
                return null;
            }

            // Requests a full-size, rotated photo with metadata kept, matching the camera options.
            var options = new PickMediaOptions{RotateImage = true, SaveMetaData = true, PhotoSize = PhotoSize.Full};
            var result = await CrossMedia.Current.PickPhotoAsync(options);

            return result;
        }

        /// <summary>
        /// Get picture from library.
        /// </summary>
        /// <param name="maxThumbnailSize">The maximum thumbnail size.</param>
        /// <param name="metadata">The metadata.</param>
        /// <returns>Task&lt;MediaItem&gt;.</returns>
        private async Task<MediaItem> GetPhotoAsync(Size maxThumbnailSize, ICollection<MetadataItem> metadata)
        {
            MediaItem result = null;

            try
            {
                SessionStateManager.Current.LoadingMedia = true;

                // A null file means permission was refused, picking is unsupported or the user
                // cancelled; the inner method has already shown any alert.
                var mediaFile = await GetPhotoAsync();

                if (mediaFile == null)
                    return null;

                // deleteAfterUpload is false, so the picked library file is never deleted.
                result = await StoreMediaItemAsync(
                    mediaFile, 
                    mediaFile.Path,
                    false,
                    maxThumbnailSize,
                    0,
                    metadata ?? new List<MetadataItem>());
            }
            catch (Exception e)
            {
                LogService.Error("Error picking file from photo library", e);
                await DialogService.DisplayAlert(
                    AppResources.MediaError, 
                    AppResources.UnableToUseLibrary, 
                    AppResources.OK);
            }
            finally
            {
                SessionStateManager.Current.LoadingMedia = false;
            }

            return result;
        }

        /// <summary>
        /// Takes the video asynchronous.
        /// </summary>
        /// <param name="size">The size.</param>
        /// <param name="durationLimiter">The duration limiter.</param>
        /// <param name="metadata">The metadata.</param>
        private async Task<MediaItem> TakeVideoAsync(
            Size size, 
            int durationLimiter, 
            ICollection<MetadataItem> metadata)
        {
            MediaItem result = null;

            await CrossMedia.Current.Initialize();

            // Video capture needs the camera permission, as photo capture does.
            if (!await CheckPermissionAsync<Xamarin.Essentials.Permissions.Camera>())
            {
                await DialogService.DisplayAlert(
                    AppResources.PermissionsDenied,
                    AppResources.PermissionsDeniedMessage,
                    AppResources.OK);
                return null;
            }

            if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakeVideoSupported)
            {
                await DialogService.DisplayAlert(
                    AppResources.MediaError,
                    AppResources.NoCameraAvailable,
                    AppResources.OK);
                return null;
            }

            try
            {
                SessionStateManager.Current.LoadingMedia = true;

                // The name is built from the local date as year, month and day, followed by .mp4.
                var options = new StoreVideoOptions
                {
                    Name = DateTime.Now.ToString("yyyyMMdd") + ".mp4",
                    Directory = "DalriNor Temporary Folder",
                    Quality = VideoQuality.High
                };

                // Limit maximum video length to minimise upload times.
                if (durationLimiter > 0)
                {
                    // DesiredLength asks the camera to stop at the limit. StoreMediaItemAsync
                    // still checks the real duration afterwards, with one second of slack.
                    options.DesiredLength = TimeSpan.FromSeconds(durationLimiter);
                }

                var mediaFile = await CrossMedia.Current.TakeVideoAsync(options);
                if (mediaFile == null)
                    return null;
                // Convert media file
                var adjustedFilePath = await mediaConverter.ConvertNativeVideoToMp4Async(mediaFile.Path);
                // The converted path is wrapped in a new MediaFile whose stream factory opens that
                // file, so storing reads the converted output rather than the original capture.
                var mf = new MediaFile(adjustedFilePath, () => File.OpenRead(adjustedFilePath));
                // Because filePath is the converted path, deleteAfterUpload removes the converted
                // file after storing, not the file first returned by the camera.
                result = await StoreMediaItemAsync(
                    mf, 
                    adjustedFilePath,
                    true,
                    size,
                    durationLimiter,
                    metadata ?? new List<MetadataItem>());
            }
            catch (Exception e)
            {
                LogService.Error("Error taking video", e);
                await DialogService.DisplayAlert(
                    AppResources.MediaError,
                    AppResources.UnableToUseCamera,
                    AppResources.OK);
            }
            finally
            {
                SessionStateManager.Current.LoadingMedia = false;
            }

            return result;
        }

        /// <summary>
        /// Gets the video asynchronous.
        /// </summary>
        /// <param name="size">The size.</param>
        /// <param name="durationLimiter">The duration limiter.</param>
        /// <param name="metadata">The metadata.</param>
        private async Task<MediaItem> GetVideoAsync(
            Size size, 
            int durationLimiter, 
            ICollection<MetadataItem> metadata)
        {
            MediaItem result = null;

            await CrossMedia.Current.Initialize();

            // Picking a video from the gallery uses the Photos permission, as picking a photo
            // does.
            if (!await CheckPermissionAsync<Xamarin.Essentials.Permissions.Photos>())
            {
                await DialogService.DisplayAlert(
                    AppResources.PermissionsDenied,
                    AppResources.PermissionsDeniedMessage,
                    AppResources.OK);
                return null;
            }

            if (!CrossMedia.Current.IsPickVideoSupported)
            {
                await DialogService.DisplayAlert(AppResources.MediaError,
                    AppResources.NoAccessToLibrary,
                    AppResources.OK);
                return null;
            }

            try
            {
                SessionStateManager.Current.LoadingMedia = true;

                // Null when the user cancels; the flag is still cleared in finally.
                var mediaFile = await CrossMedia.Current.PickVideoAsync();
                if (mediaFile == null)
                    return null;
                // Convert media file
                var adjustedFilePath = await mediaConverter.ConvertNativeVideoToMp4Async(mediaFile.Path);
                var mf = new MediaFile(adjustedFilePath, () => File.OpenRead(adjustedFilePath));
                // The duration limit is applied to picked videos as well; the converted file is
                // kept because deleteAfterUpload is false.
                result = await StoreMediaItemAsync(
                    mf, 
                    adjustedFilePath,
                    false,
                    size,
                    durationLimiter,
                    metadata ?? new List<MetadataItem>());
            }
            catch (Exception e)
            {
                LogService.Error("Exception while picking video file from gallery", e);
                await DialogService.DisplayAlert(
                    AppResources.MediaError,
                    AppResources.UnableToUseLibrary,
                    AppResources.OK);
            }
            finally
            {
                SessionStateManager.Current.LoadingMedia = false;
            }

            return result;
        }

        /// <summary>
        /// Picks a file asynchronous.
        /// </summary>
        private async Task<FileResult> PickFileAsync()
        {
            FileResult result = null;

            // Document picking needs the storage read permission; a refusal shows the same alert
            // as the other sources.
            if (!await CheckPermissionAsync<Xamarin.Essentials.Permissions.StorageRead>())
            {
                await DialogService.DisplayAlert(
                    AppResources.PermissionsDenied,
                    AppResources.PermissionsDeniedMessage,
                    AppResources.OK);
                return null;
            }

            // FilePicker returns null when the user cancels, which the caller treats as nothing
            // chosen.
            result = await FilePicker.PickAsync();

            return result;
        }

        /// <summary>
        /// Get file from file system.
        /// </summary>
        /// <param name="size">The size.</param>
        /// <param name="metadata">The metadata.</param>
        /// <returns>Task&lt;MediaItem&gt;.</returns>
        private async Task<MediaItem> GetFileAsync(Size size, ICollection<MetadataItem> metadata)
        {
            MediaItem result = null;

            try
            {
                SessionStateManager.Current.LoadingMedia = true;

                var mediaFile = await PickFileAsync();
                if (mediaFile == null)
                    return null;

                // This stream is passed through to the core store method, which disposes it once
                // the copy and thumbnail are done.
                var stream = await mediaFile.OpenReadAsync();
                // The bare file name takes the place of a path: it supplies the extension, display
                // name and type detection, and deleteAfterUpload is false, so nothing is deleted.
                result = await StoreMediaItemAsync(
                    MediaTypes.Document,
                    stream, 
                    mediaFile.FileName,
                    false,
                    size,
                    metadata ?? new List<MetadataItem>());
            }
            catch (Exception e)
            {
                LogService.Error("Error picking file from file library", e);
                await DialogService.DisplayAlert(
                    AppResources.MediaError, 
                    AppResources.UnableToUseFileLibrary, 
                    AppResources.OK);
            }
            finally
            {
                SessionStateManager.Current.LoadingMedia = false;
            }

            return result;
        }
        #endregion
        
        #region METHODS - PRIVATE
        /// <summary>
        /// Actual disposal method.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        private void Dispose(bool disposing)
        {
            // Holds the flag's value from before this call, read and set under the lock.
            bool disposedState;

            lock (syncRoot)
            {
                disposedState = isDisposed;
                isDisposed = true;
            }

            // Only the first call gets past this point, so the player is disposed at most once.
            if (disposedState) return;

            // The player is the only resource this controller releases.
            simpleAudioPlayer.Dispose();
        }

        /// <summary>
        /// Actual stop method.
        /// </summary>
        private void StopInternal()
        {
            // As with playing, the stop is reported before the attempt.
            ActivityMonitor.Current.NotifyActivity(UserActivityType.MediaItemStopped);
            try
            {
                // Stop is called only while playing, so stopping an idle player does nothing.
                if (simpleAudioPlayer.IsPlaying)
                    simpleAudioPlayer.Stop();
            }
            catch (Exception e)
            {
                LogService.Error("Error stopping attachment file", e);
            }
        }

        /// <summary>
        /// Checks the permission, requesting it when it is not yet granted.
        /// </summary>
        /// <typeparam name="TPermission">The type of the permission.</typeparam>
        /// <returns><c>true</c> if the permission is granted.</returns>
        private async Task<bool> CheckPermissionAsync<TPermission>()
            where TPermission : Xamarin.Essentials.Permissions.BasePermission, new()
        {
            // The status is checked first, and a request is made only when it is not granted, so
            // users who already allowed access see no prompt.
            var status = await Xamarin.Essentials.Permissions.CheckStatusAsync<TPermission>();
            if (status != PermissionStatus.Granted)
            {
                // The flag is raised while the system prompt is shown and then cleared. Callers
                // check permission before their own try block raises the flag, so this reset does
                // not cut into a capture.
                SessionStateManager.Current.LoadingMedia = true;
                status = await Xamarin.Essentials.Permissions.RequestAsync<TPermission>();
                SessionStateManager.Current.LoadingMedia = false;
            }

            // Any status other than Granted, such as Denied or Unknown, counts as a refusal.
            return status == PermissionStatus.Granted;
        }

        /// <summary>
        /// Stores the media file asynchronous.
        /// </summary>
        /// <param name="file">The media file.</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="deleteAfterUpload">if set to <c>true</c> [delete after upload].</param>
        /// <param name="maxThumbnailSize">The maximum thumbnail size.</param>
        /// <param name="durationLimiter">The duration limiter.</param>
        /// <param name="metadata">The metadata.</param>
        /// <returns>Task&lt;MediaItem&gt;.</returns>
        private Task<MediaItem> StoreMediaItemAsync(
            MediaFile file, 
            string filePath,
            bool deleteAfterUpload,
            Size maxThumbnailSize,
            int durationLimiter,
            ICollection<MetadataItem> metadata)
        {
            // The stream comes from the plugin's rotation-aware accessor, and the core overload
            // disposes it after storing.
            var internalStream = file.GetStreamWithImageRotatedForExternalStorage();
            return StoreMediaItemAsync(filePath, internalStream, deleteAfterUpload, maxThumbnailSize, durationLimiter, metadata);
        }

        /// <summary>
        /// Stores the file stream asynchronous.
        /// </summary>
        /// <param name="mediaTypes">The media types.</param>
        /// <param name="fileStream">The file stream.</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="deleteAfterUpload">if set to <c>true</c> [delete after upload].</param>
        /// <param name="maxThumbnailSize">The maximum thumbnail size.</param>
        /// <param name="metadata">The metadata.</param>
        private Task<MediaItem> StoreMediaItemAsync(
            MediaTypes mediaTypes,
            Stream fileStream,
            string filePath,
            bool deleteAfterUpload,
            Size maxThumbnailSize,
            ICollection<MetadataItem> metadata)
        {
            // Forwards with a duration limit of 0, so documents never go through the video length
            // check.
            return StoreMediaItemAsync(filePath, fileStream, deleteAfterUpload, maxThumbnailSize, 0, metadata);
        }

        /// <summary>
        /// Determines whether the specified media types is multiple.
        /// </summary>
        /// <param name="mediaTypes">The media types.</param>
        private static bool IsMultiple(MediaTypes mediaTypes)
        {
            // Counts each of the six flags that is set, regardless of any other bits in the value.
            var count = 0;
            if ((mediaTypes & MediaTypes.Image) == MediaTypes.Image)
            {
                count += 1;
            }
            if ((mediaTypes & MediaTypes.Video) == MediaTypes.Video)
            {
                count += 1;
            }
            if ((mediaTypes & MediaTypes.Audio) == MediaTypes.Audio)
            {
                count += 1;
            }
            if ((mediaTypes & MediaTypes.Document) == MediaTypes.Document)
            {
                count += 1;
            }
            if ((mediaTypes & MediaTypes.ImageFile) == MediaTypes.ImageFile)
            {
                count += 1;
            }
            if ((mediaTypes & MediaTypes.VideoFile) == MediaTypes.VideoFile)
            {
                count += 1;
            }
            // Example: Image plus Video counts 2 and is multiple; Document alone counts 1; a value
            // with none of the flags counts 0, and neither of these two shows a menu.
            return count > 1;
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// This code added to correctly implement the disposable pattern.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Tells the runtime this instance needs no finalization once it has been disposed
            // explicitly.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
