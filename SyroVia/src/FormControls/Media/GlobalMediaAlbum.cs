/*
 * A media album that adds no data of its own; its base builds it from album, server and temporary
 * IDs.
 */
using Dalrinor.Protobuf;
using System;

namespace SyroVia.FormControls.Media
{
    public class GlobalMediaAlbum : MediaItemAlbumBase
    {
        public GlobalMediaAlbum(int mediaAlbumId, int? serverId, Guid? temporaryId) : base(mediaAlbumId, serverId, temporaryId) { }
    }
}
