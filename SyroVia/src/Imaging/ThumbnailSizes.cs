/*
 * Fixed maximum thumbnail sizes: 300 by 300 for media controls, and 300 scaled by the screen
 * factor for messages.
 */
using Xamarin.Forms;

namespace SyroVia.Imaging
{
    internal static class ThumbnailSizes
    {
        internal static readonly Size MaxMediaControlThumbnailSize = new Size(300, 300);
        internal static readonly Size MaxMessageThumbnailSize = new Size(300 * AppSettings.ScreenScaleFactor, 300 * AppSettings.ScreenScaleFactor);

        internal static readonly Size Zero = Size.Zero;
    }
}
