/*
 * Holds one configuration entry and converts it to and from the protocol buffers binary format: an
 * integer id, an enum key, a string value, two flags, an editor string and a 64-bit edit value.
 * WriteTo and CalculateSize must agree, and both skip any field left at its default (0, false,
 * empty string, default enum), so a default instance encodes to zero bytes.
 * MergeFrom(CodedInputStream) reads back the tags WriteTo emits. MergeFrom(XConfiguration) copies
 * only non-default fields onto the current ones. Equals, GetHashCode, the copy constructor and
 * both merges visit the same seven fields, so a new field must be added to every one of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class XConfiguration : pb::IMessage<XConfiguration> {
    /// <summary>
    /// The factory hands the parser a fresh instance built by the parameterless constructor, so
    /// parsing starts from default field values and merges the input onto them.
    /// </summary>
    private static readonly pb::MessageParser<XConfiguration> _parser = new pb::MessageParser<XConfiguration>(() => new XConfiguration());

    /// <summary>Field number for the "ConfigurationID" field.</summary>
    public const int ConfigurationIDFieldNumber = 1;
    private int configurationID_;

    /// <summary>Field number for the "Key" field.</summary>
    public const int KeyFieldNumber = 2;
    private global::Dalrinor.Protobuf.XKey key_;

    /// <summary>Field number for the "Value" field.</summary>
    public const int ValueFieldNumber = 3;
    /// <summary>
    /// Strings start as "" rather than null, so GetHashCode, WriteTo, CalculateSize and MergeFrom
    /// can test Length without a null check; the setters keep this true by rejecting null.
    /// </summary>
    private string value_ = "";

    /// <summary>Field number for the "ObsoleteIsEditable" field.</summary>
    public const int ObsoleteIsEditableFieldNumber = 4;
    private bool obsoleteIsEditable_;

    /// <summary>Field number for the "ObsoleteIsExported" field.</summary>
    public const int ObsoleteIsExportedFieldNumber = 5;
    private bool obsoleteIsExported_;

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 6;
    private string lastEditBy_ = "";

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 7;
    private long lastEditDate_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XConfiguration> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 picks this message's descriptor from the shared file descriptor's message list, so
      // it has to match this message's position in that list.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XConfiguration() {
    }

    /// <summary>
    /// Copies every field by plain assignment. The fields are value types, an enum or immutable
    /// strings, so the copy shares no mutable state with the source, which is what makes Clone
    /// independent.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XConfiguration(XConfiguration other) : this() {
      configurationID_ = other.configurationID_;
      key_ = other.key_;
      value_ = other.value_;
      obsoleteIsEditable_ = other.obsoleteIsEditable_;
      obsoleteIsExported_ = other.obsoleteIsExported_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XConfiguration Clone() {
      return new XConfiguration(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int ConfigurationID {
      get { return configurationID_; }
      set {
        configurationID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Dalrinor.Protobuf.XKey Key {
      get { return key_; }
      set {
        key_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Value {
      get { return value_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so the field is cleared by assigning
        // "" instead.
        value_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool ObsoleteIsEditable {
      get { return obsoleteIsEditable_; }
      set {
        obsoleteIsEditable_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool ObsoleteIsExported {
      get { return obsoleteIsExported_; }
      set {
        obsoleteIsExported_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as XConfiguration);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XConfiguration other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings are compared with != on their content, so two separately parsed messages holding
      // the same text compare equal.
      if (ConfigurationID != other.ConfigurationID) return false;
      if (Key != other.Key) return false;
      if (Value != other.Value) return false;
      if (ObsoleteIsEditable != other.ObsoleteIsEditable) return false;
      if (ObsoleteIsExported != other.ObsoleteIsExported) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Each non-default field's hash is XORed into a seed of 1, so a default instance hashes to
      // 1. Equal messages hash equally because the same fields are tested here as in Equals.
      int hash = 1;
      if (ConfigurationID != 0) hash ^= ConfigurationID.GetHashCode();
      if (Key != default(global::Dalrinor.Protobuf.XKey)) hash ^= Key.GetHashCode();
      if (Value.Length != 0) hash ^= Value.GetHashCode();
      if (ObsoleteIsEditable != false) hash ^= ObsoleteIsEditable.GetHashCode();
      if (ObsoleteIsExported != false) hash ^= ObsoleteIsExported.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each raw tag is the field number shifted left three bits plus the wire type. For example,
      // 8 is field 1 as a varint (1<<3|0) and 26 is field 3 length-delimited (3<<3|2). Fields go
      // out in field-number order.
      if (ConfigurationID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ConfigurationID);
      }
      if (Key != default(global::Dalrinor.Protobuf.XKey)) {
        output.WriteRawTag(16);
        // The enum goes on the wire as its integer value in varint form.
        output.WriteEnum((int) Key);
      }
      if (Value.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Value);
      }
      if (ObsoleteIsEditable != false) {
        output.WriteRawTag(32);
        output.WriteBool(ObsoleteIsEditable);
      }
      if (ObsoleteIsExported != false) {
        output.WriteRawTag(40);
        output.WriteBool(ObsoleteIsExported);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(56);
        output.WriteInt64(LastEditDate);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Every tag here fits in one byte, hence the leading 1. For example, ConfigurationID 300
      // encodes as the varint bytes AC 02, adding 1 + 2 = 3. A negative int32 or int64 takes ten
      // varint bytes. The conditions must mirror WriteTo exactly, or the computed length will not
      // match the bytes written.
      int size = 0;
      if (ConfigurationID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ConfigurationID);
      }
      if (Key != default(global::Dalrinor.Protobuf.XKey)) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Key);
      }
      if (Value.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Value);
      }
      if (ObsoleteIsEditable != false) {
        // A true bool costs one tag byte plus one value byte.
        size += 1 + 1;
      }
      if (ObsoleteIsExported != false) {
        size += 1 + 1;
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XConfiguration other) {
      // A null source is a no-op. Only non-default fields are copied, so a merge can never reset a
      // field to 0, false or empty; assign the property directly for that.
      if (other == null) {
        return;
      }
      if (other.ConfigurationID != 0) {
        ConfigurationID = other.ConfigurationID;
      }
      if (other.Key != default(global::Dalrinor.Protobuf.XKey)) {
        Key = other.Key;
      }
      if (other.Value.Length != 0) {
        Value = other.Value;
      }
      if (other.ObsoleteIsEditable != false) {
        ObsoleteIsEditable = other.ObsoleteIsEditable;
      }
      if (other.ObsoleteIsExported != false) {
        ObsoleteIsExported = other.ObsoleteIsExported;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. A field that appears more than
      // once keeps its last value, because each case simply overwrites.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags this switch does not list are skipped rather than rejected. That includes a
            // known field number that arrives with a different wire type, such as field 1 as tag
            // 10.
            input.SkipLastField();
            break;
          case 8: {
            ConfigurationID = input.ReadInt32();
            break;
          }
          case 16: {
            // The raw integer is cast straight to the enum, so numbers outside its declared
            // members are kept as they are rather than rejected.
            key_ = (global::Dalrinor.Protobuf.XKey) input.ReadEnum();
            break;
          }
          case 26: {
            Value = input.ReadString();
            break;
          }
          case 32: {
            ObsoleteIsEditable = input.ReadBool();
            break;
          }
          case 40: {
            ObsoleteIsExported = input.ReadBool();
            break;
          }
          case 50: {
            LastEditBy = input.ReadString();
            break;
          }
          case 56: {
            // LastEditDate is read as a plain int64 varint, matching WriteInt64 in WriteTo.
            LastEditDate = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
