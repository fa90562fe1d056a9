/*
 * Holds one XUserComms record as a protobuf message of fourteen fields (three int32, three int64,
 * six strings, one XUserCommsState enum and one bool) and moves it to and from the binary wire
 * format. Parser produces empty instances that MergeFrom(CodedInputStream) fills tag by tag.
 * WriteTo and CalculateSize apply identical non-default tests, so the computed size matches the
 * bytes written. Default values (0, "", false and XUserCommsState.NotPopulated) are never written
 * and never copied by MergeFrom(XUserComms). Equals, GetHashCode and the copy constructor each
 * cover all fourteen fields, so a new field belongs in each of them and in the wire methods.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class XUserComms : pb::IMessage<XUserComms> {
    /// <summary>
    /// One shared parser for the type; its factory supplies a new empty XUserComms for each parse,
    /// which MergeFrom(CodedInputStream) then fills.
    /// </summary>
    private static readonly pb::MessageParser<XUserComms> _parser = new pb::MessageParser<XUserComms>(() => new XUserComms());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XUserComms> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the schema up by position 53 in the message list of SharedReflection.Descriptor. The
      // index and that list's order have to agree, or reflection and JSON formatting describe a
      // different message.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[53]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserComms() {
    }

    /// <summary>
    /// Copies all fourteen values. The enum, bool and numbers are value copies, and the strings
    /// share references, which is harmless because strings are immutable and setters only replace
    /// references.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserComms(XUserComms other) : this() {
      userCommsID_ = other.userCommsID_;
      userID_ = other.userID_;
      recordID_ = other.recordID_;
      sessionID_ = other.sessionID_;
      roomName_ = other.roomName_;
      meetingToken_ = other.meetingToken_;
      dateCreated_ = other.dateCreated_;
      scheduledStart_ = other.scheduledStart_;
      state_ = other.state_;
      initiator_ = other.initiator_;
      start_ = other.start_;
      duration_ = other.duration_;
      session_ = other.session_;
      logs_ = other.logs_;
    }

    /// <summary>
    /// Returns a separate instance through the copy constructor, so later changes to either object
    /// do not show in the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserComms Clone() {
      return new XUserComms(this);
    }

    /// <summary>Field number for the "userCommsID" field.</summary>
    public const int UserCommsIDFieldNumber = 1;
    private int userCommsID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int UserCommsID {
      get { return userCommsID_; }
      set {
        userCommsID_ = value;
      }
    }

    /// <summary>Field number for the "userID" field.</summary>
    public const int UserIDFieldNumber = 2;
    /// <summary>
    /// Starts as "" and never becomes null, because the setter rejects null. The Length tests in
    /// GetHashCode, WriteTo, CalculateSize and MergeFrom depend on that.
    /// </summary>
    private string userID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserID {
      get { return userID_; }
      set {
        // CheckNotNull throws ArgumentNullException for null and otherwise passes the value
        // through; assign "" to empty the field.
        userID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "recordID" field.</summary>
    public const int RecordIDFieldNumber = 3;
    private int recordID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RecordID {
      get { return recordID_; }
      set {
        recordID_ = value;
      }
    }

    /// <summary>Field number for the "sessionID" field.</summary>
    public const int SessionIDFieldNumber = 4;
    private string sessionID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SessionID {
      get { return sessionID_; }
      set {
        sessionID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "roomName" field.</summary>
    public const int RoomNameFieldNumber = 5;
    private string roomName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string RoomName {
      get { return roomName_; }
      set {
        roomName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "meetingToken" field.</summary>
    public const int MeetingTokenFieldNumber = 6;
    private string meetingToken_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MeetingToken {
      get { return meetingToken_; }
      set {
        meetingToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "dateCreated" field.</summary>
    public const int DateCreatedFieldNumber = 7;
    private long dateCreated_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long DateCreated {
      get { return dateCreated_; }
      set {
        dateCreated_ = value;
      }
    }

    /// <summary>Field number for the "scheduledStart" field.</summary>
    public const int ScheduledStartFieldNumber = 8;
    private long scheduledStart_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long ScheduledStart {
      get { return scheduledStart_; }
      set {
        scheduledStart_ = value;
      }
    }

    /// <summary>Field number for the "state" field.</summary>
    public const int StateFieldNumber = 9;
    /// <summary>
    /// Starts at NotPopulated, the value every skip test in this class treats as unset. Any other
    /// value, including a number with no named member, is written and compared.
    /// </summary>
    private global::Dalrinor.Protobuf.XUserCommsState state_ = global::Dalrinor.Protobuf.XUserCommsState.NotPopulated;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XUserCommsState State {
      get { return state_; }
      set {
        state_ = value;
      }
    }

    /// <summary>Field number for the "initiator" field.</summary>
    public const int InitiatorFieldNumber = 10;
    /// <summary>
    /// False is the default, so only true is ever written or copied by a merge.
    /// </summary>
    private bool initiator_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Initiator {
      get { return initiator_; }
      set {
        initiator_ = value;
      }
    }

    /// <summary>Field number for the "start" field.</summary>
    public const int StartFieldNumber = 11;
    private long start_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long Start {
      get { return start_; }
      set {
        start_ = value;
      }
    }

    /// <summary>Field number for the "duration" field.</summary>
    public const int DurationFieldNumber = 12;
    /// <summary>
    /// A plain int with no unit or range check in this code. A negative value encodes as a ten-byte
    /// varint, and 0 is treated as absent.
    /// </summary>
    private int duration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Duration {
      get { return duration_; }
      set {
        duration_ = value;
      }
    }

    /// <summary>Field number for the "session" field.</summary>
    public const int SessionFieldNumber = 13;
    private string session_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Session {
      get { return session_; }
      set {
        session_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "logs" field.</summary>
    public const int LogsFieldNumber = 14;
    private string logs_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Logs {
      get { return logs_; }
      set {
        logs_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The "as" cast maps null and objects of other types to null, which the typed overload
      // answers with false.
      return Equals(other as XUserComms);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XUserComms other) {
      // Null is never equal, even to an instance whose fields all hold defaults.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in declaration order, and the first difference returns false.
      if (UserCommsID != other.UserCommsID) return false;
      if (UserID != other.UserID) return false;
      if (RecordID != other.RecordID) return false;
      if (SessionID != other.SessionID) return false;
      if (RoomName != other.RoomName) return false;
      if (MeetingToken != other.MeetingToken) return false;
      if (DateCreated != other.DateCreated) return false;
      if (ScheduledStart != other.ScheduledStart) return false;
      // Enum values compare by their underlying number, so two unnamed values match only when the
      // numbers are equal.
      if (State != other.State) return false;
      if (Initiator != other.Initiator) return false;
      if (Start != other.Start) return false;
      if (Duration != other.Duration) return false;
      if (Session != other.Session) return false;
      if (Logs != other.Logs) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each non-default field. Defaults add nothing, so
      // instances that Equals reports as equal always hash the same.
      int hash = 1;
      if (UserCommsID != 0) hash ^= UserCommsID.GetHashCode();
      if (UserID.Length != 0) hash ^= UserID.GetHashCode();
      if (RecordID != 0) hash ^= RecordID.GetHashCode();
      if (SessionID.Length != 0) hash ^= SessionID.GetHashCode();
      if (RoomName.Length != 0) hash ^= RoomName.GetHashCode();
      if (MeetingToken.Length != 0) hash ^= MeetingToken.GetHashCode();
      if (DateCreated != 0L) hash ^= DateCreated.GetHashCode();
      if (ScheduledStart != 0L) hash ^= ScheduledStart.GetHashCode();
      // NotPopulated contributes nothing here, matching the test WriteTo uses to leave the field
      // out.
      if (State != global::Dalrinor.Protobuf.XUserCommsState.NotPopulated) hash ^= State.GetHashCode();
      if (Initiator != false) hash ^= Initiator.GetHashCode();
      if (Start != 0L) hash ^= Start.GetHashCode();
      if (Duration != 0) hash ^= Duration.GetHashCode();
      if (Session.Length != 0) hash ^= Session.GetHashCode();
      if (Logs.Length != 0) hash ^= Logs.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Builds the JSON diagnostic text through JsonFormatter, which takes field names from
      // Descriptor.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (UserCommsID != 0) {
        // The tag is the field number shifted left three bits ORed with the wire type: 1 << 3 | 0
        // (varint) = 8.
        output.WriteRawTag(8);
        output.WriteInt32(UserCommsID);
      }
      if (UserID.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(UserID);
      }
      if (RecordID != 0) {
        // 3 << 3 | 0 = 24. The tag depends on field number and wire type, not on the C# type of
        // the property.
        output.WriteRawTag(24);
        output.WriteInt32(RecordID);
      }
      if (SessionID.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(SessionID);
      }
      if (RoomName.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(RoomName);
      }
      if (MeetingToken.Length != 0) {
        // 6 << 3 | 2 = 50, wire type 2 being length-delimited: a UTF-8 length prefix followed by
        // the bytes.
        output.WriteRawTag(50);
        output.WriteString(MeetingToken);
      }
      if (DateCreated != 0L) {
        output.WriteRawTag(56);
        output.WriteInt64(DateCreated);
      }
      if (ScheduledStart != 0L) {
        output.WriteRawTag(64);
        output.WriteInt64(ScheduledStart);
      }
      if (State != global::Dalrinor.Protobuf.XUserCommsState.NotPopulated) {
        // 9 << 3 | 0 = 72. An enum travels as a varint of its underlying number.
        output.WriteRawTag(72);
        // The int cast writes the raw number, so a value with no named member is preserved on
        // output.
        output.WriteEnum((int) State);
      }
      if (Initiator != false) {
        // 10 << 3 | 0 = 80. A bool is a varint, and true is written as the single byte 1.
        output.WriteRawTag(80);
        output.WriteBool(Initiator);
      }
      if (Start != 0L) {
        output.WriteRawTag(88);
        output.WriteInt64(Start);
      }
      if (Duration != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(Duration);
      }
      if (Session.Length != 0) {
        // 13 << 3 | 2 = 106; the largest tag, 114 for field 14, still fits in one byte.
        output.WriteRawTag(106);
        output.WriteString(Session);
      }
      if (Logs.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(Logs);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must keep the same skip tests and field set as WriteTo, or buffers sized from this result
      // will not match the output. Every tag here costs one byte because none exceeds 127.
      int size = 0;
      if (UserCommsID != 0) {
        // A varint carries 7 bits per byte, so UserCommsID 300 takes 2 bytes and the field 1 + 2 =
        // 3. A negative int32 takes 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(UserCommsID);
      }
      if (UserID.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so "abc" costs 1 + 3 =
        // 4 and the whole field 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserID);
      }
      if (RecordID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordID);
      }
      if (SessionID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SessionID);
      }
      if (RoomName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RoomName);
      }
      if (MeetingToken.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MeetingToken);
      }
      if (DateCreated != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(DateCreated);
      }
      if (ScheduledStart != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(ScheduledStart);
      }
      if (State != global::Dalrinor.Protobuf.XUserCommsState.NotPopulated) {
        // Sized from the underlying number, like any int32 varint, so a negative enum number costs
        // ten bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) State);
      }
      if (Initiator != false) {
        // True always encodes as the single byte 1, so the field is exactly one tag byte plus one
        // value byte, with no size call needed.
        size += 1 + 1;
      }
      if (Start != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Start);
      }
      if (Duration != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Duration);
      }
      if (Session.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Session);
      }
      if (Logs.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Logs);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XUserComms other) {
      // Merging from null leaves this instance unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite, so 0 or "" in the source keeps this instance's
      // value; the merge can set fields but not clear them.
      if (other.UserCommsID != 0) {
        UserCommsID = other.UserCommsID;
      }
      if (other.UserID.Length != 0) {
        UserID = other.UserID;
      }
      if (other.RecordID != 0) {
        RecordID = other.RecordID;
      }
      if (other.SessionID.Length != 0) {
        SessionID = other.SessionID;
      }
      if (other.RoomName.Length != 0) {
        RoomName = other.RoomName;
      }
      if (other.MeetingToken.Length != 0) {
        MeetingToken = other.MeetingToken;
      }
      if (other.DateCreated != 0L) {
        DateCreated = other.DateCreated;
      }
      if (other.ScheduledStart != 0L) {
        ScheduledStart = other.ScheduledStart;
      }
      // A source State of NotPopulated leaves the current State in place.
      if (other.State != global::Dalrinor.Protobuf.XUserCommsState.NotPopulated) {
        State = other.State;
      }
      // A merge can turn Initiator on but never back to false.
      if (other.Initiator != false) {
        Initiator = other.Initiator;
      }
      if (other.Start != 0L) {
        Start = other.Start;
      }
      if (other.Duration != 0) {
        Duration = other.Duration;
      }
      if (other.Session.Length != 0) {
        Session = other.Session;
      }
      if (other.Logs.Length != 0) {
        Logs = other.Logs;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 once input is exhausted, ending the loop; fields may arrive in any
      // order.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags, including a known field number with a different wire type, are skipped
            // and not kept, so re-serialising drops them.
            input.SkipLastField();
            break;
          case 8: {
            UserCommsID = input.ReadInt32();
            break;
          }
          case 18: {
            UserID = input.ReadString();
            break;
          }
          case 24: {
            RecordID = input.ReadInt32();
            break;
          }
          case 34: {
            SessionID = input.ReadString();
            break;
          }
          case 42: {
            RoomName = input.ReadString();
            break;
          }
          case 50: {
            MeetingToken = input.ReadString();
            break;
          }
          case 56: {
            DateCreated = input.ReadInt64();
            break;
          }
          case 64: {
            ScheduledStart = input.ReadInt64();
            break;
          }
          case 72: {
            // Writes the backing field directly instead of going through the property, which has
            // the same effect because the setter checks nothing. The cast keeps numbers with no
            // named member, and WriteTo later writes them back out unchanged.
            state_ = (global::Dalrinor.Protobuf.XUserCommsState) input.ReadEnum();
            break;
          }
          case 80: {
            // Any non-zero varint reads as true, so re-encoding it always yields the single byte
            // 1.
            Initiator = input.ReadBool();
            break;
          }
          case 88: {
            Start = input.ReadInt64();
            break;
          }
          case 96: {
            Duration = input.ReadInt32();
            break;
          }
          case 106: {
            // Assigned on every occurrence, so a field repeated in the input keeps its last value.
            Session = input.ReadString();
            break;
          }
          case 114: {
            Logs = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
