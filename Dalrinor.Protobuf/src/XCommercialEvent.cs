/*
 * Holds one record of six scalar fields and converts it to and from the protobuf binary format.
 * WriteTo writes the bytes and CalculateSize predicts their count. MergeFrom(CodedInputStream)
 * reads them back and is usually reached through the static Parser, while
 * MergeFrom(XCommercialEvent) and the copy constructor combine or duplicate in-memory instances.
 * Under proto3 rules a field holding zero or an empty string counts as unset: it is not written,
 * not hashed and not merged over another value. WriteTo, CalculateSize, GetHashCode and both
 * MergeFrom overloads therefore apply the same default test.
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
public sealed class XCommercialEvent : pb::IMessage<XCommercialEvent> {
  /// <summary>
  /// Shared by all callers; its factory builds an empty instance that the parser then fills through
  /// MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<XCommercialEvent> _parser = new pb::MessageParser<XCommercialEvent>(() => new XCommercialEvent());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<XCommercialEvent> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the type up by position in the shared file descriptor, so the index stays right only
    // while that descriptor lists its message types in the same order.
    get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[44]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XCommercialEvent() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XCommercialEvent(XCommercialEvent other) : this() {
    // Every field is a value type or an immutable string, so copying them one by one yields a
    // clone that no later change to the source can affect.
    commercialEventID_ = other.commercialEventID_;
    extID_ = other.extID_;
    handledState_ = other.handledState_;
    eventType_ = other.eventType_;
    lastEditBy_ = other.lastEditBy_;
    lastEditDate_ = other.lastEditDate_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XCommercialEvent Clone() {
    return new XCommercialEvent(this);
  }

  /// <summary>Field number for the "commercialEventID" field.</summary>
  public const int CommercialEventIDFieldNumber = 1;
  private int commercialEventID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CommercialEventID {
    get { return commercialEventID_; }
    set {
      commercialEventID_ = value;
    }
  }

  /// <summary>Field number for the "extID" field.</summary>
  public const int ExtIDFieldNumber = 2;
  private string extID_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ExtID {
    get { return extID_; }
    set {
      // Null is rejected with an exception rather than stored, which keeps the Length checks in
      // GetHashCode, WriteTo, CalculateSize and MergeFrom from dereferencing null; the empty
      // string is the unset value.
      extID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "handledState" field.</summary>
  public const int HandledStateFieldNumber = 3;
  private int handledState_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int HandledState {
    get { return handledState_; }
    set {
      handledState_ = value;
    }
  }

  /// <summary>Field number for the "eventType" field.</summary>
  public const int EventTypeFieldNumber = 4;
  private string eventType_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string EventType {
    get { return eventType_; }
    set {
      eventType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "lastEditBy" field.</summary>
  public const int LastEditByFieldNumber = 5;
  private string lastEditBy_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string LastEditBy {
    get { return lastEditBy_; }
    set {
      lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "lastEditDate" field.</summary>
  public const int LastEditDateFieldNumber = 6;
  private long lastEditDate_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long LastEditDate {
    get { return lastEditDate_; }
    set {
      lastEditDate_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // A null, or an object of another type, becomes null through the as cast and so compares
    // unequal.
    return Equals(other as XCommercialEvent);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(XCommercialEvent other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Every field is compared, defaults included; string != compares content ordinally, not
    // references.
    if (CommercialEventID != other.CommercialEventID) return false;
    if (ExtID != other.ExtID) return false;
    if (HandledState != other.HandledState) return false;
    if (EventType != other.EventType) return false;
    if (LastEditBy != other.LastEditBy) return false;
    if (LastEditDate != other.LastEditDate) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Skipping default fields matches WriteTo, and equal messages hold equal field values, so they
    // XOR the same terms; an all-default message hashes to 1.
    int hash = 1;
    if (CommercialEventID != 0) hash ^= CommercialEventID.GetHashCode();
    if (ExtID.Length != 0) hash ^= ExtID.GetHashCode();
    if (HandledState != 0) hash ^= HandledState.GetHashCode();
    if (EventType.Length != 0) hash ^= EventType.GetHashCode();
    if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
    if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (CommercialEventID != 0) {
      // Each tag is the field number shifted left three bits plus the wire type: 8 is field 1 as
      // varint (1<<3|0), 18 is field 2 length-delimited (2<<3|2), 48 is field 6 varint (6<<3|0).
      // Fields go out in ascending field-number order.
      output.WriteRawTag(8);
      output.WriteInt32(CommercialEventID);
    }
    if (ExtID.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(ExtID);
    }
    if (HandledState != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(HandledState);
    }
    if (EventType.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(EventType);
    }
    if (LastEditBy.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(LastEditBy);
    }
    if (LastEditDate != 0L) {
      output.WriteRawTag(48);
      output.WriteInt64(LastEditDate);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (CommercialEventID != 0) {
      // Every field number here is below 16, so each tag fits in one byte, hence the 1. For
      // example, CommercialEventID 300 takes a two-byte varint, giving 3; a negative int32 is
      // sign-extended to ten bytes, giving 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CommercialEventID);
    }
    if (ExtID.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ExtID);
    }
    if (HandledState != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(HandledState);
    }
    if (EventType.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(EventType);
    }
    if (LastEditBy.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
    }
    if (LastEditDate != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(XCommercialEvent other) {
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so merging can never reset a field back to 0 or an empty
    // string.
    if (other.CommercialEventID != 0) {
      CommercialEventID = other.CommercialEventID;
    }
    if (other.ExtID.Length != 0) {
      ExtID = other.ExtID;
    }
    if (other.HandledState != 0) {
      HandledState = other.HandledState;
    }
    if (other.EventType.Length != 0) {
      EventType = other.EventType;
    }
    if (other.LastEditBy.Length != 0) {
      LastEditBy = other.LastEditBy;
    }
    if (other.LastEditDate != 0L) {
      LastEditDate = other.LastEditDate;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop; a field that appears again
    // later in the stream overwrites the earlier value.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Tags this message does not know are skipped and not kept, so serializing the result
          // again drops them.
          input.SkipLastField();
          break;
        case 8: {
          CommercialEventID = input.ReadInt32();
          break;
        }
        case 18: {
          ExtID = input.ReadString();
          break;
        }
        case 24: {
          HandledState = input.ReadInt32();
          break;
        }
        case 34: {
          EventType = input.ReadString();
          break;
        }
        case 42: {
          LastEditBy = input.ReadString();
          break;
        }
        case 48: {
          LastEditDate = input.ReadInt64();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
