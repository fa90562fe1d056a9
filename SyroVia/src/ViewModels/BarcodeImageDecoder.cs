/*
 * Lets the user pick a photo, converts its bytes to a binarized luminance source, and decodes it
 * with ZXing into a BarcodeScanResult. The picked file is deleted afterwards, whether or not
 * decoding succeeded.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.FormControls;
using SyroVia.Imaging;
using ZXing;

namespace SyroVia.ViewModels
{
    class BarcodeImageDecoder
    {
        private readonly IImageContentConverter _imageContentConverter;

        public BarcodeImageDecoder()
        {
            // NewInstance gives each decoder its own converter rather than a shared one.
            _imageContentConverter = DependencyService.Get<IImageContentConverter>(DependencyFetchTarget.NewInstance);
        }

        public async Task<BarcodeScanResult> SelectAndDecodeImage()
        {
            var mediaController = new MediaController();
            MediaFile mediaFile = await mediaController.GetFromPhotoLibraryAsync();

            // Returning null, not an empty result, lets callers tell a pick that yielded no file
            // from an image that held no barcode.
            if (mediaFile is null)
            {
                return null;
            }

           
            try
            {
                // The stream is taken with the image rotated, so the pixels reach the decoder
                // upright.
                using (var imageStream = mediaFile.GetStreamWithImageRotatedForExternalStorage())
                {
                    var imageBytes = imageStream.ReadAll();
                    var luminanceSource = await _imageContentConverter.ConvertImageBytesToBinarizer(imageBytes);

                    var bitmap = new BinaryBitmap(luminanceSource);

                    var qrCodeReader = new MultiFormatReader();

                    // PURE_BARCODE tells ZXing to treat the image as a bare barcode with no
                    // surrounding content. A null decode result becomes an empty code.
                    return new BarcodeScanResult(qrCodeReader.decode(bitmap,
                        new System.Collections.Generic.Dictionary<DecodeHintType, object>
                            {{DecodeHintType.PURE_BARCODE, true}})?.Text ?? String.Empty);
                }
            }
            catch (Exception ex)
            {
                Diagnostics.LogService.Debug($"Error Handling Content{Environment.NewLine}{Environment.NewLine}ALBUM PATH:{Environment.NewLine}{mediaFile.AlbumPath}{Environment.NewLine}{Environment.NewLine}ERROR:{Environment.NewLine}{ex.ToString()}");
                // Any conversion or decode failure is logged with the album path and collapses to
                // an empty code, the same result as an image with no barcode.
                return new BarcodeScanResult(String.Empty);
            }
            finally
            {
                // Runs on every path once a file was picked, including the early returns inside
                // try. A failed delete is swallowed so it cannot replace the result.
                try
                {
                    File.Delete(mediaFile.Path);
                }
                catch (Exception)
                {
                    // Some devices do not support deleting media afterwards, such as macOS... there is nothing we can do about this
                }
            }
        }
    }

    /// <summary>
    /// Carries decoded barcode text back as a dialog result; Code is empty when nothing was
    /// decoded.
    /// </summary>
    public class BarcodeScanResult : IDialogResult
    {
        private readonly string _code;

        public BarcodeScanResult(string code)
        {
            _code = code;
        }

        public string Code => _code;
    }
}
