/*
 * Scales, rotates or mirrors images and re-encodes them as JPEG byte arrays, and makes scaled JPEG
 * thumbnails from video files. The image methods decode their input with BitmapFactory, and both
 * ResizeImage overloads and ResizeVideo share the private Resize helper, which keeps aspect ratio.
 * The image resize, rotate and mirror paths recycle the bitmaps they compress to release native
 * pixel memory.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Graphics;
using Android.Provider;
using Android.Media;
using SyroVia.Imaging;

namespace SyroVia.Droid.Imaging
{
    public class ImageResizer : IImageResizer
	{
		public async Task<byte[]> ResizeImage(byte[] imageData, float width, float height, int quality)
		{
			Bitmap originalImage = await BitmapFactory.DecodeByteArrayAsync(imageData, 0, imageData.Length);
			Bitmap resizedImage = Resize(originalImage, width, height);
			// Resize hands back the same bitmap when scaling would give a zero dimension, and
			// recycling it then would destroy the image about to be compressed.
			if (resizedImage != originalImage)
				originalImage.Recycle();
			var ms = new System.IO.MemoryStream();
			await resizedImage.CompressAsync(Bitmap.CompressFormat.Jpeg, quality, ms);
			resizedImage.Recycle();
			return ms.ToArray();
		}

        public async Task<byte[]> ResizeImage(System.IO.Stream imageData, float width, float height, int quality)
        {
            // Rewinds so that a stream that was already read, such as one passed to
            // ImageDimensions, decodes from its first byte.
            imageData.Position = 0;
            Bitmap originalImage = await BitmapFactory.DecodeStreamAsync(imageData);
            Bitmap resizedImage = Resize(originalImage, width, height);
            if (resizedImage != originalImage)
                originalImage.Recycle();
            var ms = new System.IO.MemoryStream();
            await resizedImage.CompressAsync(Bitmap.CompressFormat.Jpeg, quality, ms);
            resizedImage.Recycle();
            return ms.ToArray();
        }

        public async Task<byte[]> ResizeVideo(string filePath, float width, float height, int quality)
		{
			// When no thumbnail can be made the method returns null instead of bytes.
			Bitmap bitmap = ThumbnailUtils.CreateVideoThumbnail(filePath, ThumbnailKind.MiniKind);
            
            if (bitmap != null)
			{
				Bitmap compressedBitmap = Resize(bitmap, width, height);
                using var ms = new System.IO.MemoryStream();
				await compressedBitmap.CompressAsync(Bitmap.CompressFormat.Jpeg, quality, ms);
				return ms.ToArray();
			}

			return null;
		}

		public async Task<byte[]> RotateImage(byte[] imageData, int angle)
		{
			var originalImage = await BitmapFactory.DecodeByteArrayAsync(imageData, 0, imageData.Length);

			Matrix matrix = new Matrix();
			// Snaps the angle to a quarter turn, so 100 rotates 90 and -90 rotates 270; angles
			// outside the listed ranges, such as 30, keep the identity matrix and are only
			// re-encoded.
			if (angle >= 45 && angle < 135)
			{
				matrix.PreRotate(90);
			}
			else if ((angle >= 135 && angle < 225) || (angle >= -225 && angle < -135))
			{
				matrix.PreRotate(180);
			}
			else if ((angle >= 225 && angle < 315) || (angle >= -135 && angle < -45))
			{
				matrix.PreRotate(270);
			}

			// The matrix is applied while copying, and the transformed copy replaces the variable
			// and is compressed at a fixed quality of 90.
			originalImage = Bitmap.CreateBitmap(originalImage, 0, 0, originalImage.Width, originalImage.Height, matrix, false);
			matrix.Dispose();
			matrix = null;

            using var ms = new System.IO.MemoryStream();
			await originalImage.CompressAsync(Bitmap.CompressFormat.Jpeg, 90, ms);

			originalImage.Recycle();
			originalImage.Dispose();

            return ms.ToArray();
        }

		public async Task<byte[]> MirrorImage(byte[] imageData, bool vertical = false)
		{
			var originalImage = await BitmapFactory.DecodeByteArrayAsync(imageData, 0, imageData.Length);

			Matrix matrix = new Matrix();
			if (vertical)
			{
				// A negative y scale flips top to bottom, and the else branch flips left to right.
				matrix.PreScale(1, -1);
			}
			else
			{
				matrix.PreScale(-1, 1);
			}

			originalImage = Bitmap.CreateBitmap(originalImage, 0, 0, originalImage.Width, originalImage.Height, matrix, false);
			matrix.Dispose();
			matrix = null;

            using var ms = new System.IO.MemoryStream();
			await originalImage.CompressAsync(Bitmap.CompressFormat.Jpeg, 90, ms);

			originalImage.Recycle();
			originalImage.Dispose();

            return ms.ToArray();
        }

		public async Task<Tuple<float, float>> ImageDimensions(byte[] imageData)
		{
			var originalImage = await BitmapFactory.DecodeByteArrayAsync(imageData, 0, imageData.Length);
			// Width comes first, then height, as the decoded pixel size.
			return new Tuple<float, float>(originalImage.Width, originalImage.Height);
		}

        public async Task<Tuple<float, float>> ImageDimensions(System.IO.Stream imageData)
        {
            imageData.Position = 0;
            var originalImage = await BitmapFactory.DecodeStreamAsync(imageData);
            return new Tuple<float, float>(originalImage.Width, originalImage.Height);
        }

        /// <summary>
        /// Fits the longer side to its target: landscape uses width, while portrait or square uses
        /// height, and the other side follows the same ratio. For example, 4000x3000 with width
        /// 1000 gives a ratio of 0.25 and 1000x750. Targets larger than the image enlarge it. If
        /// truncation gives 0 for either side, the original bitmap is returned unscaled.
        /// </summary>
        private Bitmap Resize(Bitmap originalImage, float width, float height)
        {
            float originalWidth = originalImage.Width;
            float originalHeight = originalImage.Height;

            float ratio;

            if (originalWidth > originalHeight)
            {
                ratio = width / originalWidth;
            }
            else
            {
                ratio = height / originalHeight;
            }

            float newHeight = originalHeight * ratio;
            float newWidth = originalWidth * ratio;

            if ((int)newWidth == 0 || (int)newHeight == 0)
                return originalImage;

            return Bitmap.CreateScaledBitmap(originalImage, (int)newWidth, (int)newHeight, false);
        }
    }
}
