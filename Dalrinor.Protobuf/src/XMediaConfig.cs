/*
 * Holds one media configuration record as a protocol buffers message and converts it to and from
 * the binary wire format. Its fourteen fields are four enum modes and types, an album group
 * number, an optional nested album, four repeated lists of media files and schema items, a tag
 * filter string and three flags. WriteTo and CalculateSize walk the fields in the same order with
 * the same skip rules, so the size computed beforehand matches the bytes written. Parsing goes
 * through MergeFrom(CodedInputStream), which the static Parser runs on a fresh instance, while
 * Clone, Equals and MergeFrom(XMediaConfig) give copy, compare and combine behaviour.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class XMediaConfig : pb::IMessage<XMediaConfig> {
    /// <summary>
    /// Shared parser whose factory supplies an empty instance that parsing then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<XMediaConfig> _parser = new pb::MessageParser<XMediaConfig>(() => new XMediaConfig());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XMediaConfig> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by position 12 in the message type list of
      // XFormVersionReflection's descriptor, so that position has to match where this message sits
      // in that list.
      get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XMediaConfig() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XMediaConfig(XMediaConfig other) : this() {
      // Scalars and the immutable string are assigned as they are, while the album gets its own
      // Clone and each list gets RepeatedField.Clone, so adding to or removing from a copy's list
      // leaves the source's list unchanged.
      mediaMode_ = other.mediaMode_;
      mediaType_ = other.mediaType_;
      mediaUploadMode_ = other.mediaUploadMode_;
      mediaAlbumType_ = other.mediaAlbumType_;
      mediaAlbumGroupID_ = other.mediaAlbumGroupID_;
      // A null album stays null in the copy instead of becoming an empty album, so the copy keeps
      // the same presence as the source.
      Album = other.album_ != null ? other.Album.Clone() : null;
      currentMediaFiles_ = other.currentMediaFiles_.Clone();
      originalMediaFiles_ = other.originalMediaFiles_.Clone();
      metaSchemaItems_ = other.metaSchemaItems_.Clone();
      selectedMediaFiles_ = other.selectedMediaFiles_.Clone();
      tagFilter_ = other.tagFilter_;
      serverOnly_ = other.serverOnly_;
      exportAllowed_ = other.exportAllowed_;
      infoReadOnly_ = other.infoReadOnly_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XMediaConfig Clone() {
      return new XMediaConfig(this);
    }

    /// <summary>Field number for the "media_mode" field.</summary>
    public const int MediaModeFieldNumber = 1;
    /// <summary>
    /// Enum fields start at their zero value, which WriteTo, CalculateSize, GetHashCode and
    /// MergeFrom all treat as unset.
    /// </summary>
    private XMediaMode mediaMode_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XMediaMode MediaMode {
      get { return mediaMode_; }
      set {
        mediaMode_ = value;
      }
    }

    /// <summary>Field number for the "media_type" field.</summary>
    public const int MediaTypeFieldNumber = 2;
    private XMediaType mediaType_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XMediaType MediaType {
      get { return mediaType_; }
      set {
        mediaType_ = value;
      }
    }

    /// <summary>Field number for the "media_upload_mode" field.</summary>
    public const int MediaUploadModeFieldNumber = 3;
    private XMediaUpload mediaUploadMode_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XMediaUpload MediaUploadMode {
      get { return mediaUploadMode_; }
      set {
        mediaUploadMode_ = value;
      }
    }

    /// <summary>Field number for the "media_album_type" field.</summary>
    public const int MediaAlbumTypeFieldNumber = 4;
    private XAlbumType mediaAlbumType_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XAlbumType MediaAlbumType {
      get { return mediaAlbumType_; }
      set {
        mediaAlbumType_ = value;
      }
    }

    /// <summary>Field number for the "media_album_group_id" field.</summary>
    public const int MediaAlbumGroupIDFieldNumber = 5;
    /// <summary>
    /// Zero counts as unset, so a group ID of 0 is never written and never overwrites during a
    /// merge.
    /// </summary>
    private int mediaAlbumGroupID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MediaAlbumGroupID {
      get { return mediaAlbumGroupID_; }
      set {
        mediaAlbumGroupID_ = value;
      }
    }

    /// <summary>Field number for the "album" field.</summary>
    public const int AlbumFieldNumber = 6;
    /// <summary>
    /// Presence of the album is tracked by null rather than by a default value, so an empty XAlbum
    /// that has been assigned is still written as field 6.
    /// </summary>
    private XAlbum album_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XAlbum Album {
      get { return album_; }
      set {
        album_ = value;
      }
    }

    /// <summary>Field number for the "current_media_files" field.</summary>
    public const int CurrentMediaFilesFieldNumber = 7;
    /// <summary>
    /// Tag 58 is field 7 with wire type 2 (7 × 8 + 2); each list element is written as its own
    /// length-delimited XMediaFile entry under that tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XMediaFile> _repeated_currentMediaFiles_codec
        = pb::FieldCodec.ForMessage(58, global::Dalrinor.Protobuf.XMediaFile.Parser);
    /// <summary>
    /// The list is readonly and reachable only through a getter, so callers change its contents but
    /// never replace it, and it is never null.
    /// </summary>
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile> currentMediaFiles_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile> CurrentMediaFiles {
      get { return currentMediaFiles_; }
    }

    /// <summary>Field number for the "original_media_files" field.</summary>
    public const int OriginalMediaFilesFieldNumber = 8;
    /// <summary>
    /// Tag 66 is field 8 with wire type 2 (8 × 8 + 2), one length-delimited entry per element.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XMediaFile> _repeated_originalMediaFiles_codec
        = pb::FieldCodec.ForMessage(66, global::Dalrinor.Protobuf.XMediaFile.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile> originalMediaFiles_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile> OriginalMediaFiles {
      get { return originalMediaFiles_; }
    }

    /// <summary>Field number for the "meta_schema_items" field.</summary>
    public const int MetaSchemaItemsFieldNumber = 9;
    /// <summary>
    /// Tag 74 is field 9 with wire type 2 (9 × 8 + 2), holding XMetaSchemaItem entries rather than
    /// media files.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XMetaSchemaItem> _repeated_metaSchemaItems_codec
        = pb::FieldCodec.ForMessage(74, global::Dalrinor.Protobuf.XMetaSchemaItem.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XMetaSchemaItem> metaSchemaItems_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XMetaSchemaItem>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XMetaSchemaItem> MetaSchemaItems {
      get { return metaSchemaItems_; }
    }

    /// <summary>Field number for the "selected_media_files" field.</summary>
    public const int SelectedMediaFilesFieldNumber = 10;
    /// <summary>
    /// Tag 82 is field 10 with wire type 2 (10 × 8 + 2), one entry per selected file.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XMediaFile> _repeated_selectedMediaFiles_codec
        = pb::FieldCodec.ForMessage(82, global::Dalrinor.Protobuf.XMediaFile.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile> selectedMediaFiles_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile> SelectedMediaFiles {
      get { return selectedMediaFiles_; }
    }

    /// <summary>Field number for the "tag_filter" field.</summary>
    public const int TagFilterFieldNumber = 11;
    /// <summary>
    /// Starts as an empty string, which counts as unset for writing, hashing and merging.
    /// </summary>
    private string tagFilter_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TagFilter {
      get { return tagFilter_; }
      set {
        // Null is refused here, so TagFilter never holds null and the Length checks in the other
        // methods need no null test.
        tagFilter_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "server_only" field.</summary>
    public const int ServerOnlyFieldNumber = 12;
    /// <summary>
    /// The three flags default to false, and false is treated as unset everywhere, so a merge can
    /// set a flag but never clear it.
    /// </summary>
    private bool serverOnly_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ServerOnly {
      get { return serverOnly_; }
      set {
        serverOnly_ = value;
      }
    }

    /// <summary>Field number for the "export_allowed" field.</summary>
    public const int ExportAllowedFieldNumber = 13;
    private bool exportAllowed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ExportAllowed {
      get { return exportAllowed_; }
      set {
        exportAllowed_ = value;
      }
    }

    /// <summary>Field number for the "info_read_only" field.</summary>
    public const int InfoReadOnlyFieldNumber = 14;
    private bool infoReadOnly_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool InfoReadOnly {
      get { return infoReadOnly_; }
      set {
        infoReadOnly_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Anything that is not an XMediaConfig, including null, becomes null through the as cast and
      // so compares unequal.
      return Equals(other as XMediaConfig);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XMediaConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Every field takes part; lists compare element by element through RepeatedField.Equals, and
      // object.Equals lets two null albums count as equal.
      if (MediaMode != other.MediaMode) return false;
      if (MediaType != other.MediaType) return false;
      if (MediaUploadMode != other.MediaUploadMode) return false;
      if (MediaAlbumType != other.MediaAlbumType) return false;
      if (MediaAlbumGroupID != other.MediaAlbumGroupID) return false;
      if (!object.Equals(Album, other.Album)) return false;
      if(!currentMediaFiles_.Equals(other.currentMediaFiles_)) return false;
      if(!originalMediaFiles_.Equals(other.originalMediaFiles_)) return false;
      if(!metaSchemaItems_.Equals(other.metaSchemaItems_)) return false;
      if(!selectedMediaFiles_.Equals(other.selectedMediaFiles_)) return false;
      if (TagFilter != other.TagFilter) return false;
      if (ServerOnly != other.ServerOnly) return false;
      if (ExportAllowed != other.ExportAllowed) return false;
      if (InfoReadOnly != other.InfoReadOnly) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each scalar that differs from its default, plus the
      // album when present; the four lists are XORed in unconditionally. Skipping defaults keeps
      // the result consistent with Equals.
      int hash = 1;
      if (MediaMode != 0) hash ^= MediaMode.GetHashCode();
      if (MediaType != 0) hash ^= MediaType.GetHashCode();
      if (MediaUploadMode != 0) hash ^= MediaUploadMode.GetHashCode();
      if (MediaAlbumType != 0) hash ^= MediaAlbumType.GetHashCode();
      if (MediaAlbumGroupID != 0) hash ^= MediaAlbumGroupID.GetHashCode();
      if (album_ != null) hash ^= Album.GetHashCode();
      hash ^= currentMediaFiles_.GetHashCode();
      hash ^= originalMediaFiles_.GetHashCode();
      hash ^= metaSchemaItems_.GetHashCode();
      hash ^= selectedMediaFiles_.GetHashCode();
      if (TagFilter.Length != 0) hash ^= TagFilter.GetHashCode();
      if (ServerOnly != false) hash ^= ServerOnly.GetHashCode();
      if (ExportAllowed != false) hash ^= ExportAllowed.GetHashCode();
      if (InfoReadOnly != false) hash ^= InfoReadOnly.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces the JSON text form, meant for logging and debugging output.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields go out in field-number order, each after its tag byte (field number × 8 + wire
      // type): 8 is field 1 as a varint, 50 is field 6 length-delimited. Default values are left
      // out, so an instance with every field at its default and empty lists writes no bytes.
      if (MediaMode != 0) {
        output.WriteRawTag(8);
        output.WriteEnum((int) MediaMode);
      }
      if (MediaType != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) MediaType);
      }
      if (MediaUploadMode != 0) {
        output.WriteRawTag(24);
        output.WriteEnum((int) MediaUploadMode);
      }
      if (MediaAlbumType != 0) {
        output.WriteRawTag(32);
        output.WriteEnum((int) MediaAlbumType);
      }
      if (MediaAlbumGroupID != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(MediaAlbumGroupID);
      }
      // WriteMessage prefixes the album's bytes with their length, which is why CalculateSize uses
      // ComputeMessageSize for the same field.
      if (album_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(Album);
      }
      // Each list writes its elements under the tag held in its codec, and an empty list writes
      // nothing.
      currentMediaFiles_.WriteTo(output, _repeated_currentMediaFiles_codec);
      originalMediaFiles_.WriteTo(output, _repeated_originalMediaFiles_codec);
      metaSchemaItems_.WriteTo(output, _repeated_metaSchemaItems_codec);
      selectedMediaFiles_.WriteTo(output, _repeated_selectedMediaFiles_codec);
      if (TagFilter.Length != 0) {
        // Tag 90 is field 11 with wire type 2, written as a length-prefixed UTF-8 string.
        output.WriteRawTag(90);
        output.WriteString(TagFilter);
      }
      if (ServerOnly != false) {
        // Tags 96, 104 and 112 are fields 12, 13 and 14 with wire type 0, each a one-byte varint
        // holding true.
        output.WriteRawTag(96);
        output.WriteBool(ServerOnly);
      }
      if (ExportAllowed != false) {
        output.WriteRawTag(104);
        output.WriteBool(ExportAllowed);
      }
      if (InfoReadOnly != false) {
        output.WriteRawTag(112);
        output.WriteBool(InfoReadOnly);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Has to mirror WriteTo exactly: each present field costs one tag byte plus its encoded
      // value. Every tag used here is below 128, so one byte per tag is always enough.
      int size = 0;
      if (MediaMode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) MediaMode);
      }
      if (MediaType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) MediaType);
      }
      if (MediaUploadMode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) MediaUploadMode);
      }
      if (MediaAlbumType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) MediaAlbumType);
      }
      if (MediaAlbumGroupID != 0) {
        // Int32 values are varints, and a negative group ID is sign-extended to ten bytes, while a
        // value under 128 takes one; e.g. 5 costs 1 + 1 = 2 bytes, −1 costs 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MediaAlbumGroupID);
      }
      if (album_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Album);
      }
      size += currentMediaFiles_.CalculateSize(_repeated_currentMediaFiles_codec);
      size += originalMediaFiles_.CalculateSize(_repeated_originalMediaFiles_codec);
      size += metaSchemaItems_.CalculateSize(_repeated_metaSchemaItems_codec);
      size += selectedMediaFiles_.CalculateSize(_repeated_selectedMediaFiles_codec);
      if (TagFilter.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagFilter);
      }
      if (ServerOnly != false) {
        // One tag byte plus one byte for the true value.
        size += 1 + 1;
      }
      if (ExportAllowed != false) {
        size += 1 + 1;
      }
      if (InfoReadOnly != false) {
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XMediaConfig other) {
      // A null source is ignored rather than reported.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging cannot reset a field to zero, false or
      // empty; e.g. merging a source whose ServerOnly is false leaves a true ServerOnly true.
      if (other.MediaMode != 0) {
        MediaMode = other.MediaMode;
      }
      if (other.MediaType != 0) {
        MediaType = other.MediaType;
      }
      if (other.MediaUploadMode != 0) {
        MediaUploadMode = other.MediaUploadMode;
      }
      if (other.MediaAlbumType != 0) {
        MediaAlbumType = other.MediaAlbumType;
      }
      if (other.MediaAlbumGroupID != 0) {
        MediaAlbumGroupID = other.MediaAlbumGroupID;
      }
      if (other.album_ != null) {
        // An absent album is created empty first, then the source's album is merged into it field
        // by field, so the two instances never share one album object.
        if (album_ == null) {
          album_ = new global::Dalrinor.Protobuf.XAlbum();
        }
        Album.MergeFrom(other.Album);
      }
      // Lists are appended, not replaced: merging a source holding 2 current files into an
      // instance holding 3 leaves 5.
      currentMediaFiles_.Add(other.currentMediaFiles_);
      originalMediaFiles_.Add(other.originalMediaFiles_);
      metaSchemaItems_.Add(other.metaSchemaItems_);
      selectedMediaFiles_.Add(other.selectedMediaFiles_);
      if (other.TagFilter.Length != 0) {
        TagFilter = other.TagFilter;
      }
      if (other.ServerOnly != false) {
        ServerOnly = other.ServerOnly;
      }
      if (other.ExportAllowed != false) {
        ExportAllowed = other.ExportAllowed;
      }
      if (other.InfoReadOnly != false) {
        InfoReadOnly = other.InfoReadOnly;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; each recognised tag reads
      // exactly one field value.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags, and known field numbers arriving with a different wire type, are
            // skipped and not stored, so they are lost if this message is written out again.
            input.SkipLastField();
            break;
          case 8: {
            // Enums are read as raw integers and cast, so a number not defined in XMediaMode is
            // kept as it is instead of being rejected.
            mediaMode_ = (global::Dalrinor.Protobuf.XMediaMode) input.ReadEnum();
            break;
          }
          case 16: {
            mediaType_ = (global::Dalrinor.Protobuf.XMediaType) input.ReadEnum();
            break;
          }
          case 24: {
            mediaUploadMode_ = (global::Dalrinor.Protobuf.XMediaUpload) input.ReadEnum();
            break;
          }
          case 32: {
            mediaAlbumType_ = (global::Dalrinor.Protobuf.XAlbumType) input.ReadEnum();
            break;
          }
          case 40: {
            MediaAlbumGroupID = input.ReadInt32();
            break;
          }
          case 50: {
            // Repeated occurrences of field 6 merge into the same album instead of replacing it.
            if (album_ == null) {
              album_ = new global::Dalrinor.Protobuf.XAlbum();
            }
            input.ReadMessage(album_);
            break;
          }
          case 58: {
            // AddEntriesFrom appends, so parsing into an instance that already has entries adds to
            // them.
            currentMediaFiles_.AddEntriesFrom(input, _repeated_currentMediaFiles_codec);
            break;
          }
          case 66: {
            originalMediaFiles_.AddEntriesFrom(input, _repeated_originalMediaFiles_codec);
            break;
          }
          case 74: {
            metaSchemaItems_.AddEntriesFrom(input, _repeated_metaSchemaItems_codec);
            break;
          }
          case 82: {
            selectedMediaFiles_.AddEntriesFrom(input, _repeated_selectedMediaFiles_codec);
            break;
          }
          case 90: {
            // A later occurrence of a scalar field in the input overwrites an earlier one, and an
            // empty string read here is stored as the unset value.
            TagFilter = input.ReadString();
            break;
          }
          case 96: {
            ServerOnly = input.ReadBool();
            break;
          }
          case 104: {
            ExportAllowed = input.ReadBool();
            break;
          }
          case 112: {
            InfoReadOnly = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
