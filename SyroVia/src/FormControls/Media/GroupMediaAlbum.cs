using SyroVia.Data.Models;
using Dalrinor.Protobuf;
using System;

namespace SyroVia.FormControls.Media
{
    /// <summary>
    /// A media album tied to a group. It keeps the group ID from its constructor and writes it onto
    /// the model that the base ToModel builds.
    /// </summary>
    public class GroupMediaAlbum : MediaItemAlbumBase
    {
        private readonly int groupId;

        public GroupMediaAlbum(int groupId, int mediaAlbumId, int? serverId, Guid? temporaryId) : base(mediaAlbumId, serverId, temporaryId)
        {
            this.groupId = groupId;
        }

        public override MediaAlbum ToModel()
        {
            MediaAlbum model = base.ToModel();
            // Assigned after the base has built the model, so the returned model always carries
            // this album's group ID.
            model.GroupId = groupId;
            return model;
        }
    }
}
