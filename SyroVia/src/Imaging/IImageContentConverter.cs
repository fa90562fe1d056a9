using System.Threading.Tasks;

namespace SyroVia.Imaging
{
    /// <summary>
    /// Provides interface for conversion of image content.
    /// </summary>
    public interface IImageContentConverter
    {

        /// <summary>
        /// Decodes raw image bytes into a ZXing Binarizer for barcode decoding.
        /// </summary>
        Task<ZXing.Binarizer> ConvertImageBytesToBinarizer(byte[] imageData);
    }
}
