/*
 * Holds NotificationGroupID, NotificationID, GroupID, LastEditBy and LastEditDate as a protobuf
 * message; LastEditDate is the only 64-bit field. Parser starts from an empty instance and
 * MergeFrom(CodedInputStream) fills it. WriteTo writes each non-default field in field-number
 * order, and CalculateSize counts exactly the bytes WriteTo would produce, so the two must change
 * together. Equality, hashing, Clone and MergeFrom(XNotificationGroup) compare or copy the same
 * five fields. Zero or empty values are never written and read back as the same defaults.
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
  ///Notification in a Group
  /// </summary>
  public sealed class XNotificationGroup : pb::IMessage<XNotificationGroup> {
    private static readonly pb::MessageParser<XNotificationGroup> _parser = new pb::MessageParser<XNotificationGroup>(() => new XNotificationGroup());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XNotificationGroup> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 19 in the shared descriptor's message list must match this message's position in
      // that list.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[19]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XNotificationGroup() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XNotificationGroup(XNotificationGroup other) : this() {
      notificationGroupID_ = other.notificationGroupID_;
      notificationID_ = other.notificationID_;
      groupID_ = other.groupID_;
      lastEditBy_ = other.lastEditBy_;
      // All five fields are values or an immutable string, so this copy leaves no state shared
      // that either message could change.
      lastEditDate_ = other.lastEditDate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XNotificationGroup Clone() {
      return new XNotificationGroup(this);
    }

    public const int NotificationGroupIDFieldNumber = 1;
    private int notificationGroupID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NotificationGroupID {
      get { return notificationGroupID_; }
      set {
        notificationGroupID_ = value;
      }
    }

    public const int NotificationIDFieldNumber = 2;
    private int notificationID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NotificationID {
      get { return notificationID_; }
      set {
        notificationID_ = value;
      }
    }

    public const int GroupIDFieldNumber = 3;
    private int groupID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GroupID {
      get { return groupID_; }
      set {
        groupID_ = value;
      }
    }

    public const int LastEditByFieldNumber = 4;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        // Rejecting null keeps lastEditBy_ non-null, which the Length checks in GetHashCode,
        // WriteTo, CalculateSize and MergeFrom rely on.
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int LastEditDateFieldNumber = 5;
    /// <summary>
    /// Stored as a signed 64-bit integer and sent as a plain Int64 varint; the code attaches no
    /// unit to it.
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
      return Equals(other as XNotificationGroup);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XNotificationGroup other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are checked in field-number order and the first mismatch returns false; messages
      // that pass every check produce identical bytes from WriteTo.
      if (NotificationGroupID != other.NotificationGroupID) return false;
      if (NotificationID != other.NotificationID) return false;
      if (GroupID != other.GroupID) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (NotificationGroupID != 0) hash ^= NotificationGroupID.GetHashCode();
      if (NotificationID != 0) hash ^= NotificationID.GetHashCode();
      if (GroupID != 0) hash ^= GroupID.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      // The long hash is reduced to an int before the XOR; as with the int fields, a zero value is
      // left out so it matches an unset field.
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (NotificationGroupID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(NotificationGroupID);
      }
      if (NotificationID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(NotificationID);
      }
      if (GroupID != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(GroupID);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        // Tag 40 = 5<<3|0; WriteInt64 uses a plain varint, not zigzag, so any negative value takes
        // ten bytes.
        output.WriteRawTag(40);
        output.WriteInt64(LastEditDate);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (NotificationGroupID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NotificationGroupID);
      }
      if (NotificationID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NotificationID);
      }
      if (GroupID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GroupID);
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        // ComputeInt64Size gives the varint length: 1000 needs two 7-bit groups, so the field adds
        // 1 + 2 = 3 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XNotificationGroup other) {
      if (other == null) {
        return;
      }
      if (other.NotificationGroupID != 0) {
        NotificationGroupID = other.NotificationGroupID;
      }
      if (other.NotificationID != 0) {
        NotificationID = other.NotificationID;
      }
      if (other.GroupID != 0) {
        GroupID = other.GroupID;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      // A zero LastEditDate in other keeps this one's value; merging can only set non-zero values.
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at end of input; fields can come in any order and a repeated
      // field keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags, or a known field number with an unexpected wire type, are skipped and
            // not kept.
            input.SkipLastField();
            break;
          case 8: {
            NotificationGroupID = input.ReadInt32();
            break;
          }
          case 16: {
            NotificationID = input.ReadInt32();
            break;
          }
          case 24: {
            GroupID = input.ReadInt32();
            break;
          }
          case 34: {
            LastEditBy = input.ReadString();
            break;
          }
          case 40: {
            // ReadInt64 reads the varint written by WriteInt64 back into the full 64-bit range.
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
