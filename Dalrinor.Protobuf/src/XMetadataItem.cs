/*
 * Holds one metadata item as four strings in a protocol buffers message and converts it to and
 * from the protobuf binary format. Parser creates an empty item that MergeFrom(CodedInputStream)
 * fills from the stream. WriteTo and CalculateSize apply the same empty-string tests in the same
 * field order, so the computed size matches the bytes written. Equals, GetHashCode and
 * MergeFrom(XMetadataItem) all treat the empty string as unset.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Message for one metadata item of a media file, keyed by its meta schema item.
  /// </summary>
  public sealed class XMetadataItem : pb::IMessage<XMetadataItem> {
    private static readonly pb::MessageParser<XMetadataItem> _parser = new pb::MessageParser<XMetadataItem>(() => new XMetadataItem());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XMetadataItem> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 48 in the shared descriptor's message list must match where this message is declared
      // there.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[48]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XMetadataItem() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XMetadataItem(XMetadataItem other) : this() {
      // Copying the immutable string references gives a fully independent instance.
      metaSchemaItemID_ = other.metaSchemaItemID_;
      value_ = other.value_;
      displayName_ = other.displayName_;
      valueDisplay_ = other.valueDisplay_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XMetadataItem Clone() {
      return new XMetadataItem(this);
    }

    /// <summary>Field number for the "MetaSchemaItemID" field.</summary>
    public const int MetaSchemaItemIDFieldNumber = 1;
    private string metaSchemaItemID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string MetaSchemaItemID {
      get { return metaSchemaItemID_; }
      set {
        // Null is refused with ArgumentNullException, so MetaSchemaItemID is never null and the
        // Length checks below never throw.
        metaSchemaItemID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Value" field.</summary>
    public const int ValueFieldNumber = 2;
    private string value_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Value {
      get { return value_; }
      set {
        value_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DisplayName" field.</summary>
    public const int DisplayNameFieldNumber = 3;
    private string displayName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string DisplayName {
      get { return displayName_; }
      set {
        displayName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ValueDisplay" field.</summary>
    public const int ValueDisplayFieldNumber = 4;
    private string valueDisplay_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ValueDisplay {
      get { return valueDisplay_; }
      set {
        valueDisplay_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as XMetadataItem);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XMetadataItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality needs all four strings to match by content, not just MetaSchemaItemID.
      if (MetaSchemaItemID != other.MetaSchemaItemID) return false;
      if (Value != other.Value) return false;
      if (DisplayName != other.DisplayName) return false;
      if (ValueDisplay != other.ValueDisplay) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // XORs the hashes of non-empty fields into a seed of 1; an item with all fields empty hashes
      // to 1.
      if (MetaSchemaItemID.Length != 0) hash ^= MetaSchemaItemID.GetHashCode();
      if (Value.Length != 0) hash ^= Value.GetHashCode();
      if (DisplayName.Length != 0) hash ^= DisplayName.GetHashCode();
      if (ValueDisplay.Length != 0) hash ^= ValueDisplay.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (MetaSchemaItemID.Length != 0) {
        // All four fields use the length-delimited wire type, so their tags are field << 3 | 2:
        // 10, 18, 26 and 34.
        output.WriteRawTag(10);
        output.WriteString(MetaSchemaItemID);
      }
      if (Value.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Value);
      }
      if (DisplayName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(DisplayName);
      }
      if (ValueDisplay.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(ValueDisplay);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Each non-empty string adds a tag byte, a length varint and its UTF-8 bytes. For example,
      // MetaSchemaItemID = "a1" and Value = "yes" give (1 + 1 + 2) + (1 + 1 + 3) = 9 bytes.
      int size = 0;
      if (MetaSchemaItemID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MetaSchemaItemID);
      }
      if (Value.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Value);
      }
      if (DisplayName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DisplayName);
      }
      if (ValueDisplay.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ValueDisplay);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XMetadataItem other) {
      if (other == null) {
        return;
      }
      // A merge copies only non-empty strings, so it can fill or replace fields but never blank
      // them.
      if (other.MetaSchemaItemID.Length != 0) {
        MetaSchemaItemID = other.MetaSchemaItemID;
      }
      if (other.Value.Length != 0) {
        Value = other.Value;
      }
      if (other.DisplayName.Length != 0) {
        DisplayName = other.DisplayName;
      }
      if (other.ValueDisplay.Length != 0) {
        ValueDisplay = other.ValueDisplay;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0 at the end of the input or of the enclosing message.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and discarded; a field that repeats keeps its last value.
            input.SkipLastField();
            break;
          case 10: {
            MetaSchemaItemID = input.ReadString();
            break;
          }
          case 18: {
            Value = input.ReadString();
            break;
          }
          case 26: {
            DisplayName = input.ReadString();
            break;
          }
          case 34: {
            ValueDisplay = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
