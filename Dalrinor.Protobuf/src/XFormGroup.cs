/*
 * Holds one protocol buffer message of five fields (two ints, two strings and a long) and converts
 * it to and from the protobuf wire format. Parser creates an empty instance and fills it through
 * MergeFrom(CodedInputStream), while WriteTo and CalculateSize walk the fields in the same order
 * with the same skip rules. Fields at their default (0 or an empty string) are never written,
 * hashed or copied by MergeFrom(XFormGroup). The string setters reject null, so both string fields
 * stay non-null.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  public sealed class XFormGroup : pb::IMessage<XFormGroup> {
    /// <summary>
    /// Shared parser that creates a new instance with every field at its default for each parse and
    /// then fills it from the stream.
    /// </summary>
    private static readonly pb::MessageParser<XFormGroup> _parser = new pb::MessageParser<XFormGroup>(() => new XFormGroup());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XFormGroup> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the descriptor from position 11 of the shared file descriptor's message list, so the
      // index must match where this type sits in that list.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XFormGroup() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XFormGroup(XFormGroup other) : this() {
      // All five fields are value types or immutable strings, so this copy is fully independent of
      // the source.
      formGroupID_ = other.formGroupID_;
      formID_ = other.formID_;
      groupID_ = other.groupID_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XFormGroup Clone() {
      return new XFormGroup(this);
    }

    /// <summary>Field number for the "FormGroupID" field.</summary>
    public const int FormGroupIDFieldNumber = 1;
    private int formGroupID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FormGroupID {
      get { return formGroupID_; }
      set {
        formGroupID_ = value;
      }
    }

    /// <summary>Field number for the "FormID" field.</summary>
    public const int FormIDFieldNumber = 2;
    /// <summary>
    /// FormID is a string even though GroupID is an int; it starts empty and the setter keeps it
    /// non-null, which the Length checks elsewhere rely on.
    /// </summary>
    private string formID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FormID {
      get { return formID_; }
      set {
        // CheckNotNull throws on null, so a null assignment is rejected rather than stored.
        formID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "GroupID" field.</summary>
    public const int GroupIDFieldNumber = 3;
    private int groupID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GroupID {
      get { return groupID_; }
      set {
        groupID_ = value;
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
      // Any argument that is not an XFormGroup becomes null through the as cast and compares
      // unequal.
      return Equals(other as XFormGroup);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XFormGroup other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares all five fields by value, with strings compared ordinally.
      if (FormGroupID != other.FormGroupID) return false;
      if (FormID != other.FormID) return false;
      if (GroupID != other.GroupID) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs in hashes of non-default fields only, starting from 1; fields at their default leave
      // the hash unchanged, so equal messages hash alike.
      int hash = 1;
      if (FormGroupID != 0) hash ^= FormGroupID.GetHashCode();
      if (FormID.Length != 0) hash ^= FormID.GetHashCode();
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
      // FormGroupID is field 1 as a varint (tag 8); FormID is field 2, length-delimited, so 2<<3|2
      // = 18.
      if (FormGroupID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(FormGroupID);
      }
      if (FormID.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(FormID);
      }
      if (GroupID != 0) {
        // GroupID is field 3 as a varint: 3<<3|0 = 24.
        output.WriteRawTag(24);
        output.WriteInt32(GroupID);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        // Field 5 as a varint gives tag 40, followed by a 64-bit varint value.
        output.WriteRawTag(40);
        output.WriteInt64(LastEditDate);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Adds one tag byte plus the encoded value for each field that WriteTo would write. Example:
      // FormGroupID 300 needs a two-byte varint (300 is at least 128), giving 1+2 = 3, and FormID
      // "x" gives 1+1+1 = 3, for 6 bytes in total.
      int size = 0;
      if (FormGroupID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FormGroupID);
      }
      if (FormID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FormID);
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
    public void MergeFrom(XFormGroup other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Copies only non-default values, so a merge cannot clear a field back to 0 or an empty
      // string.
      if (other.FormGroupID != 0) {
        FormGroupID = other.FormGroupID;
      }
      if (other.FormID.Length != 0) {
        FormID = other.FormID;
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
      // Loops until ReadTag returns 0 at the end of input; repeated occurrences of a field
      // overwrite earlier ones.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unmatched tags are skipped and their data dropped, not kept on the message.
            input.SkipLastField();
            break;
          case 8: {
            FormGroupID = input.ReadInt32();
            break;
          }
          case 18: {
            // Values read from the stream are assigned even when empty, unlike the
            // message-to-message merge.
            FormID = input.ReadString();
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
}

#endregion Designer generated code
