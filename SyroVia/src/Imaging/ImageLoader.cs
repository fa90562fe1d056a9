/*
 * Resolves a comma-separated list of file ids to image sources for one container. Each id is
 * looked up first in imported storage and then in temporary storage; an id found in neither is
 * requested over messaging, and the container waits in a queue until a FileImportedMessage for
 * that id arrives. LoadImagesAsync and the import handler share that queue and guard it with
 * imageQueueLock. Thumbnails are built only for containers that accept them. Disposal clears the
 * queue and stops listening for imports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.FormControls;
using SyroVia.IO;
using SyroVia.Messages;

namespace SyroVia.Imaging
{
    internal class ImageLoader : DisposableBase, IImageLoader
    {
        private readonly FileRepository fileRepository;
        private readonly IFileSystemService fileSystemService;
        private readonly IImageResizer imageResizer;
        /// <summary>
        /// Keyed by file id; each pair holds the position within the requested id list and the
        /// container waiting for that file, so one id can feed several containers or positions.
        /// </summary>
        private readonly IDictionary<string, IList<Tuple<int, IImageContainer>>> pendingImages;
        private readonly object imageQueueLock = new object();

        public ImageLoader(string fileId)
        {
            this.fileRepository = new FileRepository();
            this.pendingImages = new Dictionary<string, IList<Tuple<int, IImageContainer>>>();

            this.imageResizer = DependencyService.Get<IImageResizer>(DependencyFetchTarget.GlobalInstance);
            this.fileSystemService = DependencyService.Get<IFileSystemService>(DependencyFetchTarget.GlobalInstance);

            // The handler receives imports of every id and does nothing for ids with nothing
            // queued.
            MessagingCenter.Subscribe<FileImportedMessage>(this, nameof(FileImportedMessage), this.OnFileImported);
        }

        private async void OnFileImported(FileImportedMessage message)
        {
            IList<Tuple<int, IImageContainer>> pendingImages;

            // A copy of the list is taken under the lock and walked outside it, so a container
            // queued while the import is handled stays queued.
            lock (this.imageQueueLock)
            {
                if (this.pendingImages.TryGetValue(message.FileId, out pendingImages))
                {
                    pendingImages = new List<Tuple<int, IImageContainer>>(pendingImages);
                }
            }
            if (pendingImages != null)
            {
                // Thumbnail generation and SetSource run on the main thread, one queued pair after
                // another, each awaited in turn.
                await ThreadHelper.RunOnMainThreadAsync(async () =>
                {
                    foreach (Tuple<int, IImageContainer> pendingImage in pendingImages)
                    {
                        Func<ImageContainerThumbnail> thumbnail = await this.GenerateThumbnailAsync(pendingImage.Item2, message.FileId);
                        pendingImage.Item2.SetSource(message.FileId, () => this.fileRepository.GetFileStream(message.FileId), thumbnail, pendingImage.Item1);
                    }

                    lock (this.imageQueueLock)
                    {
                        // Removed only after every waiting container has its source; containers
                        // queued meanwhile remain for a later import message for the same id.
                        IList<Tuple<int, IImageContainer>> queued;
                        if (this.pendingImages.TryGetValue(message.FileId, out queued))
                        {
                            foreach (Tuple<int, IImageContainer> done in pendingImages)
                            {
                                // Tuple compares its items, so each handled pair removes one equal
                                // pair; a duplicate queued meanwhile keeps its other copy.
                                queued.Remove(done);
                            }
                            if (queued.Count == 0)
                            {
                                this.pendingImages.Remove(message.FileId);
                            }
                        }
                    }
                });
            }
        }

        public async Task<bool> LoadImagesAsync(string imageFileIds, IImageContainer container)
        {
            if (String.IsNullOrEmpty(imageFileIds))
            {
                // Null or empty input clears the container's source and reports that no image was
                // found.
                container.SetSource(null, null, null, 0);
                return false;
            }

            bool result = false;

            // Example: "a,b" gives ids a and b at positions 0 and 1; i counts every id, including
            // queued ones, so positions stay aligned with the list.
            string[] fileIds = imageFileIds.Split(',');

            int i = 0;
            foreach (string fileId in fileIds)
            {
                // Check the imported directory first
                if (this.fileRepository.Exists(fileId, false))
                {
                    Func<ImageContainerThumbnail> thumbnail = await this.GenerateThumbnailAsync(container, fileId);
                    container.SetSource(fileId, () => this.fileRepository.GetFileStream(fileId), thumbnail, i);
                    result = true;
                }

                // Then the temporary directory
                else if (this.fileRepository.Exists(this.fileSystemService.GetTemporaryStorageDirectory(), fileId))
                {
                    string temporaryStorageDirectory = this.fileSystemService.GetTemporaryStorageDirectory();
                    Func<ImageContainerThumbnail> thumbnail = await this.GenerateThumbnailAsync(container, fileId, temporaryStorageDirectory);
                    // The path is resolved once here, and the stream factory opens it each time it
                    // is invoked.
                    string filePath = this.fileRepository.GetFilePath(temporaryStorageDirectory, fileId);

                    container.SetSource(fileId, () => this.fileRepository.GetFileStreamDirect(filePath), thumbnail, i);
                    result = true;
                }

                else    // Request the file and subscribe for the import event
                {
                    // The "second image container" note reads the queue without the lock, so it
                    // only informs the log.
                    LogService.Debug("Importing image '" + fileId + "'" + (this.pendingImages.ContainsKey(fileId) ? " (second image container)" : String.Empty));
                    // A request is sent every time, even when the id already has containers
                    // queued.
                    MessagingCenter.Send(new CommsRequestFilesMessage(new string[] { fileId }), nameof(CommsRequestFilesMessage));

                    Tuple<int, IImageContainer> index = new Tuple<int, IImageContainer>(i, container);
                    // Shared with OnFileImported, which copies and trims the same lists.
                    lock (this.imageQueueLock)
                    {
                        if (this.pendingImages.ContainsKey(fileId))
                        {
                            this.pendingImages[fileId].Add(index);
                        }
                        else
                        {
                            this.pendingImages.Add(fileId, new List<Tuple<int, IImageContainer>> { index });
                        }
                    }
                }

                i++;
            }

            // True when at least one id was found locally; queued ids don't count, so "a,x"
            // returns true if only a exists, while "x" alone returns false.
            return result;
        }

        internal async Task<Func<ImageContainerThumbnail>> GenerateThumbnailAsync(IImageContainer container, string sourceFileId, string sourceFileDirectory = null)
        {
            Func<ImageContainerThumbnail> result = null;
            // Stays null when the container takes no thumbnails, and SetSource then receives null.
            if (container.AcceptsThumbnails)
            {
                // With no directory given, the file storage directory is used; the imported-file
                // branch and the import handler rely on this default.
                result = await MediaItemHelper.GetThumbnailAsync(sourceFileId, this.fileRepository, this.imageResizer, sourceFileDirectory ?? this.fileSystemService.GetFileStorageDirectory(), container.MaxThumbnailSize);
            }
            return result;
        }

        protected override void DisposeImpl()
        {
            // Queued containers are dropped without being given a source.
            this.pendingImages.Clear();
            MessagingCenter.Unsubscribe<FileImportedMessage>(this, nameof(FileImportedMessage));
        }
    }
}
