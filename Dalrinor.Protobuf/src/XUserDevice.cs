/*
 * Holds a UserDeviceID integer, three strings (UserID, DeviceID, LastEditBy) and a 64-bit
 * LastEditDate, and converts them to and from the protobuf binary wire format.
 * MergeFrom(CodedInputStream) fills an instance field by field as tags arrive; WriteTo emits the
 * fields in field-number order; CalculateSize predicts WriteTo's byte count, so the two must
 * change together. Zero and the empty string count as unset: they are not written, not merged, and
 * not mixed into the hash. Every field is a value or an immutable string, so Clone and the copy
 * constructor copy field by field.
 */
#pragma warning disable CS1591, CS0612, CS3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  public sealed class XUserDevice : pb::IMessage<XUserDevice> {
    private static readonly pb::MessageParser<XUserDevice> _parser = new pb::MessageParser<XUserDevice>(() => new XUserDevice());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XUserDevice> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this type's descriptor by position from SharedReflection; ToString's JSON output
      // goes through it.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[36]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserDevice() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserDevice(XUserDevice other) : this() {
      // Assigning each field is enough for an independent copy, because strings are immutable and
      // the rest are value types.
      userDeviceID_ = other.userDeviceID_;
      userID_ = other.userID_;
      deviceID_ = other.deviceID_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserDevice Clone() {
      return new XUserDevice(this);
    }

    /// <summary>Field number for the "UserDeviceID" field.</summary>
    public const int UserDeviceIDFieldNumber = 1;
    private int userDeviceID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int UserDeviceID {
      get { return userDeviceID_; }
      set {
        userDeviceID_ = value;
      }
    }

    /// <summary>Field number for the "UserID" field.</summary>
    public const int UserIDFieldNumber = 2;
    private string userID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserID {
      get { return userID_; }
      set {
        // Rejecting null keeps UserID non-null; DeviceID and LastEditBy do the same, so every
        // Length check in this class is safe to call.
        userID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DeviceID" field.</summary>
    public const int DeviceIDFieldNumber = 3;
    private string deviceID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DeviceID {
      get { return deviceID_; }
      set {
        deviceID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 4;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 5;
    /// <summary>
    /// A 64-bit value with 0 as its unset state, written as a varint.
    /// </summary>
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
      return Equals(other as XUserDevice);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XUserDevice other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared one by one, and the first difference returns false.
      if (UserDeviceID != other.UserDeviceID) return false;
      if (UserID != other.UserID) return false;
      if (DeviceID != other.DeviceID) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Skipping default fields mirrors WriteTo, and equal messages still hash alike because
      // Equals compares the same values.
      if (UserDeviceID != 0) hash ^= UserDeviceID.GetHashCode();
      if (UserID.Length != 0) hash ^= UserID.GetHashCode();
      if (DeviceID.Length != 0) hash ^= DeviceID.GetHashCode();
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
      // Tag 8 is (1 << 3) | 0, a varint for field 1. Zero writes nothing, so an empty message
      // serializes to zero bytes.
      if (UserDeviceID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(UserDeviceID);
      }
      if (UserID.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(UserID);
      }
      if (DeviceID.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(DeviceID);
      }
      if (LastEditBy.Length != 0) {
        // Tag 34 is (4 << 3) | 2, field 4 as a length-delimited string.
        output.WriteRawTag(34);
        output.WriteString(LastEditBy);
      }
      // Tag 40 is (5 << 3) | 0, field 5 as a varint; a LastEditDate of 0 is omitted and reads back
      // as 0.
      if (LastEditDate != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(LastEditDate);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Each present field costs one tag byte plus its value. For example, UserDeviceID 7 with
      // UserID "ab" costs (1 + 1) + (1 + 1 + 2) = 6 bytes.
      if (UserDeviceID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(UserDeviceID);
      }
      if (UserID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserID);
      }
      if (DeviceID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceID);
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        // A negative LastEditDate takes the maximum ten-byte varint, so the worst case adds 11
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XUserDevice other) {
      if (other == null) {
        return;
      }
      // Only non-default values from other overwrite, so a merge can fill fields in but can never
      // blank one out.
      if (other.UserDeviceID != 0) {
        UserDeviceID = other.UserDeviceID;
      }
      if (other.UserID.Length != 0) {
        UserID = other.UserID;
      }
      if (other.DeviceID.Length != 0) {
        DeviceID = other.DeviceID;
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
      // ReadTag returns 0 at the end of the input, ending the loop; if a tag repeats, the last
      // value read wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags other than 8, 18, 26, 34 and 40 are skipped and are not kept.
            input.SkipLastField();
            break;
          case 8: {
            UserDeviceID = input.ReadInt32();
            break;
          }
          case 18: {
            UserID = input.ReadString();
            break;
          }
          case 26: {
            DeviceID = input.ReadString();
            break;
          }
          case 34: {
            LastEditBy = input.ReadString();
            break;
          }
          // Tag 40 must match the tag written in WriteTo, or LastEditDate would be skipped as
          // unknown on read.
          case 40: {
            LastEditDate = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
