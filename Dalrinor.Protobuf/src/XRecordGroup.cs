/*
 * Carries three integer identifiers, an editor string and a 64-bit edit value as a mutable
 * protocol buffers message, and converts it to and from the binary wire format. WriteTo and
 * CalculateSize visit the five fields in ascending number and skip any at its default (zero or
 * empty). MergeFrom(CodedInputStream) assigns each known field as its tag arrives.
 * MergeFrom(XRecordGroup) copies only non-default values, and Equals and GetHashCode cover the
 * same five fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class XRecordGroup : pb::IMessage<XRecordGroup> {
    /// <summary>
    /// One parser is shared by all callers; each parse starts from a new instance made by the
    /// factory and filled through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<XRecordGroup> _parser = new pb::MessageParser<XRecordGroup>(() => new XRecordGroup());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XRecordGroup> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // The index selects this message from the shared descriptor's message list and must stay in
      // step with that list's order.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XRecordGroup() {
    }

    /// <summary>
    /// All five fields are value types or immutable strings, so assignment gives a copy that is
    /// independent of the original.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XRecordGroup(XRecordGroup other) : this() {
      recordGroupID_ = other.recordGroupID_;
      recordID_ = other.recordID_;
      groupID_ = other.groupID_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XRecordGroup Clone() {
      return new XRecordGroup(this);
    }

    /// <summary>Field number for the "RecordGroupID" field.</summary>
    public const int RecordGroupIDFieldNumber = 1;
    /// <summary>
    /// Zero is the unset value for each of the three identifiers. An ID of 0 is never written, adds
    /// nothing to the hash and never overrides on merge. A negative ID is written as a ten-byte
    /// varint.
    /// </summary>
    private int recordGroupID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int RecordGroupID {
      get { return recordGroupID_; }
      set {
        recordGroupID_ = value;
      }
    }

    /// <summary>Field number for the "RecordID" field.</summary>
    public const int RecordIDFieldNumber = 2;
    private int recordID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int RecordID {
      get { return recordID_; }
      set {
        recordID_ = value;
      }
    }

    /// <summary>Field number for the "GroupID" field.</summary>
    public const int GroupIDFieldNumber = 3;
    private int groupID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int GroupID {
      get { return groupID_; }
      set {
        groupID_ = value;
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 4;
    /// <summary>
    /// Starts empty rather than null, and the setter throws ArgumentNullException for null, so
    /// Length checks elsewhere in the class can rely on a non-null string.
    /// </summary>
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 5;
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as XRecordGroup);
    }

    /// <summary>
    /// Null is never equal, and the same reference is equal without comparing fields; otherwise all
    /// five fields must match.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XRecordGroup other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RecordGroupID != other.RecordGroupID) return false;
      if (RecordID != other.RecordID) return false;
      if (GroupID != other.GroupID) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // XORs the hashes of non-default fields onto 1. This keeps the result consistent with
      // Equals, which also treats default fields alike on both sides.
      int hash = 1;
      if (RecordGroupID != 0) hash ^= RecordGroupID.GetHashCode();
      if (RecordID != 0) hash ^= RecordID.GetHashCode();
      if (GroupID != 0) hash ^= GroupID.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// The three identifiers are varint fields 1 to 3, giving tags 8, 16 and 24. LastEditBy is
    /// field 4, length-delimited, so (4 &lt;&lt; 3) | 2 = 34. LastEditDate is field 5 as a varint,
    /// giving 40.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (RecordGroupID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(RecordGroupID);
      }
      if (RecordID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(RecordID);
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
        output.WriteRawTag(40);
        output.WriteInt64(LastEditDate);
      }
    }

    /// <summary>
    /// Mirrors WriteTo term by term: one tag byte plus the encoded value. For example, a
    /// RecordGroupID of 300 needs two 7-bit varint groups, adding 1 + 2 = 3 bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (RecordGroupID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordGroupID);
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

    /// <summary>
    /// Null leaves this message as it is. A zero ID or an empty LastEditBy in other never clears
    /// the current value, because only non-default values are copied.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XRecordGroup other) {
      if (other == null) {
        return;
      }
      if (other.RecordGroupID != 0) {
        RecordGroupID = other.RecordGroupID;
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

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input, and a repeated field keeps its
    /// last value. Any other tag, including a known field number sent with an unexpected wire type,
    /// is skipped and not kept.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            RecordGroupID = input.ReadInt32();
            break;
          }
          case 16: {
            RecordID = input.ReadInt32();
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
