/*
 * Holds one protocol buffer message made of three int fields, five bool flags, a string and a
 * long, and converts it to and from the protobuf wire format. Parser creates an empty instance and
 * fills it through MergeFrom(CodedInputStream), while WriteTo and CalculateSize walk the ten
 * fields in the same order with the same skip rules. A flag is written, hashed or merged only when
 * it is true, and the numeric and string fields only when they differ from 0 or an empty string.
 * The string setter rejects null, so LastEditBy stays non-null.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  public sealed class XGroupFeature : pb::IMessage<XGroupFeature> {
    /// <summary>
    /// Shared parser that creates a new instance with every field at its default for each parse and
    /// then fills it from the stream.
    /// </summary>
    private static readonly pb::MessageParser<XGroupFeature> _parser = new pb::MessageParser<XGroupFeature>(() => new XGroupFeature());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XGroupFeature> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the descriptor from position 12 of the shared file descriptor's message list, so the
      // index must match where this type sits in that list.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XGroupFeature() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XGroupFeature(XGroupFeature other) : this() {
      // All ten fields are value types or an immutable string, so the copy shares no mutable state
      // with the source.
      groupFeatureID_ = other.groupFeatureID_;
      groupID_ = other.groupID_;
      featureID_ = other.featureID_;
      view_ = other.view_;
      edit_ = other.edit_;
      create_ = other.create_;
      delete_ = other.delete_;
      execute_ = other.execute_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XGroupFeature Clone() {
      return new XGroupFeature(this);
    }

    /// <summary>Field number for the "GroupFeatureID" field.</summary>
    public const int GroupFeatureIDFieldNumber = 1;
    private int groupFeatureID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GroupFeatureID {
      get { return groupFeatureID_; }
      set {
        groupFeatureID_ = value;
      }
    }

    /// <summary>Field number for the "GroupID" field.</summary>
    public const int GroupIDFieldNumber = 2;
    private int groupID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GroupID {
      get { return groupID_; }
      set {
        groupID_ = value;
      }
    }

    /// <summary>Field number for the "FeatureID" field.</summary>
    public const int FeatureIDFieldNumber = 3;
    private int featureID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FeatureID {
      get { return featureID_; }
      set {
        featureID_ = value;
      }
    }

    /// <summary>Field number for the "View" field.</summary>
    public const int ViewFieldNumber = 4;
    /// <summary>
    /// Defaults to false; a false flag is left out of the wire output, so a reader cannot tell it
    /// from one that was never set.
    /// </summary>
    private bool view_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool View {
      get { return view_; }
      set {
        view_ = value;
      }
    }

    /// <summary>Field number for the "Edit" field.</summary>
    public const int EditFieldNumber = 5;
    private bool edit_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Edit {
      get { return edit_; }
      set {
        edit_ = value;
      }
    }

    /// <summary>Field number for the "Create" field.</summary>
    public const int CreateFieldNumber = 6;
    private bool create_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Create {
      get { return create_; }
      set {
        create_ = value;
      }
    }

    /// <summary>Field number for the "Delete" field.</summary>
    public const int DeleteFieldNumber = 7;
    private bool delete_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Delete {
      get { return delete_; }
      set {
        delete_ = value;
      }
    }

    /// <summary>Field number for the "Execute" field.</summary>
    public const int ExecuteFieldNumber = 8;
    private bool execute_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Execute {
      get { return execute_; }
      set {
        execute_ = value;
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 9;
    /// <summary>
    /// Starts empty and the setter keeps it non-null, which the Length checks in WriteTo,
    /// CalculateSize, GetHashCode and MergeFrom rely on.
    /// </summary>
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        // CheckNotNull throws on null instead of storing it.
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 10;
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
      // Any argument that is not an XGroupFeature becomes null through the as cast and compares
      // unequal.
      return Equals(other as XGroupFeature);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XGroupFeature other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares all ten fields, including each flag, so messages that differ in a single flag are
      // unequal.
      if (GroupFeatureID != other.GroupFeatureID) return false;
      if (GroupID != other.GroupID) return false;
      if (FeatureID != other.FeatureID) return false;
      if (View != other.View) return false;
      if (Edit != other.Edit) return false;
      if (Create != other.Create) return false;
      if (Delete != other.Delete) return false;
      if (Execute != other.Execute) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in hashes of non-default fields only; flags contribute only when
      // true, in line with Equals, so equal messages hash alike.
      int hash = 1;
      if (GroupFeatureID != 0) hash ^= GroupFeatureID.GetHashCode();
      if (GroupID != 0) hash ^= GroupID.GetHashCode();
      if (FeatureID != 0) hash ^= FeatureID.GetHashCode();
      if (View != false) hash ^= View.GetHashCode();
      if (Edit != false) hash ^= Edit.GetHashCode();
      if (Create != false) hash ^= Create.GetHashCode();
      if (Delete != false) hash ^= Delete.GetHashCode();
      if (Execute != false) hash ^= Execute.GetHashCode();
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
      // The three int fields use tags 8, 16 and 24, which are fields 1 to 3 shifted left three
      // bits with varint wire type 0.
      if (GroupFeatureID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(GroupFeatureID);
      }
      if (GroupID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(GroupID);
      }
      if (FeatureID != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(FeatureID);
      }
      if (View != false) {
        // View is field 4 as a varint: 4<<3 = 32; WriteBool writes true as the single byte 1.
        output.WriteRawTag(32);
        output.WriteBool(View);
      }
      if (Edit != false) {
        output.WriteRawTag(40);
        output.WriteBool(Edit);
      }
      if (Create != false) {
        output.WriteRawTag(48);
        output.WriteBool(Create);
      }
      if (Delete != false) {
        output.WriteRawTag(56);
        output.WriteBool(Delete);
      }
      if (Execute != false) {
        output.WriteRawTag(64);
        output.WriteBool(Execute);
      }
      if (LastEditBy.Length != 0) {
        // Field 9, length-delimited: 9<<3|2 = 74, followed by the UTF-8 byte length and the bytes.
        output.WriteRawTag(74);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        // Field 10 as a varint: 10<<3 = 80, still below 128, so the tag stays one byte.
        output.WriteRawTag(80);
        output.WriteInt64(LastEditDate);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo; every field number is at most 15, so each tag costs one byte.
      int size = 0;
      if (GroupFeatureID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GroupFeatureID);
      }
      if (GroupID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GroupID);
      }
      if (FeatureID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FeatureID);
      }
      if (View != false) {
        // A true flag always costs one tag byte plus one value byte. Example: only View and Delete
        // true gives 2 + 2 = 4 bytes.
        size += 1 + 1;
      }
      if (Edit != false) {
        size += 1 + 1;
      }
      if (Create != false) {
        size += 1 + 1;
      }
      if (Delete != false) {
        size += 1 + 1;
      }
      if (Execute != false) {
        size += 1 + 1;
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
    public void MergeFrom(XGroupFeature other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      if (other.GroupFeatureID != 0) {
        GroupFeatureID = other.GroupFeatureID;
      }
      if (other.GroupID != 0) {
        GroupID = other.GroupID;
      }
      if (other.FeatureID != 0) {
        FeatureID = other.FeatureID;
      }
      // Merging can only turn a flag on: a false in the source never clears a true already set
      // here.
      if (other.View != false) {
        View = other.View;
      }
      if (other.Edit != false) {
        Edit = other.Edit;
      }
      if (other.Create != false) {
        Create = other.Create;
      }
      if (other.Delete != false) {
        Delete = other.Delete;
      }
      if (other.Execute != false) {
        Execute = other.Execute;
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
      // Loops until ReadTag returns 0 at the end of input; a field seen more than once keeps its
      // last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unmatched tags are skipped and their data dropped rather than kept.
            input.SkipLastField();
            break;
          case 8: {
            GroupFeatureID = input.ReadInt32();
            break;
          }
          case 16: {
            GroupID = input.ReadInt32();
            break;
          }
          case 24: {
            FeatureID = input.ReadInt32();
            break;
          }
          case 32: {
            // Unlike MergeFrom(XGroupFeature), a false read from the stream is assigned and can
            // clear a flag.
            View = input.ReadBool();
            break;
          }
          case 40: {
            Edit = input.ReadBool();
            break;
          }
          case 48: {
            Create = input.ReadBool();
            break;
          }
          case 56: {
            Delete = input.ReadBool();
            break;
          }
          case 64: {
            Execute = input.ReadBool();
            break;
          }
          case 74: {
            // ReadString decodes a length-prefixed UTF-8 string, and the setter then applies its
            // non-null check.
            LastEditBy = input.ReadString();
            break;
          }
          case 80: {
            LastEditDate = input.ReadInt64();
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
