using Xamarin.Forms;

namespace SyroVia.FormControls
{
    /// <summary>
    /// A media tile: the item's image filling the cell.
    /// </summary>
    public class MediaItemCell : ContentView
    {
        public MediaItemCell()
        {
            var image = new Image { Aspect = Aspect.AspectFill };
            image.SetBinding(Image.SourceProperty, nameof(MediaItem.ImageSource));
            Content = image;
        }
    }
}
