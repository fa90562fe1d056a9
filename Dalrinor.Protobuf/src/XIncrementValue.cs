/*
 * Holds IncrementValueID, IncrementID, TrackID, Reference and Value as a protobuf message and
 * converts them to and from the wire format. For Parser, MergeFrom(CodedInputStream) fills the
 * properties tag by tag. WriteTo emits them in field-number order, omitting any at 0 or empty
 * string, and CalculateSize applies the same omissions so the two agree. Clone, Equals,
 * GetHashCode and MergeFrom(XIncrementValue) all treat the five fields alike, so a new field has
 * to be handled in every one of these methods to keep them consistent.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  #region Messages
  public sealed class XIncrementValue : pb::IMessage<XIncrementValue> {
    private static readonly pb::MessageParser<XIncrementValue> _parser = new pb::MessageParser<XIncrementValue>(() => new XIncrementValue());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XIncrementValue> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 22 selects this message from the shared descriptor's list; a different index would
      // attach another message's descriptor to this type.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[22]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XIncrementValue() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XIncrementValue(XIncrementValue other) : this() {
      incrementValueID_ = other.incrementValueID_;
      incrementID_ = other.incrementID_;
      trackID_ = other.trackID_;
      // Both strings are copied by reference, which is enough since strings are immutable; every
      // field is a value or a string, so the clone shares nothing mutable.
      reference_ = other.reference_;
      value_ = other.value_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XIncrementValue Clone() {
      return new XIncrementValue(this);
    }

    public const int IncrementValueIDFieldNumber = 1;
    private int incrementValueID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int IncrementValueID {
      get { return incrementValueID_; }
      set {
        incrementValueID_ = value;
      }
    }

    public const int IncrementIDFieldNumber = 2;
    private int incrementID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int IncrementID {
      get { return incrementID_; }
      set {
        incrementID_ = value;
      }
    }

    public const int TrackIDFieldNumber = 3;
    private string trackID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TrackID {
      get { return trackID_; }
      set {
        // CheckNotNull throws on null, so TrackID and Reference stay non-null and the Length tests
        // in hashing, writing and merging never need a null guard.
        trackID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ReferenceFieldNumber = 4;
    private string reference_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Reference {
      get { return reference_; }
      set {
        reference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ValueFieldNumber = 5;
    private int value_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Value {
      get { return value_; }
      set {
        value_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast turns null or any other type into null, which the typed overload reports as
      // unequal.
      return Equals(other as XIncrementValue);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XIncrementValue other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (IncrementValueID != other.IncrementValueID) return false;
      if (IncrementID != other.IncrementID) return false;
      // String != compares content ordinally, so two distinct string instances holding the same
      // text count as equal.
      if (TrackID != other.TrackID) return false;
      if (Reference != other.Reference) return false;
      if (Value != other.Value) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-default fields are mixed in, starting from 1; IncrementValueID 4 and Value 6 give
      // 1 ^ 4 ^ 6 = 3.
      if (IncrementValueID != 0) hash ^= IncrementValueID.GetHashCode();
      if (IncrementID != 0) hash ^= IncrementID.GetHashCode();
      if (TrackID.Length != 0) hash ^= TrackID.GetHashCode();
      if (Reference.Length != 0) hash ^= Reference.GetHashCode();
      if (Value != 0) hash ^= Value.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (IncrementValueID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(IncrementValueID);
      }
      if (IncrementID != 0) {
        // Tag 16 is field 2 with wire type 0; 26 = 3<<3|2 and 34 = 4<<3|2 mark the two
        // length-delimited strings, and 40 = 5<<3|0.
        output.WriteRawTag(16);
        output.WriteInt32(IncrementID);
      }
      if (TrackID.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(TrackID);
      }
      if (Reference.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Reference);
      }
      if (Value != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Value);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (IncrementValueID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IncrementValueID);
      }
      if (IncrementID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IncrementID);
      }
      if (TrackID.Length != 0) {
        // ComputeStringSize counts the varint length prefix plus the UTF-8 bytes: TrackID "ab" is
        // 1 + 2 = 3, so 4 with the tag byte.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TrackID);
      }
      if (Reference.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Reference);
      }
      if (Value != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Value);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XIncrementValue other) {
      if (other == null) {
        return;
      }
      if (other.IncrementValueID != 0) {
        IncrementValueID = other.IncrementValueID;
      }
      if (other.IncrementID != 0) {
        IncrementID = other.IncrementID;
      }
      // An empty TrackID or Reference in other leaves the current one in place; merging cannot
      // clear a string.
      if (other.TrackID.Length != 0) {
        TrackID = other.TrackID;
      }
      if (other.Reference.Length != 0) {
        Reference = other.Reference;
      }
      if (other.Value != 0) {
        Value = other.Value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Fields may arrive in any order or repeat; each case overwrites, so the last occurrence
      // wins, and a 0 tag from ReadTag marks end of input.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognised tags are consumed and discarded, so data carrying extra fields still
            // parses but those fields are not kept.
            input.SkipLastField();
            break;
          case 8: {
            IncrementValueID = input.ReadInt32();
            break;
          }
          case 16: {
            IncrementID = input.ReadInt32();
            break;
          }
          case 26: {
            TrackID = input.ReadString();
            break;
          }
          case 34: {
            Reference = input.ReadString();
            break;
          }
          case 40: {
            Value = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
