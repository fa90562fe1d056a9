using SyroVia.Data.Models;

namespace SyroVia.FormControls.Media
{
    /// <summary>
    /// Provides the ability to associate a supporting MediaAlbum with a MediaItem; which 
    /// may contain metadata and thumbnails.
    /// </summary>
    public interface IMediaItemAlbum
    {
        /// <summary>
        /// Converts this album descriptor into the MediaAlbum data model.
        /// </summary>
        MediaAlbum ToModel();
    }
}
