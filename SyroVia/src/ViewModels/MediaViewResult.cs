/*
 * Carries the media list that a dismissed media dialog hands back to its caller.
 */
using System.Collections.Generic;
using SyroVia.FormControls;

namespace SyroVia.ViewModels
{
    internal class MediaViewResult : IDialogResult
    {
        public MediaViewResult(IList<MediaItem> mediaItems)
        {
            // Keeps the reference as given; MediaViewModel passes a fresh copy.
            this.mediaItems = mediaItems;
        }
        internal IList<MediaItem> MediaItems { get { return mediaItems; } }
        private readonly IList<MediaItem> mediaItems;
    }
}
