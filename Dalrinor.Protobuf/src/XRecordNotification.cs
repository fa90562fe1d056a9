/*
 * Holds RecordNotificationID, RecordID, NotificationID, LastEditBy and LastEditDate as a protobuf
 * message and converts them to and from the wire format. Parser starts from an empty instance
 * filled by MergeFrom(CodedInputStream). WriteTo and CalculateSize write and size only the fields
 * that differ from 0 or an empty string. Its tags and field types match XNotificationGroup one for
 * one, so bytes written by either parse without error as the other, with the three integers
 * landing in differently named properties. Clone, Equals, GetHashCode and
 * MergeFrom(XRecordNotification) cover the same five fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  #region Messages
  /// <summary>
  ///Notification of a specific record
  /// </summary>
  public sealed class XRecordNotification : pb::IMessage<XRecordNotification> {
    private static readonly pb::MessageParser<XRecordNotification> _parser = new pb::MessageParser<XRecordNotification>(() => new XRecordNotification());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XRecordNotification> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 20 into the shared descriptor's message list; it must track this message's position
      // there.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[20]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XRecordNotification() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XRecordNotification(XRecordNotification other) : this() {
      // Straight field copy; the LastEditBy string is shared, which cannot carry changes between
      // messages because strings are immutable.
      recordNotificationID_ = other.recordNotificationID_;
      recordID_ = other.recordID_;
      notificationID_ = other.notificationID_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XRecordNotification Clone() {
      return new XRecordNotification(this);
    }

    public const int RecordNotificationIDFieldNumber = 1;
    private int recordNotificationID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RecordNotificationID {
      get { return recordNotificationID_; }
      set {
        recordNotificationID_ = value;
      }
    }

    public const int RecordIDFieldNumber = 2;
    private int recordID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RecordID {
      get { return recordID_; }
      set {
        recordID_ = value;
      }
    }

    public const int NotificationIDFieldNumber = 3;
    private int notificationID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NotificationID {
      get { return notificationID_; }
      set {
        notificationID_ = value;
      }
    }

    public const int LastEditByFieldNumber = 4;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        // Null is refused with an exception, keeping lastEditBy_ non-null for the Length checks
        // that decide whether the field is written, hashed or merged.
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int LastEditDateFieldNumber = 5;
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
      // Null or a different message type becomes null through the as-cast and so compares unequal.
      return Equals(other as XRecordNotification);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XRecordNotification other) {
      // A null argument is unequal, and the same reference is equal without comparing any fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RecordNotificationID != other.RecordNotificationID) return false;
      if (RecordID != other.RecordID) return false;
      if (NotificationID != other.NotificationID) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XOR of non-default field hashes from a start of 1, so equal hashes do not imply equality:
      // RecordID 5 with NotificationID 5 gives 1 ^ 5 ^ 5 = 1, the same as an empty message.
      int hash = 1;
      if (RecordNotificationID != 0) hash ^= RecordNotificationID.GetHashCode();
      if (RecordID != 0) hash ^= RecordID.GetHashCode();
      if (NotificationID != 0) hash ^= NotificationID.GetHashCode();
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
      if (RecordNotificationID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(RecordNotificationID);
      }
      if (RecordID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(RecordID);
      }
      if (NotificationID != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(NotificationID);
      }
      if (LastEditBy.Length != 0) {
        // Tag 34 = 4<<3|2, the length-delimited wire type, which WriteString follows with the byte
        // length and the UTF-8 bytes.
        output.WriteRawTag(34);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(LastEditDate);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Field numbers 1 to 5 all fit a one-byte tag; RecordID 300 takes a two-byte varint, so it
      // adds 3.
      if (RecordNotificationID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordNotificationID);
      }
      if (RecordID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordID);
      }
      if (NotificationID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NotificationID);
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        // Sizes the same varint as WriteInt64 writes, over the full 64 bits; it must stay in step
        // with the WriteInt64 call above.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XRecordNotification other) {
      if (other == null) {
        return;
      }
      // A zero or empty value in other never overwrites; merging {RecordID 0, NotificationID 9}
      // into {RecordID 2} gives RecordID 2 and NotificationID 9.
      if (other.RecordNotificationID != 0) {
        RecordNotificationID = other.RecordNotificationID;
      }
      if (other.RecordID != 0) {
        RecordID = other.RecordID;
      }
      if (other.NotificationID != 0) {
        NotificationID = other.NotificationID;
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
      // Reads until ReadTag returns 0 at end of input; each case assigns, so a repeated field
      // keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags and mismatched wire types are skipped and discarded rather than kept
            // for re-serialisation.
            input.SkipLastField();
            break;
          case 8: {
            RecordNotificationID = input.ReadInt32();
            break;
          }
          case 16: {
            RecordID = input.ReadInt32();
            break;
          }
          case 24: {
            NotificationID = input.ReadInt32();
            break;
          }
          case 34: {
            LastEditBy = input.ReadString();
            break;
          }
          case 40: {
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
