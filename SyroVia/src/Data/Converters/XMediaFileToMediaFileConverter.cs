/*
 * Rebuilds a MediaFile model from a received XMediaFile message, mostly mirroring the fields that
 * MediaFileToXMediaFileConverter writes.
 */
using System;
using SyroVia.Common;
using SyroVia.Data.Models;
using Dalrinor.Protobuf;

namespace SyroVia.Data.Converters
{
    internal class XMediaFileToMediaFileConverter : IProtobufToModelConverter<XMediaFile, MediaFile>
    {
        public MediaFile Convert(XMediaFile proto)
        {
            // Tick counts are read back with DateTimeKind.Utc. For a saved or edit date to keep
            // its meaning across a round trip, the ticks sent must come from a UTC time.
            var model = new MediaFile
            {
                ServerId = proto.MediaLibraryID.FromProtobuf(),
                TemporaryId = proto.TempMediaLibraryID.ToNullableGuid(),
                FileType = proto.FileType,
                FileId = proto.FileID,
                OriginalName = proto.OriginalName,
                SavedDate = new DateTime(proto.SavedDate, DateTimeKind.Utc),
                Description = proto.Description,
                MetadataProto = proto.Metadata,
                TagProto = proto.Tag,
                OwnerUserId = proto.OwnerUserID.ToNullableGuid(),
                LastEditBy = proto.LastEditBy,
                LastEditDate = new DateTime(proto.LastEditDate, DateTimeKind.Utc),
                FileSize = proto.FileSize,
            };

            return model;
        }
    }
}
