/*
 * Builds a MediaAlbum model from a protobuf XAlbum by copying its server, temporary, file, record,
 * group and user identifiers and its edit metadata into a new instance.
 */
using System;
using SyroVia.Common;
using SyroVia.Data.Models;
using Dalrinor.Protobuf;

namespace SyroVia.Data.Converters
{
    internal class XAlbumToMediaAlbumConverter : IProtobufToModelConverter<XAlbum, MediaAlbum>
    {
        /// <summary>
        /// Converts an XAlbum Protobuf instance to a MediaAlbum instance.
        /// </summary>
        public MediaAlbum Convert(XAlbum proto)
        {
            // LastEditDate is built from the proto's value as DateTime ticks and marked UTC, so no
            // local-time conversion happens here.
            var album = new MediaAlbum
            {
                ServerId = proto.MediaAlbumID.FromProtobuf(),
                TemporaryId = proto.TempMediaAlbumID.ToNullableGuid(),
                FileId = proto.FileID,
                RecordIndexId = proto.AlbumRecordID.FromProtobuf(),
                GroupId = proto.AlbumGroupID.FromProtobuf(),
                UserId = proto.AlbumUserID.ToNullableGuid(),
                LastEditDate = new DateTime(proto.LastEditDate, DateTimeKind.Utc),
                LastEditBy = proto.LastEditBy,
            };

            return album;
        }
    }
}
