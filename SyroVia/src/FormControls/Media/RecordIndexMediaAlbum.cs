/*
 * Two album variants tie a media album to an owner: each passes the album id, optional server id
 * and optional temporary id to MediaItemAlbumBase and, on conversion, stamps its owner onto the
 * MediaAlbum model the base builds.
 */
using System;
using SyroVia.Data.Models;

namespace SyroVia.FormControls.Media
{
    public class RecordIndexMediaAlbum : MediaItemAlbumBase
    {
        private readonly int _recordIndexId;

        public RecordIndexMediaAlbum(int recordIndexId, int mediaAlbumId, int? serverId, Guid? temporaryId) : base (mediaAlbumId, serverId, temporaryId) {
            _recordIndexId = recordIndexId;
        }

        public override MediaAlbum ToModel()
        {
            var model = base.ToModel();
            // Only RecordIndexId is set here; UserId stays as the base model left it.
            model.RecordIndexId = _recordIndexId;
            return model;
        }
    }

    public class UserMediaAlbum : MediaItemAlbumBase {
        private readonly Guid _userId;

        public UserMediaAlbum(Guid userId, int mediaAlbumId, int? serverId, Guid? temporaryId) : base(mediaAlbumId, serverId, temporaryId) {
            _userId = userId;
        }

        public override MediaAlbum ToModel() {
            var model = base.ToModel();
            // Only UserId is set here; RecordIndexId stays as the base model left it.
            model.UserId = _userId;
            return model;
        }
    }
}
