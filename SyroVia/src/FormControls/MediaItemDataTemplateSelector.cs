/*
 * Chooses a cell template for each list item: a StaticMediaItem gets the add tile, an item equal
 * to MediaItem.EmptyMediaItem gets the loading tile, and any other item gets the media tile.
 */
using Xamarin.Forms;

namespace SyroVia.FormControls
{
    public class MediaItemDataTemplateSelector : DataTemplateSelector
    {
        public MediaItemDataTemplateSelector()
        {
        }

        public DataTemplate MediaTileTemplate { get; set; }

        public DataTemplate LoadingMediaTileTemplate { get; set; }

        public DataTemplate AddTileTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var mediaItem = item;
            DataTemplate template = null;

            // This check runs first, so a StaticMediaItem gets the add tile even if it also equals
            // the empty item.
            if (mediaItem is StaticMediaItem)
            {
                template = AddTileTemplate;
            }
            else if (mediaItem == MediaItem.EmptyMediaItem)
            {
                template = LoadingMediaTileTemplate;
            }
            else
            {
                template = MediaTileTemplate;
            }

            // If the chosen template property was never set, a template that builds a
            // MediaItemCell is used instead, so null is never returned.
            return template ?? new DataTemplate(() => new MediaItemCell());
        }
    }
}
