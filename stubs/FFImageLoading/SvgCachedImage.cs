// Stand-in for FFImageLoading.Svg.Forms.SvgCachedImage and SvgImageSource: an SVG image view and an SVG source read from a stream.
using System;
using System.IO;
using System.Threading.Tasks;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : CachedImage
    {
    }

    public class SvgImageSource : StreamImageSource
    {
        public static SvgImageSource FromStream(Func<Stream> stream) =>
            new SvgImageSource { Stream = token => Task.Run(stream, token) };
    }
}
