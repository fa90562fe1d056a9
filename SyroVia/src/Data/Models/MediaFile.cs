/*
 * SQLite row for a media file with a local auto-increment Id and optional ServerId and
 * TemporaryId. Metadata and Tag hold protobuf bytes, exposed through unstored typed views.
 */
using System;
using Google.Protobuf;
using SQLite;
using Dalrinor.Protobuf;

namespace SyroVia.Data.Models
{
    public class MediaFile : EditableEntityBase
    {
        public MediaFile()
        {
        }

        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int? ServerId { get; set; }
        public Guid? TemporaryId { get; set; }
        public XMediaType FileType { get; set; }
        public string? FileId { get; set; }
        public int FileSize { get; set; }
        public string OriginalName { get; set; }
        public DateTime SavedDate { get; set; }
        public string? Description { get; set; }
        public byte[]? Metadata { get; set; }
        [Ignore]
        public XMetadata? MetadataProto
        {
            // No parsed result is cached, so each read returns a new object, and edits to it are
            // lost unless assigned back.
            get => Metadata == null ? null : XMetadata.Parser.ParseFrom(Metadata);
            // Assigning null clears Metadata.
            set => Metadata = value?.ToByteArray();
        }
        [Ignore]
        public bool ServerOnly { get; set; } = false;
        public byte[]? Tag { get; set; }
        [Ignore]
        public XTag? TagProto
        {
            get => Tag == null ? null : XTag.Parser.ParseFrom(Tag);
            set => Tag = value?.ToByteArray();
        }

        public Guid? OwnerUserId { get; set; }
        public int? OwnerRecordIndexId { get; set; }
    }
}
