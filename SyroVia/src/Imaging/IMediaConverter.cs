using System.Threading.Tasks;

namespace SyroVia.Imaging
{
    /// <summary>
    /// Provides methods to convert the format of audio and video content types supplied by platform cameras.
    /// </summary>
    public interface IMediaConverter
    {
        /// <summary>
        /// Performs asynchronous conversion of media to Mp4 format from that of the native format.
        /// </summary>
        /// <param name="inputFilePath">The media to convert.</param>
        /// <returns>A string containing the file path for the converted media.</returns>
        Task<string> ConvertNativeVideoToMp4Async(string inputFilePath);
    }
}
