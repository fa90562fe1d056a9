// Stand-in for Xamarin.MP4Transcoder's Transcoder: this plain device has no video encoder, so every conversion fails.
using System.Threading.Tasks;

namespace Xamarin.MP4Transcoder
{
    public class Transcoder
    {
        readonly int width;
        readonly int height;

        Transcoder(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public static Transcoder For960x540Format() => new Transcoder(960, 540);

        public Task ConvertAsync(Java.IO.File inputFile, Java.IO.File outputFile) =>
            Task.FromException(new Java.IO.IOException($"No video/avc encoder for {width}x{height}: cannot convert {inputFile}"));
    }
}
