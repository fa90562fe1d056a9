/*
 * Decodes image bytes into a bitmap, copies its raw pixels out and wraps them as RGBA32 luminance
 * in a ZXing hybrid binarizer.
 */
using System.Threading.Tasks;
using Android.Graphics;
using Java.Nio;
using SyroVia.Imaging;
using ZXing;
using ZXing.Common;

namespace SyroVia.Droid.Imaging
{
    public class ImageContentConverter : IImageContentConverter
    {
        public async Task<Binarizer> ConvertImageBytesToBinarizer(byte[] imageData)
        {
            var bitmap = await BitmapFactory.DecodeByteArrayAsync(imageData, 0, imageData.Length);

            var buffer = ByteBuffer.Allocate(bitmap.ByteCount);
            await bitmap.CopyPixelsToBufferAsync(buffer);

            var pixels = new byte[bitmap.ByteCount];
            // Copying leaves the buffer position at its end, so rewinding lets Get read from the
            // start.
            buffer.Rewind();
            buffer.Get(pixels);

            return new HybridBinarizer(new RGBLuminanceSource(pixels, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.RGBA32));
        }
    }
}
