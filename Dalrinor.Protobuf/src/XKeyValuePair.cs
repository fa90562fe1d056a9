/*
 * Holds one string key and one string value as a protocol buffers message and converts it to and
 * from the protobuf binary format. An empty string means absent throughout: it is never written,
 * never merged, and adds nothing to the hash. Parser creates an empty pair that
 * MergeFrom(CodedInputStream) fills, while WriteTo and CalculateSize must produce matching byte
 * counts.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Message for one key and its value.
  /// </summary>
  public sealed class XKeyValuePair : pb::IMessage<XKeyValuePair> {
    private static readonly pb::MessageParser<XKeyValuePair> _parser = new pb::MessageParser<XKeyValuePair>(() => new XKeyValuePair());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XKeyValuePair> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Takes its descriptor from a different reflection class than the other messages, at index
      // 6, which must match this message's position in that descriptor.
      get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XKeyValuePair() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XKeyValuePair(XKeyValuePair other) : this() {
      // Sharing the immutable string references is enough for an independent copy.
      key_ = other.key_;
      value_ = other.value_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XKeyValuePair Clone() {
      return new XKeyValuePair(this);
    }

    /// <summary>Field number for the "Key" field.</summary>
    public const int KeyFieldNumber = 1;
    private string key_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Key {
      get { return key_; }
      set {
        // Null is refused with ArgumentNullException, so Key is always non-null and the Length
        // tests below are safe.
        key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as XKeyValuePair);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XKeyValuePair other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two pairs are equal only when both key and value match by content.
      if (Key != other.Key) return false;
      if (Value != other.Value) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // XORs the non-empty fields' hashes into a seed of 1, so a pair with both fields empty
      // hashes to 1.
      if (Key.Length != 0) hash ^= Key.GetHashCode();
      if (Value.Length != 0) hash ^= Value.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Key.Length != 0) {
        // Tag 10 is field 1 with the length-delimited wire type (1 << 3 | 2); 18 is field 2 with
        // the same type.
        output.WriteRawTag(10);
        output.WriteString(Key);
      }
      if (Value.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Value);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Each non-empty string costs one tag byte, one or more length bytes and the UTF-8 bytes.
      // For example, Key = "id" and Value = "7" give (1 + 1 + 2) + (1 + 1 + 1) = 7 bytes.
      int size = 0;
      if (Key.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Key);
      }
      if (Value.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Value);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XKeyValuePair other) {
      if (other == null) {
        return;
      }
      // A merge from a pair with an empty Key keeps the current Key, so merging never clears a
      // field.
      if (other.Key.Length != 0) {
        Key = other.Key;
      }
      if (other.Value.Length != 0) {
        Value = other.Value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown fields are skipped and lost on re-serialization; a repeated key tag simply
            // overwrites, so the last one wins.
            input.SkipLastField();
            break;
          case 10: {
            Key = input.ReadString();
            break;
          }
          case 18: {
            Value = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
