/*
 * Holds one option entry as a proto3 message: an int ID, a DisplayName and a Value string.
 * XMetaSchemaItem stores these in its Options list. Default values (0 and empty) are omitted on
 * write, ignored by hashing and merging, and left in place by parsing when a field is absent. The
 * three fields use wire tags 8, 18 and 26.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Dalrinor.Protobuf {
  public sealed class XMetaSchemaItemOption : pb::IMessage<XMetaSchemaItemOption> {
    private static readonly pb::MessageParser<XMetaSchemaItemOption> _parser = new pb::MessageParser<XMetaSchemaItemOption>(() => new XMetaSchemaItemOption());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XMetaSchemaItemOption> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 15 in the XFormVersionReflection descriptor; it must match this message's position
      // there.
      get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[15]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XMetaSchemaItemOption() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XMetaSchemaItemOption(XMetaSchemaItemOption other) : this() {
      // The fields are an int and two immutable strings, so this field copy is already a complete,
      // independent clone.
      iD_ = other.iD_;
      displayName_ = other.displayName_;
      value_ = other.value_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XMetaSchemaItemOption Clone() {
      return new XMetaSchemaItemOption(this);
    }

    /// <summary>Field number for the "ID" field.</summary>
    public const int IDFieldNumber = 1;
    private int iD_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int ID {
      get { return iD_; }
      set {
        iD_ = value;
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

    /// <summary>Field number for the "Value" field.</summary>
    public const int ValueFieldNumber = 3;
    /// <summary>
    /// Like DisplayName, it rejects null in its setter, and an unset value reads as an empty
    /// string.
    /// </summary>
    private string value_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Value {
      get { return value_; }
      set {
        value_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as XMetaSchemaItemOption);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XMetaSchemaItemOption other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ID != other.ID) return false;
      if (DisplayName != other.DisplayName) return false;
      if (Value != other.Value) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // An option with ID 0 and both strings empty hashes to 1, the starting value.
      int hash = 1;
      if (ID != 0) hash ^= ID.GetHashCode();
      if (DisplayName.Length != 0) hash ^= DisplayName.GetHashCode();
      if (Value.Length != 0) hash ^= Value.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tags are field number times 8 plus wire type: 8 is field 1 as a varint, 18 is field 2
      // length-delimited, 26 is field 3 length-delimited.
      if (ID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ID);
      }
      if (DisplayName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(DisplayName);
      }
      if (Value.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Value);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Example: ID = 5 and DisplayName = "Yes" give (1 + 1) + (1 + 1 + 3) = 7 bytes, matching
      // what WriteTo emits.
      int size = 0;
      if (ID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ID);
      }
      if (DisplayName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DisplayName);
      }
      if (Value.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Value);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XMetaSchemaItemOption other) {
      // A null source is ignored. Only non-default source fields overwrite, so a merge cannot
      // clear a field.
      if (other == null) {
        return;
      }
      if (other.ID != 0) {
        ID = other.ID;
      }
      if (other.DisplayName.Length != 0) {
        DisplayName = other.DisplayName;
      }
      if (other.Value.Length != 0) {
        Value = other.Value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of the input. If a field appears twice, the later
      // value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags outside the three cases are skipped and dropped, so extra fields from a sender
            // are not kept for re-serialization.
            input.SkipLastField();
            break;
          case 8: {
            ID = input.ReadInt32();
            break;
          }
          case 18: {
            DisplayName = input.ReadString();
            break;
          }
          // 026 is decimal 26 in C#, since a leading zero does not mean octal. It is the same tag
          // WriteTo uses for Value.
          case 026: {
            Value = input.ReadString();
            break;
          }
        }
      }
    }

  }
}
