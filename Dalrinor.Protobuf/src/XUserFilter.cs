/*
 * Holds a six-field record (three ints, two strings and one long) and converts it to and from the
 * protocol buffers wire format. Strings are set through properties that reject null. WriteTo and
 * CalculateSize walk the same fields in the same order, and both skip any field left at zero or
 * empty, so the computed size matches the bytes written. MergeFrom(CodedInputStream) fills fields
 * by tag until the input ends. MergeFrom(XUserFilter) overlays only the non-default values of
 * another instance. Equals and GetHashCode agree on the same six values.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
#region Messages
public sealed class XUserFilter : pb::IMessage<XUserFilter>
{
  /// <summary>
  /// Shared parser whose factory creates an empty instance for each parse, which is then filled by
  /// MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<XUserFilter> _parser = new pb::MessageParser<XUserFilter>(() => new XUserFilter());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<XUserFilter> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the message up by position in the shared file descriptor, so this index must stay in
    // step with the order of message types in that descriptor.
    get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[30]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XUserFilter() {
  }

  /// <summary>
  /// A field-by-field copy is enough for a full clone, because every field is either a value type
  /// or an immutable string.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XUserFilter(XUserFilter other) : this() {
    userFilterID_ = other.userFilterID_;
    userID_ = other.userID_;
    recordID_ = other.recordID_;
    groupID_ = other.groupID_;
    lastEditBy_ = other.lastEditBy_;
    lastEditDate_ = other.lastEditDate_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XUserFilter Clone() {
    return new XUserFilter(this);
  }

  /// <summary>Field number for the "UserFilterID" field.</summary>
  public const int UserFilterIDFieldNumber = 1;
  private int userFilterID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int UserFilterID {
    get { return userFilterID_; }
    set {
      userFilterID_ = value;
    }
  }

  /// <summary>Field number for the "UserID" field.</summary>
  public const int UserIDFieldNumber = 2;
  /// <summary>
  /// Strings start as empty rather than null, so the Length checks elsewhere never meet null.
  /// </summary>
  private string userID_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string UserID {
    get { return userID_; }
    set {
      // Throws ArgumentNullException on null, which keeps the invariant that both string fields
      // are non-null.
      userID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "RecordID" field.</summary>
  public const int RecordIDFieldNumber = 3;
  private int recordID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int RecordID {
    get { return recordID_; }
    set {
      recordID_ = value;
    }
  }

  /// <summary>Field number for the "GroupID" field.</summary>
  public const int GroupIDFieldNumber = 4;
  private int groupID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int GroupID {
    get { return groupID_; }
    set {
      groupID_ = value;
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

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as XUserFilter);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(XUserFilter other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (UserFilterID != other.UserFilterID) return false;
    // String comparison here is ordinal and case-sensitive, through the string equality operator.
    if (UserID != other.UserID) return false;
    if (RecordID != other.RecordID) return false;
    if (GroupID != other.GroupID) return false;
    if (LastEditBy != other.LastEditBy) return false;
    if (LastEditDate != other.LastEditDate) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Fields at their default are left out of the hash, matching WriteTo. Two instances that are
    // equal under Equals therefore hash the same, since equal values take the same branches.
    if (UserFilterID != 0) hash ^= UserFilterID.GetHashCode();
    if (UserID.Length != 0) hash ^= UserID.GetHashCode();
    if (RecordID != 0) hash ^= RecordID.GetHashCode();
    if (GroupID != 0) hash ^= GroupID.GetHashCode();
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
    // A default value such as zero is never written, so a reader cannot tell an explicit zero from
    // an absent field. Both parse back as zero.
    if (UserFilterID != 0) {
      // Each tag is (field number << 3) | wire type. For example, 8 is field 1 with varint type 0,
      // and 42 is field 5 with length-delimited type 2.
      output.WriteRawTag(8);
      output.WriteInt32(UserFilterID);
    }
    if (UserID.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(UserID);
    }
    if (RecordID != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(RecordID);
    }
    if (GroupID != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(GroupID);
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
    if (UserFilterID != 0) {
      // The leading 1 is the single tag byte, which is enough for field numbers up to 15. A
      // negative Int32 is sign-extended and takes 10 bytes as a varint.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(UserFilterID);
    }
    if (UserID.Length != 0) {
      // ComputeStringSize counts the UTF-8 byte length plus its length prefix, not the number of
      // characters.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(UserID);
    }
    if (RecordID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordID);
    }
    if (GroupID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(GroupID);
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
  public void MergeFrom(XUserFilter other) {
    // A null source is ignored rather than treated as an error.
    if (other == null) {
      return;
    }
    // A zero or empty value in the source never overwrites this instance. So merging cannot reset
    // a field to its default; assign the property directly to do that.
    if (other.UserFilterID != 0) {
      UserFilterID = other.UserFilterID;
    }
    if (other.UserID.Length != 0) {
      UserID = other.UserID;
    }
    if (other.RecordID != 0) {
      RecordID = other.RecordID;
    }
    if (other.GroupID != 0) {
      GroupID = other.GroupID;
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
    // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears twice
    // keeps its last value.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unknown tags are skipped and not stored, so they are dropped if the message is written
          // again.
          input.SkipLastField();
          break;
        case 8: {
          UserFilterID = input.ReadInt32();
          break;
        }
        case 18: {
          // Goes through the property setter. ReadString returns a non-null string, so the null
          // check passes.
          UserID = input.ReadString();
          break;
        }
        case 24: {
          RecordID = input.ReadInt32();
          break;
        }
        case 32: {
          GroupID = input.ReadInt32();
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
