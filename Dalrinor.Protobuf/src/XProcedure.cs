/*
 * Holds one procedure record as a protobuf message of twelve scalar fields (four int32, two int64
 * and six strings) and moves it to and from the binary wire format. Parser creates an empty
 * instance and fills it through MergeFrom(CodedInputStream). WriteTo and CalculateSize walk the
 * same fields under the same non-default tests, so the reported size is exactly the byte count
 * WriteTo produces. A field holding 0 or the empty string is never written and never copied by
 * MergeFrom(XProcedure), so after a round trip it looks the same as a field that was never set.
 * Equals, GetHashCode and the copy constructor each cover all twelve fields, and a new field has
 * to be added to each of them as well as to the wire methods.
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
  /// The debugger shows the result of ToString, the diagnostic JSON text, without surrounding
  /// quotes because of the nq specifier.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class XProcedure : pb::IMessage<XProcedure> {
    /// <summary>
    /// One shared parser for the type; its factory gives it a fresh empty XProcedure for every
    /// parse, which it then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<XProcedure> _parser = new pb::MessageParser<XProcedure>(() => new XProcedure());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XProcedure> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the schema up by position 52 in the message list of SharedReflection.Descriptor, so
      // this index and that list's order have to agree, or reflection and JSON formatting describe
      // a different message.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[52]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XProcedure() {
    }

    /// <summary>
    /// Copies every field value. The string fields share their references with the source, and a
    /// later change to one copy does not reach the other because strings are immutable and each
    /// setter replaces the reference rather than editing the text.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XProcedure(XProcedure other) : this() {
      procedureID_ = other.procedureID_;
      externalName_ = other.externalName_;
      friendlyName_ = other.friendlyName_;
      description_ = other.description_;
      instructions_ = other.instructions_;
      procedureType_ = other.procedureType_;
      procedureState_ = other.procedureState_;
      expiry_ = other.expiry_;
      recordID_ = other.recordID_;
      userID_ = other.userID_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XProcedure Clone() {
      // Returns an independent copy through the copy constructor, so changing a field on the clone
      // leaves this instance as it was.
      return new XProcedure(this);
    }

    /// <summary>Field number for the "procedureID" field.</summary>
    public const int ProcedureIDFieldNumber = 1;
    /// <summary>
    /// Starts at 0, which is also the value treated as unset: WriteTo skips it and
    /// MergeFrom(XProcedure) will not copy it.
    /// </summary>
    private int procedureID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ProcedureID {
      get { return procedureID_; }
      set {
        procedureID_ = value;
      }
    }

    /// <summary>Field number for the "externalName" field.</summary>
    public const int ExternalNameFieldNumber = 2;
    /// <summary>
    /// String fields start as "" rather than null, and every setter rejects null, so the Length
    /// checks in GetHashCode, WriteTo, CalculateSize and MergeFrom never meet a null reference.
    /// </summary>
    private string externalName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ExternalName {
      get { return externalName_; }
      set {
        // CheckNotNull throws ArgumentNullException for null and otherwise returns the value
        // unchanged; to clear the field, assign "" instead of null.
        externalName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "friendlyName" field.</summary>
    public const int FriendlyNameFieldNumber = 3;
    private string friendlyName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FriendlyName {
      get { return friendlyName_; }
      set {
        friendlyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "description" field.</summary>
    public const int DescriptionFieldNumber = 4;
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "instructions" field.</summary>
    public const int InstructionsFieldNumber = 5;
    private string instructions_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Instructions {
      get { return instructions_; }
      set {
        instructions_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "procedureType" field.</summary>
    public const int ProcedureTypeFieldNumber = 6;
    /// <summary>
    /// Stored as a plain int with no range check, so any value is accepted. On the wire a small
    /// positive value takes one byte, while a negative one is encoded as a ten-byte varint.
    /// </summary>
    private int procedureType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ProcedureType {
      get { return procedureType_; }
      set {
        procedureType_ = value;
      }
    }

    /// <summary>Field number for the "procedureState" field.</summary>
    public const int ProcedureStateFieldNumber = 7;
    private int procedureState_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ProcedureState {
      get { return procedureState_; }
      set {
        procedureState_ = value;
      }
    }

    /// <summary>Field number for the "expiry" field.</summary>
    public const int ExpiryFieldNumber = 8;
    /// <summary>
    /// Held as a 64-bit integer. The code gives it no unit and does no range check, and only 0 is
    /// treated as absent.
    /// </summary>
    private long expiry_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long Expiry {
      get { return expiry_; }
      set {
        expiry_ = value;
      }
    }

    /// <summary>Field number for the "recordID" field.</summary>
    public const int RecordIDFieldNumber = 9;
    private int recordID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RecordID {
      get { return recordID_; }
      set {
        recordID_ = value;
      }
    }

    /// <summary>Field number for the "userID" field.</summary>
    public const int UserIDFieldNumber = 10;
    private string userID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserID {
      get { return userID_; }
      set {
        userID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "lastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 11;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "lastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 12;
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
      // The "as" cast turns null or an object of any other type into null, which the typed
      // overload answers with false.
      return Equals(other as XProcedure);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XProcedure other) {
      // A null argument is never equal, even when every field of this instance holds its default.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // For the same instance, the field-by-field comparison is skipped.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ProcedureID != other.ProcedureID) return false;
      // The string operator compares content, so two separately built but identical strings count
      // as equal.
      if (ExternalName != other.ExternalName) return false;
      if (FriendlyName != other.FriendlyName) return false;
      if (Description != other.Description) return false;
      if (Instructions != other.Instructions) return false;
      if (ProcedureType != other.ProcedureType) return false;
      if (ProcedureState != other.ProcedureState) return false;
      if (Expiry != other.Expiry) return false;
      if (RecordID != other.RecordID) return false;
      if (UserID != other.UserID) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each non-default field. A field left at 0 or ""
      // changes nothing, so two instances that Equals reports as equal always produce the same
      // hash.
      int hash = 1;
      if (ProcedureID != 0) hash ^= ProcedureID.GetHashCode();
      if (ExternalName.Length != 0) hash ^= ExternalName.GetHashCode();
      if (FriendlyName.Length != 0) hash ^= FriendlyName.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (Instructions.Length != 0) hash ^= Instructions.GetHashCode();
      if (ProcedureType != 0) hash ^= ProcedureType.GetHashCode();
      if (ProcedureState != 0) hash ^= ProcedureState.GetHashCode();
      if (Expiry != 0L) hash ^= Expiry.GetHashCode();
      if (RecordID != 0) hash ^= RecordID.GetHashCode();
      if (UserID.Length != 0) hash ^= UserID.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces the JSON diagnostic form through JsonFormatter, which uses Descriptor to name the
      // fields.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag is the field number shifted left three bits, ORed with the wire type; here 1 << 3
      // | 0 (varint) gives 8.
      if (ProcedureID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ProcedureID);
      }
      if (ExternalName.Length != 0) {
        // Strings use wire type 2 (length-delimited), so 2 << 3 | 2 = 18. The tag is followed by
        // the UTF-8 byte length and then the bytes.
        output.WriteRawTag(18);
        output.WriteString(ExternalName);
      }
      if (FriendlyName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(FriendlyName);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Description);
      }
      if (Instructions.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Instructions);
      }
      if (ProcedureType != 0) {
        // 6 << 3 | 0 = 48; fields are written in ascending field-number order.
        output.WriteRawTag(48);
        output.WriteInt32(ProcedureType);
      }
      if (ProcedureState != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(ProcedureState);
      }
      if (Expiry != 0L) {
        // Int64 values are plain varints too: 8 << 3 | 0 = 64.
        output.WriteRawTag(64);
        output.WriteInt64(Expiry);
      }
      if (RecordID != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(RecordID);
      }
      if (UserID.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(UserID);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        // 12 << 3 | 0 = 96 is the last field. Every tag in this message fits in one byte because
        // the largest field number is 12.
        output.WriteRawTag(96);
        output.WriteInt64(LastEditDate);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // This method must apply exactly the same skip tests as WriteTo; if the two disagree, a
      // buffer sized from this result will not match the bytes written.
      int size = 0;
      if (ProcedureID != 0) {
        // The leading 1 is the one-byte tag. The value is a varint carrying 7 bits per byte, so
        // ProcedureID 300 takes 2 bytes and the field 1 + 2 = 3, while a negative value costs 1 +
        // 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ProcedureID);
      }
      if (ExternalName.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so "abc" is 1 + 3 = 4
        // and the whole field 1 + 4 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ExternalName);
      }
      if (FriendlyName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FriendlyName);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (Instructions.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Instructions);
      }
      if (ProcedureType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ProcedureType);
      }
      if (ProcedureState != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ProcedureState);
      }
      if (Expiry != 0L) {
        // Int64 varints range from 1 byte for values up to 127 to 10 bytes for any negative value.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Expiry);
      }
      if (RecordID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordID);
      }
      if (UserID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserID);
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
    public void MergeFrom(XProcedure other) {
      // Merging from null leaves this instance unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite. A 0 or "" in the source leaves the target's value in
      // place, so this merge can set fields but never clear them.
      if (other.ProcedureID != 0) {
        ProcedureID = other.ProcedureID;
      }
      if (other.ExternalName.Length != 0) {
        ExternalName = other.ExternalName;
      }
      if (other.FriendlyName.Length != 0) {
        FriendlyName = other.FriendlyName;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      if (other.Instructions.Length != 0) {
        Instructions = other.Instructions;
      }
      if (other.ProcedureType != 0) {
        ProcedureType = other.ProcedureType;
      }
      if (other.ProcedureState != 0) {
        ProcedureState = other.ProcedureState;
      }
      if (other.Expiry != 0L) {
        Expiry = other.Expiry;
      }
      if (other.RecordID != 0) {
        RecordID = other.RecordID;
      }
      if (other.UserID.Length != 0) {
        UserID = other.UserID;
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
      // ReadTag returns 0 when the input is exhausted, which ends the loop; fields may arrive in
      // any order.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags this message does not know are skipped here. This includes a known field number
            // sent with another wire type, such as field 1 as length-delimited (tag 10). Nothing
            // keeps the skipped fields, so writing the message again drops them.
            input.SkipLastField();
            break;
          case 8: {
            // A field that appears more than once is assigned each time, so the last occurrence
            // wins.
            ProcedureID = input.ReadInt32();
            break;
          }
          case 18: {
            // Assigned through the property setter, so the field's non-null rule also applies to
            // decoded text.
            ExternalName = input.ReadString();
            break;
          }
          case 26: {
            FriendlyName = input.ReadString();
            break;
          }
          case 34: {
            Description = input.ReadString();
            break;
          }
          case 42: {
            Instructions = input.ReadString();
            break;
          }
          case 48: {
            ProcedureType = input.ReadInt32();
            break;
          }
          case 56: {
            ProcedureState = input.ReadInt32();
            break;
          }
          case 64: {
            Expiry = input.ReadInt64();
            break;
          }
          case 72: {
            RecordID = input.ReadInt32();
            break;
          }
          case 82: {
            UserID = input.ReadString();
            break;
          }
          case 90: {
            LastEditBy = input.ReadString();
            break;
          }
          case 96: {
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
