/*
 * Builds the XAlbum protobuf message from a MediaAlbum model. The record index is supplied by the
 * caller, and the one-argument overload sends none.
 */
using SyroVia.Common;
using SyroVia.Data.Models;
using Dalrinor.Protobuf;

namespace SyroVia.Data.Converters
{
    public class MediaAlbumToXAlbumConverter : IModelToProtobufConverter<MediaAlbum, XAlbum>
    {
        public XAlbum Convert(MediaAlbum model, int? serverRecordIndexId)
        {
            // The group and record index fields hold -1 in place of null, so a missing group or
            // index is sent as -1. The edit date is sent as raw DateTime ticks.
            var proto = new XAlbum
            {
                MediaAlbumID = model.ServerId.ToProtobuf(),
                TempMediaAlbumID = model.TemporaryId.ToProtobuf(),
                FileID = model.FileId,
                AlbumGroupID = model.GroupId ?? -1,
                AlbumRecordID = serverRecordIndexId ?? -1,
                AlbumUserID = model.UserId.ToProtobuf(),
                LastEditDate = model.LastEditDate.Ticks,
                LastEditBy = model.LastEditBy
            };

            return proto;
        }

        public XAlbum Convert(MediaAlbum model)
        {
            // Passing null here makes AlbumRecordID -1.
            return Convert(model, null);
        }
    }
}
