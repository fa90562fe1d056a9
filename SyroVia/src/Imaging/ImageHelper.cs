/*
 * Creates cached JPEG thumbnails for media files and scales images down to a pixel budget.
 * GenerateThumbnailAsync starts building a thumbnail only when none exists in the container, and
 * hands back a factory whose stream loader waits for that work before reading the stored file.
 * ResizeImageAsync reads the whole stream into memory and measures it through IImageResizer. It
 * resizes only when width times height exceeds the limit. Both resize methods take their target
 * sizes from ResizeToPixelLimit.
 */
using Xamarin.Forms;
using System;
using System.IO;
using System.Threading.Tasks;
using SyroVia;
using System.Collections.Generic;
using SyroVia.Diagnostics;
using SyroVia.Data.Repositories;

namespace SyroVia.Imaging
{
    internal static class ImageHelper
    {
        internal static Task<Func<ImageContainerThumbnail>> GenerateThumbnailAsync(string fileName, FileRepository fileRepo, IImageResizer imageResizer, string containerName, Size targetSize, Boolean isVideo = false) {
            string fullMediaPath = fileRepo.GetFilePath(containerName, fileName);
            // The thumbnail keeps the media file's base name with the preferred JPEG extension, so
            // later calls find it through Exists and skip regeneration.
            string thumbnailFileName = Path.ChangeExtension(fileName, Dalrinor.IO.Format.Image.JPEG.PreferredExtension);
            string localStoragePath = fileRepo.GetFilePath(containerName, thumbnailFileName);

            Func<Task<Boolean>> createThumbnailFunc = async () => {
                try {
                    if (isVideo) {
                        byte[] thumbnailData = await imageResizer.ResizeVideo(fullMediaPath, (float)targetSize.Width, (float)targetSize.Height, 100);
                        // A null result from the video resizer is replaced by an empty array
                        // before storing.
                        if (thumbnailData == null)
                            thumbnailData = new byte[] { };
                        await fileRepo.StoreFileAsync(
                            thumbnailFileName,
                            thumbnailData,
                            containerName,
                            SessionStateManager.Current.CurrentUser.DataKey,
							withDeleteOriginal: false
							);
						return true;
                    } else {
                        byte[] imageData;
                        using (var ms = (MemoryStream)fileRepo.GetFileStreamDirect(fullMediaPath)) {
                            // A Stream.Null result means there is no source data, so the function
                            // returns false without storing anything.
                            if (ms == Stream.Null)
                                return false;
                            imageData = ms.ToArray();
                        }
                        var thumbnailData = await imageResizer.ResizeImage(imageData, (float)targetSize.Width, (float)targetSize.Height, 100);
                        await fileRepo.StoreFileAsync(
                            thumbnailFileName,
                            thumbnailData,
                            containerName,
                            SessionStateManager.Current.CurrentUser.DataKey,
							withDeleteOriginal: false
							);
						return true;
					}
                }
                catch (Exception ex) {
                    LogService.Error("ImageHelper::GenerateThumbnail::" + fileName, ex);
                    // On failure the error is logged, and the result reports whether a thumbnail
                    // file exists anyway, for example one stored by an earlier call.
                    return fileRepo.Exists(containerName, thumbnailFileName);
                }
            };

            // The existence check and the start of the thread-pool work both happen now, not when
            // the thumbnail is shown, and the returned Task is already complete.
            Task<Boolean> createThumbnail = fileRepo.Exists(containerName, thumbnailFileName) ? Task.FromResult(true) : Task.Run(createThumbnailFunc);

            return Task.FromResult<Func<ImageContainerThumbnail>>(() => new ImageContainerThumbnail(() => {
                // Wait blocks whichever thread opens the stream until creation ends; its Boolean
                // result is ignored, so the stored path is read even after a failure.
                createThumbnail.Wait();
                return fileRepo.GetFileStreamDirect(localStoragePath);
            }, false));
        }

        internal static async Task<byte[]> ResizeImageAsyncOld(Stream imageStream, IImageResizer imageResizer, int maxSize, Size? imageDimensions = null) {
            // A maxSize of 0 means the AppSettings limit is used, and if that is unset or 0,
            // 8294400 pixels.
            maxSize = maxSize == 0 ? AppSettings.MediaImageSizeLimit ?? 0 : maxSize;
            maxSize = maxSize==0 ? 8294400 : maxSize;
            // Missing or zero dimensions are measured from the stream and rounded to the nearest
            // integer by adding 0.5 before truncating.
            if (imageDimensions == null || imageDimensions.Value.Width == 0 || imageDimensions.Value.Height == 0) {
                imageStream?.Seek(0, SeekOrigin.Begin);
                var dimensions = await imageResizer.ImageDimensions(imageStream);
                imageDimensions = new Size((int)(dimensions.Item1 + 0.5), (int)(dimensions.Item2 + 0.5));
            }

            if ((imageDimensions.Value.Width * imageDimensions.Value.Height) > maxSize) {
                int targetWidth;
                int targetHeight;
                // No pixelLimit is passed here, so the target uses the default of 4000000, not
                // maxSize; the method returns null when the image is within maxSize.
                ResizeToPixelLimit((int)imageDimensions.Value.Width, (int)imageDimensions.Value.Height, out targetWidth, out targetHeight);
                imageStream?.Seek(0, SeekOrigin.Begin);
                return await imageResizer.ResizeImage(imageStream, targetWidth, targetHeight, 90);
            }
            return null;
        }

        internal static async Task<Stream> ResizeImageAsync(this Stream imageStream, IImageResizer imageResizer, int maxSize) {
            if (imageStream == null)
                return null;
            maxSize = maxSize == 0 ? AppSettings.MediaImageSizeLimit ?? 0 : maxSize;
            maxSize = maxSize == 0 ? 8294400 : maxSize;
            Stream resizedImageStream = null;
            using (MemoryStream ms = new MemoryStream()) {
                try {
                    imageStream.Seek(0, SeekOrigin.Begin);
                    imageStream.CopyTo(ms);
                    var imageBytes = ms.ToArray();
                    var dimensions = await imageResizer.ImageDimensions(imageBytes);
                    var imageWidth = (int)(dimensions.Item1 + 0.5);
                    var imageHeight = (int)(dimensions.Item2 + 0.5);
                    if ((imageWidth * imageHeight) > maxSize) {
                        int targetWidth;
                        int targetHeight;
                        ResizeToPixelLimit(imageWidth, imageHeight, out targetWidth, out targetHeight, pixelLimit: maxSize);
                        // Rounding can leave the target equal to the source, in which case nothing
                        // is resized and null is returned.
                        if (imageWidth != targetWidth || imageHeight != targetHeight) {
                            var resizedImageBytes = await imageResizer.ResizeImage(imageBytes, targetWidth, targetHeight, 90);
                            resizedImageStream = new MemoryStream(resizedImageBytes);
                        }
                    }
                }
                finally {
                    // The input stream is disposed on every path, including success and the
                    // no-resize case.
                    imageStream.Dispose();
                }
            }
            return resizedImageStream;
        }

        /// <summary>
        /// Both sides are divided by the same ratio, sqrt(pixels) / sqrt(limit), which keeps the
        /// aspect ratio and brings the product close to the limit. For example, 4000x3000
        /// (12,000,000 pixels) with a limit of 3,000,000 gives ratio 2 and a result of 2000x1500. A
        /// limit below 256 is raised to 256, and an image already under the limit gets a ratio
        /// below 1, which enlarges it.
        /// </summary>
        internal static void ResizeToPixelLimit(int width, int height, out int resizedWidth, out int resizedHeight, int pixelLimit = 4000000) {
            int currentPixels = width * height;
            if (pixelLimit < 256)
                pixelLimit = 256;
            float ratio = (float)(System.Math.Sqrt(currentPixels) / System.Math.Sqrt(pixelLimit));
            resizedWidth = (int)(width / ratio + 0.5);
            resizedHeight = (int)(height / ratio + 0.5);
        }
    }
}
