/*
 * Holds the stored id, server id and temporary id shared by the concrete album kinds, and turns
 * them into a MediaAlbum data model; ToModel builds a new model on each call and is virtual, so a
 * subclass can fill in more.
 */
using SyroVia.Data.Models;

namespace SyroVia.FormControls.Media
{
    public abstract class MediaItemAlbumBase : IMediaItemAlbum
    {
        private readonly int _mediaAlbumId;
        private readonly int? _serverId;
        private readonly System.Guid? _temporaryId;

        protected MediaItemAlbumBase(int mediaAlbumId, int? serverId, System.Guid? temporaryId)
        {
            _mediaAlbumId = mediaAlbumId;
            _serverId = serverId;
            _temporaryId = temporaryId;
        }

        public virtual MediaAlbum ToModel() => new MediaAlbum
        {
            Id = _mediaAlbumId,
            ServerId = _serverId,
            TemporaryId = _temporaryId
        };
    }
}
