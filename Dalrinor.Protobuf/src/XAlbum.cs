/*
 * Represents one album record as a proto3 message with ten scalar fields: four int32, one int64
 * and five strings. It converts the record to and from the protobuf binary format. Parsing goes
 * through Parser, which creates an empty instance and fills it with MergeFrom(CodedInputStream).
 * Writing pairs CalculateSize, which gives the byte count, with WriteTo, which emits the bytes. A
 * field left at its default (0 or empty string) is never written, hashed or merged, so it
 * round-trips as the default. The tag constants in WriteTo and in the parsing switch must agree,
 * so a field-number change touches both.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Dalrinor.Protobuf {
  public sealed class XAlbum : pb::IMessage<XAlbum> {
    /// <summary>
    /// Shared parser for all callers; its factory hands each parse a fresh XAlbum, so parsing never
    /// merges into an object someone else holds.
    /// </summary>
    private static readonly pb::MessageParser<XAlbum> _parser = new pb::MessageParser<XAlbum>(() => new XAlbum());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XAlbum> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 13 selects this message from the MessageTypes list of the XFormVersionReflection
      // file descriptor. It must match the message's position there, or reflection and JSON
      // formatting would describe a different type.
      get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XAlbum() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XAlbum(XAlbum other) : this() {
      mediaAlbumID_ = other.mediaAlbumID_;
      tempMediaAlbumID_ = other.tempMediaAlbumID_;
      albumGroupID_ = other.albumGroupID_;
      albumUserID_ = other.albumUserID_;
      albumRecordID_ = other.albumRecordID_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      fileID_ = other.fileID_;
      oMediaLibraryID_ = other.oMediaLibraryID_;
      oTempMediaLibraryID_ = other.oTempMediaLibraryID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XAlbum Clone() {
      return new XAlbum(this);
    }

    /// <summary>Field number for the "MediaAlbumID" field.</summary>
    public const int MediaAlbumIDFieldNumber = 1;
    private int mediaAlbumID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int MediaAlbumID {
      get { return mediaAlbumID_; }
      set {
        mediaAlbumID_ = value;
      }
    }

    /// <summary>Field number for the "TempMediaAlbumID" field.</summary>
    public const int TempMediaAlbumIDFieldNumber = 2;
    /// <summary>
    /// Every string field starts as empty rather than null, and every string setter rejects null
    /// through CheckNotNull. That is why Length checks elsewhere can never meet a null.
    /// </summary>
    private string tempMediaAlbumID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string TempMediaAlbumID {
      get { return tempMediaAlbumID_; }
      set {
        tempMediaAlbumID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "AlbumGroupID" field.</summary>
    public const int AlbumGroupIDFieldNumber = 5;
    private int albumGroupID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int AlbumGroupID {
      get { return albumGroupID_; }
      set {
        albumGroupID_ = value;
      }
    }

    /// <summary>Field number for the "AlbumUserID" field.</summary>
    public const int AlbumUserIDFieldNumber = 6;
    private string albumUserID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string AlbumUserID {
      get { return albumUserID_; }
      set {
        albumUserID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "AlbumRecordID" field.</summary>
    public const int AlbumRecordIDFieldNumber = 7;
    private int albumRecordID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int AlbumRecordID {
      get { return albumRecordID_; }
      set {
        albumRecordID_ = value;
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 8;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 9;
    /// <summary>
    /// The only 64-bit field. It is written as a varint under tag 72, so any negative value takes
    /// ten bytes on the wire.
    /// </summary>
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>Field number for the "FileID" field.</summary>
    public const int FileIDFieldNumber = 10;
    private string fileID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string FileID {
      get { return fileID_; }
      set {
        fileID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "OMediaLibraryID" field.</summary>
    public const int OMediaLibraryIDFieldNumber = 3;
    /// <summary>
    /// Fields 3 and 4 are declared after field 10 here, but WriteTo emits them straight after field
    /// 2 because it writes in field-number order.
    /// </summary>
    private int oMediaLibraryID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int OMediaLibraryID {
      get { return oMediaLibraryID_; }
      set {
        oMediaLibraryID_ = value;
      }
    }

    /// <summary>Field number for the "OTempMediaLibraryID" field.</summary>
    public const int OTempMediaLibraryIDFieldNumber = 4;
    private string oTempMediaLibraryID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string OTempMediaLibraryID {
      get { return oTempMediaLibraryID_; }
      set {
        oTempMediaLibraryID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as XAlbum);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XAlbum other) {
      // Null never equals a message, and the same reference returns true before any field is
      // compared.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (MediaAlbumID != other.MediaAlbumID) return false;
      // String != compares values ordinally, so two separately parsed copies of the same text
      // compare equal.
      if (TempMediaAlbumID != other.TempMediaAlbumID) return false;
      if (AlbumGroupID != other.AlbumGroupID) return false;
      if (AlbumUserID != other.AlbumUserID) return false;
      if (AlbumRecordID != other.AlbumRecordID) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      if (FileID != other.FileID) return false;
      if (OMediaLibraryID != other.OMediaLibraryID) return false;
      if (OTempMediaLibraryID != other.OTempMediaLibraryID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default. An
      // all-default album therefore hashes to exactly 1, and equal albums always hash alike.
      int hash = 1;
      if (MediaAlbumID != 0) hash ^= MediaAlbumID.GetHashCode();
      if (TempMediaAlbumID.Length != 0) hash ^= TempMediaAlbumID.GetHashCode();
      if (AlbumGroupID != 0) hash ^= AlbumGroupID.GetHashCode();
      if (AlbumUserID.Length != 0) hash ^= AlbumUserID.GetHashCode();
      if (AlbumRecordID != 0) hash ^= AlbumRecordID.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      if (FileID.Length != 0) hash ^= FileID.GetHashCode();
      if (OMediaLibraryID != 0) hash ^= OMediaLibraryID.GetHashCode();
      if (OTempMediaLibraryID.Length != 0) hash ^= OTempMediaLibraryID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Produces JSON text for debugging output; field names are taken from the descriptor.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field is written only when it differs from its default. The raw tag is field number
      // times 8 plus wire type: 8 is field 1 as a varint, 18 is field 2 length-delimited, up to 82
      // for field 10. For MediaAlbumID = 150 this writes 0x08 followed by the varint 0x96 0x01.
      if (MediaAlbumID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(MediaAlbumID);
      }
      if (TempMediaAlbumID.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(TempMediaAlbumID);
      }
      if (OMediaLibraryID != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(OMediaLibraryID);
      }
      if (OTempMediaLibraryID.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(OTempMediaLibraryID);
      }
      if (AlbumGroupID != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(AlbumGroupID);
      }
      if (AlbumUserID.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(AlbumUserID);
      }
      if (AlbumRecordID != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(AlbumRecordID);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(72);
        output.WriteInt64(LastEditDate);
      }
      if (FileID.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(FileID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Sums exactly the bytes WriteTo emits for the same non-default fields. Every field number
      // here is below 16, so each tag fits in one byte. For example, TempMediaAlbumID = "abc" adds
      // 1 + (1 length byte + 3) = 5. The additions run in a different order than WriteTo, which
      // does not change the total.
      int size = 0;
      if (MediaAlbumID != 0) {
        // A negative int32 is sign-extended, so it costs ten varint bytes here and in WriteTo.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MediaAlbumID);
      }
      if (TempMediaAlbumID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TempMediaAlbumID);
      }
      if (AlbumGroupID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AlbumGroupID);
      }
      if (AlbumUserID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AlbumUserID);
      }
      if (AlbumRecordID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AlbumRecordID);
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      if (FileID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FileID);
      }
      if (OMediaLibraryID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OMediaLibraryID);
      }
      if (OTempMediaLibraryID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OTempMediaLibraryID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XAlbum other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Only non-default source fields overwrite this message, so a merge can never reset a field
      // to 0 or empty. To clear a field, assign it directly.
      if (other.MediaAlbumID != 0) {
        MediaAlbumID = other.MediaAlbumID;
      }
      if (other.TempMediaAlbumID.Length != 0) {
        TempMediaAlbumID = other.TempMediaAlbumID;
      }
      if (other.AlbumGroupID != 0) {
        AlbumGroupID = other.AlbumGroupID;
      }
      if (other.AlbumUserID.Length != 0) {
        AlbumUserID = other.AlbumUserID;
      }
      if (other.AlbumRecordID != 0) {
        AlbumRecordID = other.AlbumRecordID;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
      if (other.FileID.Length != 0) {
        FileID = other.FileID;
      }
      if (other.OMediaLibraryID != 0) {
        OMediaLibraryID = other.OMediaLibraryID;
      }
      if (other.OTempMediaLibraryID.Length != 0) {
        OTempMediaLibraryID = other.OTempMediaLibraryID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop. If a tag appears more than once, the later value replaces the earlier one.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any tag not listed below is skipped and discarded, not kept on the message. This
          // includes a known field number arriving with a different wire type.
          default:
            input.SkipLastField();
            break;
          case 8: {
            MediaAlbumID = input.ReadInt32();
            break;
          }
          case 18: {
            // ReadString decodes a length-prefixed UTF-8 string; the setter's null check cannot
            // fail here.
            TempMediaAlbumID = input.ReadString();
            break;
          }
          case 24: {
            OMediaLibraryID = input.ReadInt32();
            break;
          }
          case 34: {
            OTempMediaLibraryID = input.ReadString();
            break;
          }
          case 40: {
            AlbumGroupID = input.ReadInt32();
            break;
          }
          case 50: {
            AlbumUserID = input.ReadString();
            break;
          }
          case 56: {
            AlbumRecordID = input.ReadInt32();
            break;
          }
          case 66: {
            LastEditBy = input.ReadString();
            break;
          }
          case 72: {
            // Reads the varint back as a signed 64-bit value, the counterpart of WriteInt64 under
            // tag 72.
            LastEditDate = input.ReadInt64();
            break;
          }
          case 82: {
            FileID = input.ReadString();
            break;
          }
        }
      }
    }

  }
}
