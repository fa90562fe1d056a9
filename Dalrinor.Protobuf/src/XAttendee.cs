/*
 * Holds one protocol buffer message made of three int fields, one long field and four string
 * fields, and converts it to and from the protobuf wire format. Parser creates an empty instance
 * and fills it through MergeFrom(CodedInputStream). WriteTo and CalculateSize walk the same fields
 * in the same order with the same skip rules, so the computed size matches the bytes written. A
 * field at its default (0 or an empty string) is never written, hashed or copied by
 * MergeFrom(XAttendee), so an unset field and a field set to its default look the same. The string
 * setters reject null, so every string field stays non-null.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  public sealed class XAttendee : pb::IMessage<XAttendee> {
    /// <summary>
    /// Shared parser whose factory returns a new instance with every field at its default for each
    /// parse; the parse then fills that instance through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<XAttendee> _parser = new pb::MessageParser<XAttendee>(() => new XAttendee());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XAttendee> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes this message's descriptor from position 10 of the shared file descriptor's message
      // list, so the index must match where this type sits in that list.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XAttendee() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XAttendee(XAttendee other) : this() {
      // Every field is an int, a long or an immutable string, so copying the values gives a clone
      // that shares no mutable state with the original.
      attendeeID_ = other.attendeeID_;
      appointmentID_ = other.appointmentID_;
      userID_ = other.userID_;
      recordID_ = other.recordID_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      tempAppointmentID_ = other.tempAppointmentID_;
      tempRecordID_ = other.tempRecordID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XAttendee Clone() {
      return new XAttendee(this);
    }

    /// <summary>Field number for the "AttendeeID" field.</summary>
    public const int AttendeeIDFieldNumber = 1;
    private int attendeeID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AttendeeID {
      get { return attendeeID_; }
      set {
        attendeeID_ = value;
      }
    }

    /// <summary>Field number for the "AppointmentID" field.</summary>
    public const int AppointmentIDFieldNumber = 2;
    private int appointmentID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AppointmentID {
      get { return appointmentID_; }
      set {
        appointmentID_ = value;
      }
    }

    /// <summary>Field number for the "UserID" field.</summary>
    public const int UserIDFieldNumber = 3;
    /// <summary>
    /// Starts as an empty string rather than null, and the setter keeps it non-null; WriteTo,
    /// CalculateSize, GetHashCode and MergeFrom read Length without a null check and rely on this.
    /// </summary>
    private string userID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserID {
      get { return userID_; }
      set {
        // CheckNotNull throws on null, so assigning null fails instead of storing it; the other
        // string setters follow the same rule.
        userID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RecordID" field.</summary>
    public const int RecordIDFieldNumber = 4;
    private int recordID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RecordID {
      get { return recordID_; }
      set {
        recordID_ = value;
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 5;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 6;
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>Field number for the "TempAppointmentID" field.</summary>
    public const int TempAppointmentIDFieldNumber = 7;
    private string tempAppointmentID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TempAppointmentID {
      get { return tempAppointmentID_; }
      set {
        tempAppointmentID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TempRecordID" field.</summary>
    public const int TempRecordIDFieldNumber = 8;
    private string tempRecordID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TempRecordID {
      get { return tempRecordID_; }
      set {
        tempRecordID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Any argument that is not an XAttendee becomes null through the as cast and so compares
      // unequal.
      return Equals(other as XAttendee);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XAttendee other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares every field by value, with strings compared ordinally, so two messages with all
      // fields at their defaults are equal.
      if (AttendeeID != other.AttendeeID) return false;
      if (AppointmentID != other.AppointmentID) return false;
      if (UserID != other.UserID) return false;
      if (RecordID != other.RecordID) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      if (TempAppointmentID != other.TempAppointmentID) return false;
      if (TempRecordID != other.TempRecordID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each non-default field only; because Equals compares
      // these same fields, equal messages always give equal hashes.
      int hash = 1;
      if (AttendeeID != 0) hash ^= AttendeeID.GetHashCode();
      if (AppointmentID != 0) hash ^= AppointmentID.GetHashCode();
      if (UserID.Length != 0) hash ^= UserID.GetHashCode();
      if (RecordID != 0) hash ^= RecordID.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      if (TempAppointmentID.Length != 0) hash ^= TempAppointmentID.GetHashCode();
      if (TempRecordID.Length != 0) hash ^= TempRecordID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns the message formatted as JSON for diagnostics, not as wire bytes.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag byte is the field number shifted left three bits plus the wire type; AttendeeID
      // is field 1 as a varint, so 1<<3|0 = 8. Fields at their default are left out entirely.
      if (AttendeeID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(AttendeeID);
      }
      if (AppointmentID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(AppointmentID);
      }
      if (UserID.Length != 0) {
        // 26 is field 3 with wire type 2 (length-delimited): 3<<3|2 = 26; WriteString writes the
        // UTF-8 byte length and then the bytes.
        output.WriteRawTag(26);
        output.WriteString(UserID);
      }
      if (RecordID != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(RecordID);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(LastEditBy);
      }
      // Tag 48 is field 6 as a varint (6<<3 = 48), and the value is written as a 64-bit varint.
      if (LastEditDate != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(LastEditDate);
      }
      if (TempAppointmentID.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(TempAppointmentID);
      }
      if (TempRecordID.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(TempRecordID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo field for field. Every field number is at most 15, so every tag fits in
      // one byte, which gives the 1 + in each term. Example: AttendeeID 5 and UserID "ab" with
      // everything else at its default give (1+1) + (1+1+2) = 6 bytes.
      int size = 0;
      if (AttendeeID != 0) {
        // ComputeInt32Size counts the varint bytes; a negative int32 is sign-extended and takes 10
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AttendeeID);
      }
      if (AppointmentID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AppointmentID);
      }
      if (UserID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserID);
      }
      if (RecordID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordID);
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      if (TempAppointmentID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TempAppointmentID);
      }
      if (TempRecordID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TempRecordID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XAttendee other) {
      // A null source counts as nothing to merge and leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to 0 or an empty
      // string; a field set on both sides ends up with the source's value.
      if (other.AttendeeID != 0) {
        AttendeeID = other.AttendeeID;
      }
      if (other.AppointmentID != 0) {
        AppointmentID = other.AppointmentID;
      }
      if (other.UserID.Length != 0) {
        UserID = other.UserID;
      }
      if (other.RecordID != 0) {
        RecordID = other.RecordID;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
      if (other.TempAppointmentID.Length != 0) {
        TempAppointmentID = other.TempAppointmentID;
      }
      if (other.TempRecordID.Length != 0) {
        TempRecordID = other.TempRecordID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0, which marks the end of input; a field that appears
      // more than once keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not matched below, including a known field number that arrives with another
            // wire type, is skipped and its data is dropped rather than kept on the message.
            input.SkipLastField();
            break;
          case 8: {
            // Unlike MergeFrom(XAttendee), a value read here is assigned even when it is 0 or
            // empty.
            AttendeeID = input.ReadInt32();
            break;
          }
          case 16: {
            AppointmentID = input.ReadInt32();
            break;
          }
          case 26: {
            // ReadString decodes a length-prefixed UTF-8 string, and the property setter then
            // applies the non-null check.
            UserID = input.ReadString();
            break;
          }
          case 32: {
            RecordID = input.ReadInt32();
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
          case 58: {
            TempAppointmentID = input.ReadString();
            break;
          }
          case 66: {
            TempRecordID = input.ReadString();
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
