/*
 * Holds one named, typed dictionary entry as a Google.Protobuf message and converts it to and from
 * the binary wire format. The declaration order differs from the field numbers: UserID is 8,
 * UniqueID is 9, and LastEditBy and LastEditDate are 6 and 7. WriteTo and the tag switch in
 * MergeFrom follow the numbers, while the other members follow the declarations. As in the other
 * messages, a field at its default of 0, an empty string or enum value 0 is never written, hashed
 * or merged, and the string setters reject null.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Message for one dictionary entry: a named value of a given data type, kept for a record or a user.
  /// </summary>
  public sealed class XDictionary : pb::IMessage<XDictionary> {
    /// <summary>
    /// One shared parser whose factory creates an empty XDictionary for each parse.
    /// MergeFrom(CodedInputStream) then fills that instance.
    /// </summary>
    private static readonly pb::MessageParser<XDictionary> _parser = new pb::MessageParser<XDictionary>(() => new XDictionary());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XDictionary> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // The index picks this message from the same SharedReflection.Descriptor list as XCoupon, so
      // it has to follow that list's order.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[37]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XDictionary() {
    }

    /// <summary>
    /// Copies each backing field without going through the setters. The nine fields are ints, a
    /// long, an enum and strings that cannot change, so the copy and the source never share mutable
    /// state.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XDictionary(XDictionary other) : this() {
      dictionaryID_ = other.dictionaryID_;
      recordID_ = other.recordID_;
      userID_ = other.userID_;
      name_ = other.name_;
      value_ = other.value_;
      dataType_ = other.dataType_;
      uniqueID_ = other.uniqueID_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XDictionary Clone() {
      return new XDictionary(this);
    }

    /// <summary>Field number for the "DictionaryID" field.</summary>
    public const int DictionaryIDFieldNumber = 1;
    private int dictionaryID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int DictionaryID {
      get { return dictionaryID_; }
      set {
        dictionaryID_ = value;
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

    /// <summary>Field number for the "UserID" field.</summary>
    public const int UserIDFieldNumber = 8;
    /// <summary>
    /// Declared third but numbered 8, so UserID is written after LastEditDate, with tag 8*8+2 = 66.
    /// </summary>
    private string userID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string UserID {
      get { return userID_; }
      set {
        userID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 3;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Value" field.</summary>
    public const int ValueFieldNumber = 4;
    private string value_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Value {
      get { return value_; }
      set {
        value_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DataType" field.</summary>
    public const int DataTypeFieldNumber = 5;
    /// <summary>
    /// Starts at enum value 0, which the code treats as unset, so it is never written, hashed or
    /// copied by a merge.
    /// </summary>
    private global::Dalrinor.Protobuf.XDataType dataType_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Dalrinor.Protobuf.XDataType DataType {
      get { return dataType_; }
      set {
        dataType_ = value;
      }
    }

    /// <summary>Field number for the "UniqueID" field.</summary>
    public const int UniqueIDFieldNumber = 9;
    /// <summary>
    /// Field 9, the highest number here, so WriteTo puts it last, with tag 9*8+2 = 74.
    /// </summary>
    private string uniqueID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string UniqueID {
      get { return uniqueID_; }
      set {
        uniqueID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 6;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 7;
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>
    /// A non-XDictionary argument becomes null through the cast and compares as unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as XDictionary);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XDictionary other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares all nine fields, with DataType compared by its underlying number.
      if (DictionaryID != other.DictionaryID) return false;
      if (RecordID != other.RecordID) return false;
      if (UserID != other.UserID) return false;
      if (Name != other.Name) return false;
      if (Value != other.Value) return false;
      if (DataType != other.DataType) return false;
      if (UniqueID != other.UniqueID) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of every non-default field, so a fully default entry
      // hashes to 1, matching Equals, which treats such entries as equal.
      int hash = 1;
      if (DictionaryID != 0) hash ^= DictionaryID.GetHashCode();
      if (RecordID != 0) hash ^= RecordID.GetHashCode();
      if (UserID.Length != 0) hash ^= UserID.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Value.Length != 0) hash ^= Value.GetHashCode();
      if (DataType != 0) hash ^= DataType.GetHashCode();
      if (UniqueID.Length != 0) hash ^= UniqueID.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Walks the fields in ascending field number, 1 through 9, so Name and Value, numbered 3 and
    /// 4, come before UserID even though UserID is declared earlier.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (DictionaryID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(DictionaryID);
      }
      if (RecordID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(RecordID);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Name);
      }
      if (Value.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Value);
      }
      if (DataType != 0) {
        output.WriteRawTag(40);
        // Writes the enum's underlying int as a varint. Field 5 with varint type 0 gives tag 40.
        output.WriteEnum((int) DataType);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(56);
        output.WriteInt64(LastEditDate);
      }
      if (UserID.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(UserID);
      }
      if (UniqueID.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(UniqueID);
      }
    }

    /// <summary>
    /// Adds the fields in declaration order rather than WriteTo's order, which does not change the
    /// sum, but each field's condition must stay the same as in WriteTo.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (DictionaryID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DictionaryID);
      }
      if (RecordID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordID);
      }
      if (UserID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserID);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Value.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Value);
      }
      if (DataType != 0) {
        // ComputeEnumSize sizes the underlying int like an int32, so a small value such as 2 adds
        // 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) DataType);
      }
      if (UniqueID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UniqueID);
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
    /// A null source leaves this entry unchanged. Otherwise only non-default values overwrite the
    /// current ones.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XDictionary other) {
      if (other == null) {
        return;
      }
      if (other.DictionaryID != 0) {
        DictionaryID = other.DictionaryID;
      }
      if (other.RecordID != 0) {
        RecordID = other.RecordID;
      }
      if (other.UserID.Length != 0) {
        UserID = other.UserID;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Value.Length != 0) {
        Value = other.Value;
      }
      if (other.DataType != 0) {
        DataType = other.DataType;
      }
      if (other.UniqueID.Length != 0) {
        UniqueID = other.UniqueID;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0. Unknown tags, and known field numbers with an
      // unexpected wire type, are skipped and not kept.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            DictionaryID = input.ReadInt32();
            break;
          }
          case 16: {
            RecordID = input.ReadInt32();
            break;
          }
          case 26: {
            Name = input.ReadString();
            break;
          }
          case 34: {
            Value = input.ReadString();
            break;
          }
          case 40: {
            // Assigns the backing field through a cast, so a number that names no XDataType member
            // is kept as it is and written back out unchanged.
            dataType_ = (global::Dalrinor.Protobuf.XDataType) input.ReadEnum();
            break;
          }
          case 50: {
            LastEditBy = input.ReadString();
            break;
          }
          case 56: {
            LastEditDate = input.ReadInt64();
            break;
          }
          case 66: {
            UserID = input.ReadString();
            break;
          }
          case 74: {
            UniqueID = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
