/*
 * Defines two protobuf message types that read and write the protobuf binary wire format directly:
 * XMediaFile, a flat record of twenty numbered fields that can hold one nested XMetadata and one
 * nested XTag, and XMetadata, which holds two ordered lists of item messages. Both types follow
 * the same cycle. CalculateSize predicts the byte count, WriteTo emits fields in ascending
 * field-number order, and MergeFrom(CodedInputStream) switches on each incoming tag to fill the
 * fields back in. Fields at their default value (zero, false, empty string, null message or empty
 * list) are never written, so a reader cannot tell them apart from absent fields. Clone, Equals
 * and GetHashCode also work field by field over the same set of values.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace Dalrinor.Protobuf {
  #region Messages
  /// <summary>
  ///
  ///Media File Object
  /// </summary>
  public sealed class XMediaFile : pb::IMessage<XMediaFile> {
    /// <summary>
    /// Shared, stateless parser whose factory hands back a fresh empty XMediaFile, which ParseFrom
    /// then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<XMediaFile> _parser = new pb::MessageParser<XMediaFile>(() => new XMediaFile());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XMediaFile> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the message up by its position in the shared reflection descriptor, so the index
      // must match where this message type sits in that list.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[46]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Field numbers 1 to 15 fit in a one-byte wire tag, while numbers 16 to 20 below need two
    /// bytes; WriteTo and CalculateSize both reflect this split.
    /// </summary>
    public const int MediaLibraryIDFieldNumber = 1;
    private int mediaLibraryID_;

    public const int TempMediaLibraryIDFieldNumber = 2;
    /// <summary>
    /// String fields start as empty strings rather than null, so the Length checks in WriteTo,
    /// CalculateSize, GetHashCode and MergeFrom can run without null tests.
    /// </summary>
    private string tempMediaLibraryID_ = "";

    public const int FileTypeFieldNumber = 3;
    private global::Dalrinor.Protobuf.XMediaType fileType_;

    public const int FileIDFieldNumber = 4;
    private string fileID_ = "";

    public const int OriginalNameFieldNumber = 5;
    private string originalName_ = "";

    public const int SavedDateFieldNumber = 6;
    private long savedDate_;

    public const int DescriptionFieldNumber = 7;
    private string description_ = "";

    public const int MetadataFieldNumber = 8;
    /// <summary>
    /// Nested message fields stay null until they are set or read; null means absent, and absent
    /// fields are skipped on the wire.
    /// </summary>
    private global::Dalrinor.Protobuf.XMetadata metadata_;

    public const int OwnerUserIDFieldNumber = 9;
    private string ownerUserID_ = "";

    public const int OwnerRecordIDFieldNumber = 10;
    private int ownerRecordID_;

    public const int FileDataFieldNumber = 11;
    private string fileData_ = "";

    public const int ImageTooltipFieldNumber = 12;
    private string imageTooltip_ = "";

    public const int ThumbnailImageFieldNumber = 13;
    private string thumbnailImage_ = "";

    public const int LastEditByFieldNumber = 14;
    private string lastEditBy_ = "";

    public const int LastEditDateFieldNumber = 15;
    private long lastEditDate_;

    public const int IsSelectedFieldNumber = 16;
    private bool isSelected_;

    public const int TagFieldNumber = 17;
    private global::Dalrinor.Protobuf.XTag tag_;

    public const int OperationFieldNumber = 18;
    private string operation_ = "";

    public const int ServerOnlyFieldNumber = 19;
    private bool serverOnly_;

    public const int FileSizeFieldNumber = 20;
    private int fileSize_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XMediaFile() {
    }

    /// <summary>
    /// Copy constructor behind Clone. Scalars and strings are copied by assignment, which is enough
    /// because strings are immutable, while the two nested messages are cloned so the copy does not
    /// share their mutable state with the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XMediaFile(XMediaFile other) : this() {
      mediaLibraryID_ = other.mediaLibraryID_;
      tempMediaLibraryID_ = other.tempMediaLibraryID_;
      fileType_ = other.fileType_;
      fileID_ = other.fileID_;
      originalName_ = other.originalName_;
      savedDate_ = other.savedDate_;
      description_ = other.description_;
      // A null nested message stays null in the copy instead of becoming an empty instance, which
      // keeps Equals true between the source and the copy.
      Metadata = other.metadata_ != null ? other.Metadata.Clone() : null;
      ownerUserID_ = other.ownerUserID_;
      ownerRecordID_ = other.ownerRecordID_;
      fileData_ = other.fileData_;
      imageTooltip_ = other.imageTooltip_;
      thumbnailImage_ = other.thumbnailImage_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      isSelected_ = other.isSelected_;
      Tag = other.tag_ != null ? other.Tag.Clone() : null;
      operation_ = other.operation_;
      serverOnly_ = other.serverOnly_;
      fileSize_ = other.fileSize_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XMediaFile Clone() {
      return new XMediaFile(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MediaLibraryID {
      get { return mediaLibraryID_; }
      set {
        mediaLibraryID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TempMediaLibraryID {
      get { return tempMediaLibraryID_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps the never-null rule the
        // Length checks rely on; assign an empty string to clear the field instead.
        tempMediaLibraryID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XMediaType FileType {
      get { return fileType_; }
      set {
        fileType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FileID {
      get { return fileID_; }
      set {
        fileID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OriginalName {
      get { return originalName_; }
      set {
        originalName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long SavedDate {
      get { return savedDate_; }
      set {
        savedDate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XMetadata Metadata {
      get { return metadata_; }
      // Unlike the string setters, this one accepts null, which removes the nested metadata so it
      // is no longer written, sized or hashed.
      set {
        metadata_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OwnerUserID {
      get { return ownerUserID_; }
      set {
        ownerUserID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int OwnerRecordID {
      get { return ownerRecordID_; }
      set {
        ownerRecordID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FileData {
      get { return fileData_; }
      set {
        fileData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ImageTooltip {
      get { return imageTooltip_; }
      set {
        imageTooltip_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ThumbnailImage {
      get { return thumbnailImage_; }
      set {
        thumbnailImage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsSelected {
      get { return isSelected_; }
      set {
        isSelected_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XTag Tag {
      get { return tag_; }
      set {
        tag_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Operation {
      get { return operation_; }
      set {
        operation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ServerOnly {
      get { return serverOnly_; }
      set {
        serverOnly_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FileSize {
      get { return fileSize_; }
      set {
        fileSize_ = value;
      }
    }

    /// <summary>
    /// The as cast turns any argument that is not an XMediaFile into null, which the typed overload
    /// reports as unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XMediaFile);
    }

    /// <summary>
    /// Compares every field in turn and stops at the first difference. Strings are compared
    /// ordinally through !=, and nested messages go through object.Equals so that a null on either
    /// side is handled.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XMediaFile other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (MediaLibraryID != other.MediaLibraryID) return false;
      if (TempMediaLibraryID != other.TempMediaLibraryID) return false;
      if (FileType != other.FileType) return false;
      if (FileID != other.FileID) return false;
      if (OriginalName != other.OriginalName) return false;
      if (SavedDate != other.SavedDate) return false;
      if (Description != other.Description) return false;
      // object.Equals returns true when both sides are null and false when only one is; otherwise
      // it delegates to XMetadata.Equals.
      if (!object.Equals(Metadata, other.Metadata)) return false;
      if (OwnerUserID != other.OwnerUserID) return false;
      if (OwnerRecordID != other.OwnerRecordID) return false;
      if (FileData != other.FileData) return false;
      if (ImageTooltip != other.ImageTooltip) return false;
      if (ThumbnailImage != other.ThumbnailImage) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      if (IsSelected != other.IsSelected) return false;
      if (!object.Equals(Tag, other.Tag)) return false;
      if (Operation != other.Operation) return false;
      if (ServerOnly != other.ServerOnly) return false;
      if (FileSize != other.FileSize) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each non-default field, so two messages that Equals
      // accepts always produce the same value; a message with every field at its default hashes to
      // 1.
      int hash = 1;
      if (MediaLibraryID != 0) hash ^= MediaLibraryID.GetHashCode();
      if (TempMediaLibraryID.Length != 0) hash ^= TempMediaLibraryID.GetHashCode();
      if (FileType != 0) hash ^= FileType.GetHashCode();
      if (FileID.Length != 0) hash ^= FileID.GetHashCode();
      if (OriginalName.Length != 0) hash ^= OriginalName.GetHashCode();
      if (SavedDate != 0L) hash ^= SavedDate.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (metadata_ != null) hash ^= Metadata.GetHashCode();
      if (OwnerUserID.Length != 0) hash ^= OwnerUserID.GetHashCode();
      if (OwnerRecordID != 0) hash ^= OwnerRecordID.GetHashCode();
      if (FileData.Length != 0) hash ^= FileData.GetHashCode();
      if (ImageTooltip.Length != 0) hash ^= ImageTooltip.GetHashCode();
      if (ThumbnailImage.Length != 0) hash ^= ThumbnailImage.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      if (IsSelected != false) hash ^= IsSelected.GetHashCode();
      if (tag_ != null) hash ^= Tag.GetHashCode();
      if (Operation.Length != 0) hash ^= Operation.GetHashCode();
      if (ServerOnly != false) hash ^= ServerOnly.GetHashCode();
      if (FileSize != 0) hash ^= FileSize.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text intended for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Emits each non-default field as a tag followed by its value, in ascending field-number
    /// order. This must stay in step with CalculateSize, because an outer message writing this one
    /// as a nested field uses the computed size as the length prefix.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (MediaLibraryID != 0) {
        // Each tag is the field number shifted left three bits, ORed with the wire type. Field 1
        // as a varint gives 1 << 3 | 0 = 8, and field 2 as a length-delimited string gives 2 << 3
        // | 2 = 18.
        output.WriteRawTag(8);
        output.WriteInt32(MediaLibraryID);
      }
      if (TempMediaLibraryID.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(TempMediaLibraryID);
      }
      if (FileType != 0) {
        output.WriteRawTag(24);
        // The enum is written as its underlying int, so values not named in XMediaType are written
        // exactly as they are.
        output.WriteEnum((int) FileType);
      }
      if (FileID.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(FileID);
      }
      if (OriginalName.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(OriginalName);
      }
      if (SavedDate != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(SavedDate);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Description);
      }
      if (metadata_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(Metadata);
      }
      if (OwnerUserID.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(OwnerUserID);
      }
      if (OwnerRecordID != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(OwnerRecordID);
      }
      if (FileData.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(FileData);
      }
      if (ImageTooltip.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(ImageTooltip);
      }
      if (ThumbnailImage.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(ThumbnailImage);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(120);
        output.WriteInt64(LastEditDate);
      }
      if (IsSelected != false) {
        // Field 16 as a varint gives the tag 16 << 3 | 0 = 128, which does not fit in seven bits,
        // so it is written as the two varint bytes 128 and 1.
        output.WriteRawTag(128, 1);
        output.WriteBool(IsSelected);
      }
      if (tag_ != null) {
        // Field 17 length-delimited gives 17 << 3 | 2 = 138, again split into the bytes 138 and 1;
        // the nested message follows, preceded by its length.
        output.WriteRawTag(138, 1);
        output.WriteMessage(Tag);
      }
      if (Operation.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteString(Operation);
      }
      if (ServerOnly != false) {
        output.WriteRawTag(152, 1);
        output.WriteBool(ServerOnly);
      }
      if (FileSize != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(FileSize);
      }
    }

    /// <summary>
    /// Sums the tag bytes plus the encoded value size for every field WriteTo would emit, using the
    /// same default checks so the total matches the written byte count exactly.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (MediaLibraryID != 0) {
        // The leading 1 is the one-byte tag. ComputeInt32Size gives the varint length, from 1 byte
        // for small non-negative values up to 10 bytes for negatives, which protobuf sign-extends
        // to 64 bits.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MediaLibraryID);
      }
      if (TempMediaLibraryID.Length != 0) {
        // ComputeStringSize covers both the length prefix and the UTF-8 byte count, so a
        // three-character ASCII string costs 1 + 1 + 3 = 5 bytes here.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TempMediaLibraryID);
      }
      if (FileType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FileType);
      }
      if (FileID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FileID);
      }
      if (OriginalName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OriginalName);
      }
      if (SavedDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SavedDate);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (metadata_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Metadata);
      }
      if (OwnerUserID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OwnerUserID);
      }
      if (OwnerRecordID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OwnerRecordID);
      }
      if (FileData.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FileData);
      }
      if (ImageTooltip.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ImageTooltip);
      }
      if (ThumbnailImage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ThumbnailImage);
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      if (IsSelected != false) {
        // Two tag bytes for field 16 plus one byte for the bool value, which is always a single
        // varint byte.
        size += 2 + 1;
      }
      if (tag_ != null) {
        // Fields 17 to 20 add 2 for their two-byte tags; ComputeMessageSize includes the nested
        // message's own length prefix.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Tag);
      }
      if (Operation.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Operation);
      }
      if (ServerOnly != false) {
        size += 2 + 1;
      }
      if (FileSize != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(FileSize);
      }
      return size;
    }

    /// <summary>
    /// Merges another message into this one. Scalar and string fields are copied only when they are
    /// non-default in other, so a zero or empty value there can never clear a value here. Nested
    /// messages are merged recursively rather than replaced.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XMediaFile other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // For example, with this.MediaLibraryID = 5 and other.MediaLibraryID = 0 the value stays 5;
      // with other at 7 it becomes 7.
      if (other.MediaLibraryID != 0) {
        MediaLibraryID = other.MediaLibraryID;
      }
      if (other.TempMediaLibraryID.Length != 0) {
        TempMediaLibraryID = other.TempMediaLibraryID;
      }
      if (other.FileType != 0) {
        FileType = other.FileType;
      }
      if (other.FileID.Length != 0) {
        FileID = other.FileID;
      }
      if (other.OriginalName.Length != 0) {
        OriginalName = other.OriginalName;
      }
      if (other.SavedDate != 0L) {
        SavedDate = other.SavedDate;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      if (other.metadata_ != null) {
        // An empty instance is created first, so the merge below always writes into an object this
        // message holds rather than into other's instance.
        if (metadata_ == null) {
          metadata_ = new global::Dalrinor.Protobuf.XMetadata();
        }
        Metadata.MergeFrom(other.Metadata);
      }
      if (other.OwnerUserID.Length != 0) {
        OwnerUserID = other.OwnerUserID;
      }
      if (other.OwnerRecordID != 0) {
        OwnerRecordID = other.OwnerRecordID;
      }
      if (other.FileData.Length != 0) {
        FileData = other.FileData;
      }
      if (other.ImageTooltip.Length != 0) {
        ImageTooltip = other.ImageTooltip;
      }
      if (other.ThumbnailImage.Length != 0) {
        ThumbnailImage = other.ThumbnailImage;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
      if (other.IsSelected != false) {
        IsSelected = other.IsSelected;
      }
      if (other.tag_ != null) {
        if (tag_ == null) {
          tag_ = new global::Dalrinor.Protobuf.XTag();
        }
        Tag.MergeFrom(other.Tag);
      }
      if (other.Operation.Length != 0) {
        Operation = other.Operation;
      }
      if (other.ServerOnly != false) {
        ServerOnly = other.ServerOnly;
      }
      if (other.FileSize != 0) {
        FileSize = other.FileSize;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of the input or the current length limit.
      // Each case matches the full tag value, which is the field number and wire type together.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags are skipped and discarded, including a known field number that
            // arrives with an unexpected wire type. Nothing from them is kept for later WriteTo
            // calls.
            input.SkipLastField();
            break;
          case 8: {
            // A scalar that appears more than once simply overwrites the earlier value, so the
            // last occurrence in the input wins.
            MediaLibraryID = input.ReadInt32();
            break;
          }
          case 18: {
            TempMediaLibraryID = input.ReadString();
            break;
          }
          case 24: {
            // The raw int is cast to the enum without validation, so unknown numbers survive the
            // read as unnamed enum values.
            fileType_ = (global::Dalrinor.Protobuf.XMediaType) input.ReadEnum();
            break;
          }
          case 34: {
            FileID = input.ReadString();
            break;
          }
          case 42: {
            OriginalName = input.ReadString();
            break;
          }
          case 48: {
            SavedDate = input.ReadInt64();
            break;
          }
          case 58: {
            Description = input.ReadString();
            break;
          }
          case 66: {
            // Reuses any existing nested instance, so several occurrences of field 8 in the input
            // merge together, as the protobuf format requires for message fields, instead of the
            // last one replacing the others.
            if (metadata_ == null) {
              metadata_ = new global::Dalrinor.Protobuf.XMetadata();
            }
            input.ReadMessage(metadata_);
            break;
          }
          case 74: {
            OwnerUserID = input.ReadString();
            break;
          }
          case 80: {
            OwnerRecordID = input.ReadInt32();
            break;
          }
          case 90: {
            FileData = input.ReadString();
            break;
          }
          case 98: {
            ImageTooltip = input.ReadString();
            break;
          }
          case 106: {
            ThumbnailImage = input.ReadString();
            break;
          }
          case 114: {
            LastEditBy = input.ReadString();
            break;
          }
          case 120: {
            LastEditDate = input.ReadInt64();
            break;
          }
          case 128: {
            IsSelected = input.ReadBool();
            break;
          }
          // Tag 138 is field 17, length-delimited. As with Metadata, an existing Tag is merged
          // into rather than replaced.
          case 138: {
            if (tag_ == null) {
              tag_ = new global::Dalrinor.Protobuf.XTag();
            }
            input.ReadMessage(tag_);
            break;
          }
          case 146: {
            Operation = input.ReadString();
            break;
          }
          case 152: {
            ServerOnly = input.ReadBool();
            break;
          }
          case 160: {
            FileSize = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  ///* 
  ///Represents a collection of standard metadata items.
  /// </summary>
  public sealed class XMetadata : pb::IMessage<XMetadata> {
    /// <summary>
    /// Stateless parser that produces a fresh empty XMetadata for ParseFrom to fill.
    /// </summary>
    private static readonly pb::MessageParser<XMetadata> _parser = new pb::MessageParser<XMetadata>(() => new XMetadata());
    /// <summary>
    /// Codec for the items list. Tag 10 is field 1, length-delimited (1 &lt;&lt; 3 | 2). Each
    /// element is read with XMetadataItem.Parser and written as its own length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XMetadataItem> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::Dalrinor.Protobuf.XMetadataItem.Parser);
    /// <summary>
    /// The list is readonly and created once, so it is never null; callers change its contents
    /// through Items rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XMetadataItem> items_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XMetadataItem>();
    /// <summary>
    /// Codec for the exif list, using tag 18 (field 2, length-delimited) paired with
    /// XExifItem.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XExifItem> _repeated_exif_codec
        = pb::FieldCodec.ForMessage(18, global::Dalrinor.Protobuf.XExifItem.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XExifItem> exif_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XExifItem>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XMetadata> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[47]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XMetadata() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XMetadata(XMetadata other) : this() {
      // Clone is called on each list so the copy gets its own list objects; adding to or removing
      // from one afterwards leaves the other unchanged.
      items_ = other.items_.Clone();
      exif_ = other.exif_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XMetadata Clone() {
      return new XMetadata(this);
    }

    public const int ItemsFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XMetadataItem> Items {
      get { return items_; }
    }

    public const int ExifFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XExifItem> Exif {
      get { return exif_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XMetadata);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XMetadata other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares counts and then elements pairwise in order, so the same
      // items in a different order make the two messages unequal.
      if(!items_.Equals(other.items_)) return false;
      if(!exif_.Equals(other.exif_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= items_.GetHashCode();
      hash ^= exif_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes all items entries first, then all exif entries, each element under its own tag with
    /// its own length prefix; an empty list writes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      items_.WriteTo(output, _repeated_items_codec);
      exif_.WriteTo(output, _repeated_exif_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each list's size counts one tag byte plus the length prefix and body for every element,
      // mirroring WriteTo.
      size += items_.CalculateSize(_repeated_items_codec);
      size += exif_.CalculateSize(_repeated_exif_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XMetadata other) {
      if (other == null) {
        return;
      }
      // Appends other's elements after the existing ones instead of merging them element by
      // element. With two items here and three in other, the result holds five, in that order.
      items_.Add(other.items_);
      exif_.Add(other.exif_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          // Each occurrence of tag 10 adds one XMetadataItem. Entries for the two lists may be
          // interleaved in the input, and each list keeps its own arrival order.
          case 10: {
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
          case 18: {
            exif_.AddEntriesFrom(input, _repeated_exif_codec);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
