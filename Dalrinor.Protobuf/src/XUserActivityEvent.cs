/*
 * Holds one event: a ControlID integer, a TempFormDataID string, a 64-bit Timestamp and an
 * XUserActivityType, and converts it to and from the protobuf wire format. XUserActivity keeps a
 * list of these and embeds each one through a codec built on this class's Parser. Every field is a
 * value or an immutable string, so Clone copies field by field. ActivityType's default is
 * OpenForm; like zero and the empty string, it is left out on write and skipped when merging or
 * hashing.
 */
#pragma warning disable CS1591, CS0612, CS3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  public sealed class XUserActivityEvent : pb::IMessage<XUserActivityEvent> {
    private static readonly pb::MessageParser<XUserActivityEvent> _parser = new pb::MessageParser<XUserActivityEvent>(() => new XUserActivityEvent());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XUserActivityEvent> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this type's descriptor by position from SharedReflection.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[35]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserActivityEvent() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserActivityEvent(XUserActivityEvent other) : this() {
      // Plain assignment makes an independent copy, because none of these fields refers to mutable
      // data.
      controlID_ = other.controlID_;
      tempFormDataID_ = other.tempFormDataID_;
      timestamp_ = other.timestamp_;
      activityType_ = other.activityType_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserActivityEvent Clone() {
      return new XUserActivityEvent(this);
    }

    /// <summary>Field number for the "ControlID" field.</summary>
    public const int ControlIDFieldNumber = 1;
    private int controlID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ControlID {
      get { return controlID_; }
      set {
        controlID_ = value;
      }
    }

    /// <summary>Field number for the "TempFormDataID" field.</summary>
    public const int TempFormDataIDFieldNumber = 2;
    private string tempFormDataID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TempFormDataID {
      get { return tempFormDataID_; }
      set {
        // Rejecting null keeps TempFormDataID non-null, which the Length checks in WriteTo,
        // CalculateSize, GetHashCode and MergeFrom depend on.
        tempFormDataID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Timestamp" field.</summary>
    public const int TimestampFieldNumber = 3;
    private long timestamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long Timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = value;
      }
    }

    /// <summary>Field number for the "ActivityType" field.</summary>
    public const int ActivityTypeFieldNumber = 4;
    /// <summary>
    /// OpenForm serves as this field's default in every check below, so a value of OpenForm is
    /// neither written nor merged.
    /// </summary>
    private global::Dalrinor.Protobuf.XUserActivityType activityType_ = global::Dalrinor.Protobuf.XUserActivityType.OpenForm;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XUserActivityType ActivityType {
      get { return activityType_; }
      set {
        activityType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XUserActivityEvent);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XUserActivityEvent other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // All four fields must match; unlike GetHashCode, no field is skipped here, because defaults
      // compare equal anyway.
      if (ControlID != other.ControlID) return false;
      if (TempFormDataID != other.TempFormDataID) return false;
      if (Timestamp != other.Timestamp) return false;
      if (ActivityType != other.ActivityType) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (ControlID != 0) hash ^= ControlID.GetHashCode();
      if (TempFormDataID.Length != 0) hash ^= TempFormDataID.GetHashCode();
      if (Timestamp != 0L) hash ^= Timestamp.GetHashCode();
      // Defaults are skipped as in WriteTo; skipping them keeps hashes consistent, because equal
      // messages have the same non-default fields.
      if (ActivityType != global::Dalrinor.Protobuf.XUserActivityType.OpenForm) hash ^= ActivityType.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ControlID != 0) {
        // Tag 8 is (1 << 3) | 0, field 1 as a varint. Fields are written in ascending field-number
        // order, the order a reader would expect.
        output.WriteRawTag(8);
        output.WriteInt32(ControlID);
      }
      if (TempFormDataID.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(TempFormDataID);
      }
      if (Timestamp != 0L) {
        // Tag 24 is (3 << 3) | 0, so Timestamp is written as a varint and not as a fixed eight
        // bytes.
        output.WriteRawTag(24);
        output.WriteInt64(Timestamp);
      }
      // An event whose ActivityType is OpenForm writes no field 4, so readers fall back to the
      // initializer default of OpenForm.
      if (ActivityType != global::Dalrinor.Protobuf.XUserActivityType.OpenForm) {
        output.WriteRawTag(32);
        output.WriteEnum((int) ActivityType);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ControlID != 0) {
        // For example, ControlID 5 costs 1 + 1 = 2 bytes, and Timestamp 1,000,000 needs a
        // three-byte varint, giving 1 + 3 = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ControlID);
      }
      if (TempFormDataID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TempFormDataID);
      }
      if (Timestamp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Timestamp);
      }
      if (ActivityType != global::Dalrinor.Protobuf.XUserActivityType.OpenForm) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ActivityType);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XUserActivityEvent other) {
      if (other == null) {
        return;
      }
      if (other.ControlID != 0) {
        ControlID = other.ControlID;
      }
      if (other.TempFormDataID.Length != 0) {
        TempFormDataID = other.TempFormDataID;
      }
      if (other.Timestamp != 0L) {
        Timestamp = other.Timestamp;
      }
      // Like the other fields, an OpenForm value in other leaves this event's ActivityType as it
      // is.
      if (other.ActivityType != global::Dalrinor.Protobuf.XUserActivityType.OpenForm) {
        ActivityType = other.ActivityType;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of the message; a repeated tag overwrites the
      // earlier value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are discarded, so they are lost if this event is written again.
            input.SkipLastField();
            break;
          case 8: {
            ControlID = input.ReadInt32();
            break;
          }
          case 18: {
            TempFormDataID = input.ReadString();
            break;
          }
          case 24: {
            Timestamp = input.ReadInt64();
            break;
          }
          case 32: {
            // This assigns the backing field directly; the enum cast accepts any integer, so a
            // number with no named XUserActivityType value is stored as it is.
            activityType_ = (global::Dalrinor.Protobuf.XUserActivityType) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
