/*
 * Picks a display template for each MediaItem from its type flags, testing image, then video or
 * audio, then PDF, then data. Items matching no flag are logged and get no template. The four
 * templates are plain settable properties, so any template left unset also yields null for its
 * media type.
 */
using Xamarin.Forms;
using SyroVia.Diagnostics;
using SyroVia.FormControls;

namespace SyroVia.Views
{
    public class MediaItemDataTemplateSelector : DataTemplateSelector
    {
        private DataTemplate videoTemplate;
        private DataTemplate imageTemplate;
        private DataTemplate pdfTemplate;
        private DataTemplate dataTemplate;

        public MediaItemDataTemplateSelector()
        {
        }

        public DataTemplate VideoTemplate
        {
            set { this.videoTemplate = value; }
            get { return this.videoTemplate; }
        }

        public DataTemplate ImageTemplate
        {
            set { this.imageTemplate = value; }
            get { return this.imageTemplate; }
        }

        public DataTemplate PdfTemplate    
        {
            set { this.pdfTemplate = value; }
            get { return this.pdfTemplate; }
        }

        public DataTemplate DataTemplate
        {
            set { this.dataTemplate = value; }
            get { return this.dataTemplate; }
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Items that are not MediaItem, including null, skip logging and reach the null
            // return.
            var mediaItem = item as MediaItem;
            if (mediaItem != null)
            {
                // The order of checks decides the result when several flags are true; for example,
                // an item reporting both IsImage and IsPdf gets ImageTemplate.
                if (mediaItem.IsImage)
                {
                    return ImageTemplate;
                }
                else if(mediaItem.IsVideo || mediaItem.IsAudio)
                {
                    // Audio items share the video template.
                    return VideoTemplate;
                }
                else if(mediaItem.IsPdf)
                {
                    return PdfTemplate;
                } else if(mediaItem.IsData)
                {
                    return DataTemplate;
                }
                else
                {
                    // Logs the extension, then falls through to the null return below.
                    LogService.Error($"Unsupported file type {mediaItem.Extension}, using default viewer");                    
                }
            }

            return null;
        }
    }
}
