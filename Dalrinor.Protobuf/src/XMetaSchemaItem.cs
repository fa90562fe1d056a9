/*
 * Holds one schema entry as a proto3 message: RowID, DisplayName, a DataType enum, a Required
 * flag, a list of XMetaSchemaItemOption messages and a string ID. Options is the one repeated
 * field. A shared codec for tag 42 handles it, and cloning, comparing, hashing, sizing, writing,
 * merging and parsing each delegate to the RepeatedField. Parser creates an empty item and fills
 * it via MergeFrom(CodedInputStream). CalculateSize and WriteTo must stay in step on which fields
 * are emitted.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Dalrinor.Protobuf {
  public sealed class XMetaSchemaItem : pb::IMessage<XMetaSchemaItem> {
    private static readonly pb::MessageParser<XMetaSchemaItem> _parser = new pb::MessageParser<XMetaSchemaItem>(() => new XMetaSchemaItem());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XMetaSchemaItem> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 14 in the same XFormVersionReflection descriptor that places XAlbum at 13 and
      // XMetaSchemaItemOption at 15.
      get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[14]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XMetaSchemaItem() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XMetaSchemaItem(XMetaSchemaItem other) : this() {
      rowID_ = other.rowID_;
      displayName_ = other.displayName_;
      dataType_ = other.dataType_;
      required_ = other.required_;
      // The option list is cloned, not shared, so adding to or removing from the copy's Options
      // leaves the source untouched. The other fields are value types or immutable strings.
      options_ = other.options_.Clone();
      iD_ = other.iD_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XMetaSchemaItem Clone() {
      return new XMetaSchemaItem(this);
    }

    /// <summary>Field number for the "RowID" field.</summary>
    public const int RowIDFieldNumber = 1;
    private int rowID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int RowID {
      get { return rowID_; }
      set {
        rowID_ = value;
      }
    }

    /// <summary>Field number for the "DisplayName" field.</summary>
    public const int DisplayNameFieldNumber = 2;
    private string displayName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string DisplayName {
      get { return displayName_; }
      set {
        displayName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DataType" field.</summary>
    public const int DataTypeFieldNumber = 3;
    /// <summary>
    /// The code treats Text as this field's default: it is never written, hashed or merged. An item
    /// with DataType Text therefore round-trips by being left out.
    /// </summary>
    private global::Dalrinor.Protobuf.XMetaSchemaItemDataType dataType_ = global::Dalrinor.Protobuf.XMetaSchemaItemDataType.Text;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Dalrinor.Protobuf.XMetaSchemaItemDataType DataType {
      get { return dataType_; }
      set {
        dataType_ = value;
      }
    }

    /// <summary>Field number for the "Required" field.</summary>
    public const int RequiredFieldNumber = 4;
    private bool required_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Required {
      get { return required_; }
      set {
        required_ = value;
      }
    }

    /// <summary>Field number for the "Options" field.</summary>
    public const int OptionsFieldNumber = 5;
    /// <summary>
    /// Codec for the Options elements. 42 is field 5 with wire type 2, so each option is written as
    /// its own tag, a byte length and the nested message.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XMetaSchemaItemOption> _repeated_options_codec
        = pb::FieldCodec.ForMessage(42, global::Dalrinor.Protobuf.XMetaSchemaItemOption.Parser);
    /// <summary>
    /// Read-only and exposed without a setter, so Options is never null. Callers change options
    /// only by editing this list.
    /// </summary>
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XMetaSchemaItemOption> options_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XMetaSchemaItemOption>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XMetaSchemaItemOption> Options {
      get { return options_; }
    }

    /// <summary>Field number for the "ID" field.</summary>
    public const int IDFieldNumber = 6;
    private string iD_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ID {
      get { return iD_; }
      set {
        iD_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as XMetaSchemaItem);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XMetaSchemaItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RowID != other.RowID) return false;
      if (DisplayName != other.DisplayName) return false;
      if (DataType != other.DataType) return false;
      if (Required != other.Required) return false;
      // List equality compares elements pairwise in order, so the same options in a different
      // order make two items unequal.
      if(!options_.Equals(other.options_)) return false;
      if (ID != other.ID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (RowID != 0) hash ^= RowID.GetHashCode();
      if (DisplayName.Length != 0) hash ^= DisplayName.GetHashCode();
      if (DataType != global::Dalrinor.Protobuf.XMetaSchemaItemDataType.Text) hash ^= DataType.GetHashCode();
      if (Required != false) hash ^= Required.GetHashCode();
      // The list's hash is mixed in unconditionally, even when the list is empty.
      hash ^= options_.GetHashCode();
      if (ID.Length != 0) hash ^= ID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (RowID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(RowID);
      }
      if (DisplayName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(DisplayName);
      }
      if (DataType != global::Dalrinor.Protobuf.XMetaSchemaItemDataType.Text) {
        output.WriteRawTag(24);
        // Enums go out as a varint of their numeric value under tag 24 (field 3).
        output.WriteEnum((int) DataType);
      }
      if (Required != false) {
        // Tag 32 is field 4 as a varint; false is the default and is omitted.
        output.WriteRawTag(32);
        output.WriteBool(Required);
      }
      // Writes each option in list order, each with tag 42 and a length prefix; an empty list
      // writes nothing.
      options_.WriteTo(output, _repeated_options_codec);
      if (ID.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(ID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (RowID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RowID);
      }
      if (DisplayName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DisplayName);
      }
      if (DataType != global::Dalrinor.Protobuf.XMetaSchemaItemDataType.Text) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) DataType);
      }
      if (Required != false) {
        // One tag byte plus one byte for the varint 1 that encodes true.
        size += 1 + 1;
      }
      // Adds, for each option, its tag byte, its length prefix and its own CalculateSize result.
      size += options_.CalculateSize(_repeated_options_codec);
      if (ID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XMetaSchemaItem other) {
      if (other == null) {
        return;
      }
      if (other.RowID != 0) {
        RowID = other.RowID;
      }
      if (other.DisplayName.Length != 0) {
        DisplayName = other.DisplayName;
      }
      if (other.DataType != global::Dalrinor.Protobuf.XMetaSchemaItemDataType.Text) {
        DataType = other.DataType;
      }
      if (other.Required != false) {
        Required = other.Required;
      }
      // Source options are appended, not substituted, so merging the same source twice duplicates
      // its options.
      options_.Add(other.options_);
      if (other.ID.Length != 0) {
        ID = other.ID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            RowID = input.ReadInt32();
            break;
          }
          case 18: {
            DisplayName = input.ReadString();
            break;
          }
          case 24: {
            // Assigns the field directly. The cast does not validate the number, so a value
            // outside the enum is kept as that number.
            dataType_ = (global::Dalrinor.Protobuf.XMetaSchemaItemDataType) input.ReadEnum();
            break;
          }
          case 32: {
            Required = input.ReadBool();
            break;
          }
          case 42: {
            // Each tag-42 occurrence appends one parsed option, so options spread through the
            // stream keep their arrival order.
            options_.AddEntriesFrom(input, _repeated_options_codec);
            break;
          }
          case 50: {
            ID = input.ReadString();
            break;
          }
        }
      }
    }

  }
}
