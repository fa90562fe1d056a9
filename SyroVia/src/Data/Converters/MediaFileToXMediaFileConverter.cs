/*
 * Builds the XMediaFile protobuf message from a MediaFile model. An optional server record index
 * becomes the owner record, and the one-argument overload passes null for it.
 */
using SyroVia.Common;
using SyroVia.Data.Models;
using Dalrinor.Protobuf;

namespace SyroVia.Data.Converters
{
    internal class MediaFileToXMediaFileConverter : IModelToProtobufConverter<MediaFile, XMediaFile>
    {
        public XMediaFile Convert(MediaFile model, int? serverRecordIndexID)
        {
            // Description is sent as an empty string rather than null, and both dates are sent as
            // raw ticks. The owner record index goes through ToProtobuf, while the album converter
            // defaults it to -1.
            var media = new XMediaFile
            {
                MediaLibraryID = model.ServerId.ToProtobuf(),
                TempMediaLibraryID = model.TemporaryId.ToProtobuf(),
                FileType = model.FileType,
                FileID = model.FileId,
                OriginalName = model.OriginalName,
                SavedDate = model.SavedDate.Ticks,
                Description = model.Description ?? string.Empty,
                Metadata = model.MetadataProto,
                Tag = model.TagProto,
                OwnerRecordID = serverRecordIndexID.ToProtobuf(),
                OwnerUserID = model.OwnerUserId.ToProtobuf(),
                LastEditDate = model.LastEditDate.Ticks,
                LastEditBy = model.LastEditBy,
                ServerOnly = model.ServerOnly,
                FileSize = model.FileSize,
            };

            return media;
        }

        public XMediaFile Convert(MediaFile model)
        {
            return Convert(model, null);
        }
    }
}
