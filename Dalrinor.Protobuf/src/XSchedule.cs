/*
 * Defines two protobuf message classes on the Google.Protobuf runtime: a schedule with twenty-one
 * scalar fields and a schedule recipient with five. Each class can copy, compare, hash, size,
 * serialize and parse itself. Values live in private fields behind properties, and every string
 * setter rejects null, so string fields are never null and the other methods read .Length without
 * checks. WriteTo skips any field holding its default (0, empty string, false), and CalculateSize
 * applies the same skips so the byte counts match. Reading goes through the static Parser, which
 * starts from a blank instance and fills it with MergeFrom(CodedInputStream); MergeFrom(message)
 * overlays only the non-default values of another instance.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  #region Designer generated code
  #region Messages
  /// <summary>
  /// Schedule message whose field-number constants fix each field's wire tag, so renumbering a
  /// constant changes the encoding and makes data written earlier decode into different fields.
  /// </summary>
  public sealed class XSchedule : pb::IMessage<XSchedule> {
    /// <summary>
    /// Each FieldNumber constant is combined with a wire type into the tag that WriteTo emits and
    /// MergeFrom matches: tag = number * 8 + wire type, so field 1 as a varint (type 0) gives tag
    /// 8.
    /// </summary>
    public const int ScheduleIDFieldNumber = 1;
    private int scheduleID_;

    public const int DescriptionFieldNumber = 2;
    /// <summary>
    /// Strings start empty instead of null; empty is the proto3 default, so a freshly constructed
    /// message writes zero bytes.
    /// </summary>
    private string description_ = "";

    public const int StartFieldNumber = 3;
    /// <summary>
    /// Encoded as a 64-bit varint through WriteInt64, so a negative value costs the full ten bytes
    /// on the wire.
    /// </summary>
    private long start_;

    public const int RecurrenceRuleFieldNumber = 4;
    private string recurrenceRule_ = "";

    public const int RecurrenceParentIDFieldNumber = 5;
    private int recurrenceParentID_;

    public const int ColorFieldNumber = 6;
    private string color_ = "";

    public const int LastEditByFieldNumber = 7;
    private string lastEditBy_ = "";

    public const int LastEditDateFieldNumber = 8;
    private long lastEditDate_;

    public const int FileSizeFieldNumber = 9;
    private int fileSize_;

    public const int FormIDFieldNumber = 10;
    private string formID_ = "";

    public const int SubjectFieldNumber = 11;
    private string subject_ = "";

    public const int FormDataIDFieldNumber = 12;
    private int formDataID_;

    public const int IsEnabledFieldNumber = 13;
    private bool isEnabled_;

    public const int SendContactsFieldNumber = 14;
    private bool sendContacts_;

    public const int ExpressionFieldNumber = 15;
    private string expression_ = "";

    /// <summary>
    /// Field numbers of 16 and above need a two-byte tag, which is why Format and every field after
    /// it add 2 instead of 1 in CalculateSize.
    /// </summary>
    public const int FormatFieldNumber = 16;
    private int format_;

    public const int ParametersFieldNumber = 17;
    private string parameters_ = "";

    public const int FileIDFieldNumber = 18;
    private string fileID_ = "";

    public const int DataSourceNameFieldNumber = 19;
    private string dataSourceName_ = "";

    public const int RecipientTypeFieldNumber = 20;
    private int recipientType_;

    public const int RecipientDestinationFieldNumber = 21;
    private string recipientDestination_ = "";

    /// <summary>
    /// Shared parser whose factory returns a blank XSchedule; parsing creates one and merges the
    /// input into it, so fields absent from the input keep their defaults.
    /// </summary>
    private static readonly pb::MessageParser<XSchedule> _parser = new pb::MessageParser<XSchedule>(() => new XSchedule());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XSchedule> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Fetches this message's descriptor by position 54 in the shared file descriptor's message
      // list; the index must match the message's place there, or reflection-based code such as the
      // JSON formatter would describe the wrong type.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[54]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XSchedule() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XSchedule(XSchedule other) : this() {
      scheduleID_ = other.scheduleID_;
      description_ = other.description_;
      start_ = other.start_;
      recurrenceRule_ = other.recurrenceRule_;
      recurrenceParentID_ = other.recurrenceParentID_;
      color_ = other.color_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      fileSize_ = other.fileSize_;
      formID_ = other.formID_;
      subject_ = other.subject_;
      formDataID_ = other.formDataID_;
      isEnabled_ = other.isEnabled_;
      sendContacts_ = other.sendContacts_;
      expression_ = other.expression_;
      format_ = other.format_;
      parameters_ = other.parameters_;
      fileID_ = other.fileID_;
      dataSourceName_ = other.dataSourceName_;
      recipientType_ = other.recipientType_;
      recipientDestination_ = other.recipientDestination_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XSchedule Clone() {
      return new XSchedule(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ScheduleID {
      get { return scheduleID_; }
      set {
        scheduleID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Description {
      get { return description_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, which keeps the non-null invariant
        // that Equals, GetHashCode, WriteTo and CalculateSize rely on.
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long Start {
      get { return start_; }
      set {
        start_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string RecurrenceRule {
      get { return recurrenceRule_; }
      set {
        recurrenceRule_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RecurrenceParentID {
      get { return recurrenceParentID_; }
      set {
        recurrenceParentID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Color {
      get { return color_; }
      set {
        color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FileSize {
      get { return fileSize_; }
      set {
        fileSize_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FormID {
      get { return formID_; }
      set {
        formID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Subject {
      get { return subject_; }
      set {
        subject_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FormDataID {
      get { return formDataID_; }
      set {
        formDataID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsEnabled {
      get { return isEnabled_; }
      set {
        isEnabled_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool SendContacts {
      get { return sendContacts_; }
      set {
        sendContacts_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Expression {
      get { return expression_; }
      set {
        expression_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Format {
      get { return format_; }
      set {
        format_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Parameters {
      get { return parameters_; }
      set {
        parameters_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FileID {
      get { return fileID_; }
      set {
        fileID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DataSourceName {
      get { return dataSourceName_; }
      set {
        dataSourceName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RecipientType {
      get { return recipientType_; }
      set {
        recipientType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string RecipientDestination {
      get { return recipientDestination_; }
      set {
        recipientDestination_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Any argument that is not an XSchedule, including null, becomes null after the as-cast and
      // so compares unequal.
      return Equals(other as XSchedule);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XSchedule other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ScheduleID != other.ScheduleID) return false;
      if (Description != other.Description) return false;
      if (Start != other.Start) return false;
      if (RecurrenceRule != other.RecurrenceRule) return false;
      if (RecurrenceParentID != other.RecurrenceParentID) return false;
      if (Color != other.Color) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      if (FileSize != other.FileSize) return false;
      if (FormID != other.FormID) return false;
      if (Subject != other.Subject) return false;
      if (FormDataID != other.FormDataID) return false;
      if (IsEnabled != other.IsEnabled) return false;
      if (SendContacts != other.SendContacts) return false;
      if (Expression != other.Expression) return false;
      if (Format != other.Format) return false;
      if (Parameters != other.Parameters) return false;
      if (FileID != other.FileID) return false;
      if (DataSourceName != other.DataSourceName) return false;
      if (RecipientType != other.RecipientType) return false;
      if (RecipientDestination != other.RecipientDestination) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. int.GetHashCode returns the
      // value itself, so a message with only ScheduleID = 3 hashes to 1 ^ 3 = 2. Equal messages
      // have the same non-default fields, so they always get the same hash.
      int hash = 1;
      if (ScheduleID != 0) hash ^= ScheduleID.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (Start != 0L) hash ^= Start.GetHashCode();
      if (RecurrenceRule.Length != 0) hash ^= RecurrenceRule.GetHashCode();
      if (RecurrenceParentID != 0) hash ^= RecurrenceParentID.GetHashCode();
      if (Color.Length != 0) hash ^= Color.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      if (FileSize != 0) hash ^= FileSize.GetHashCode();
      if (FormID.Length != 0) hash ^= FormID.GetHashCode();
      if (Subject.Length != 0) hash ^= Subject.GetHashCode();
      if (FormDataID != 0) hash ^= FormDataID.GetHashCode();
      // bool true hashes to 1, so a message with only IsEnabled set hashes to 1 ^ 1 = 0.
      if (IsEnabled != false) hash ^= IsEnabled.GetHashCode();
      if (SendContacts != false) hash ^= SendContacts.GetHashCode();
      if (Expression.Length != 0) hash ^= Expression.GetHashCode();
      if (Format != 0) hash ^= Format.GetHashCode();
      if (Parameters.Length != 0) hash ^= Parameters.GetHashCode();
      if (FileID.Length != 0) hash ^= FileID.GetHashCode();
      if (DataSourceName.Length != 0) hash ^= DataSourceName.GetHashCode();
      if (RecipientType != 0) hash ^= RecipientType.GetHashCode();
      if (RecipientDestination.Length != 0) hash ^= RecipientDestination.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns the JSON diagnostic rendering of the message, used by the debugger and in string
      // concatenation.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ScheduleID != 0) {
        // Tag 8 is field 1 with wire type 0 (varint).
        output.WriteRawTag(8);
        output.WriteInt32(ScheduleID);
      }
      if (Description.Length != 0) {
        // Tag 18 is field 2 with wire type 2 (length-delimited); the string goes out as a varint
        // byte length followed by its UTF-8 bytes.
        output.WriteRawTag(18);
        output.WriteString(Description);
      }
      if (Start != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(Start);
      }
      if (RecurrenceRule.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(RecurrenceRule);
      }
      if (RecurrenceParentID != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(RecurrenceParentID);
      }
      if (Color.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Color);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(64);
        output.WriteInt64(LastEditDate);
      }
      if (FileSize != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(FileSize);
      }
      if (FormID.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(FormID);
      }
      if (Subject.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(Subject);
      }
      if (FormDataID != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(FormDataID);
      }
      if (IsEnabled != false) {
        // A true bool is written as tag 104 (field 13, varint) followed by the single byte 1;
        // false is never written.
        output.WriteRawTag(104);
        output.WriteBool(IsEnabled);
      }
      if (SendContacts != false) {
        output.WriteRawTag(112);
        output.WriteBool(SendContacts);
      }
      if (Expression.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(Expression);
      }
      if (Format != 0) {
        // Field 16 gives tag 16 * 8 = 128, which needs two varint bytes: 128 with the continuation
        // bit set, then 1.
        output.WriteRawTag(128, 1);
        output.WriteInt32(Format);
      }
      if (Parameters.Length != 0) {
        output.WriteRawTag(138, 1);
        output.WriteString(Parameters);
      }
      if (FileID.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteString(FileID);
      }
      if (DataSourceName.Length != 0) {
        output.WriteRawTag(154, 1);
        output.WriteString(DataSourceName);
      }
      if (RecipientType != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(RecipientType);
      }
      if (RecipientDestination.Length != 0) {
        // Field 21 with wire type 2 gives tag 21 * 8 + 2 = 170, written as the bytes 170 and 1.
        output.WriteRawTag(170, 1);
        output.WriteString(RecipientDestination);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ScheduleID != 0) {
        // ComputeInt32Size counts varint bytes: 1 for 0 to 127, 2 for 300, and 10 for any negative
        // value, because int32 is sign-extended to 64 bits.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ScheduleID);
      }
      if (Description.Length != 0) {
        // ComputeStringSize covers both the length prefix and the UTF-8 bytes, so "abc" counts as
        // 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (Start != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Start);
      }
      if (RecurrenceRule.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RecurrenceRule);
      }
      if (RecurrenceParentID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecurrenceParentID);
      }
      if (Color.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Color);
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      if (FileSize != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FileSize);
      }
      if (FormID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FormID);
      }
      if (Subject.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Subject);
      }
      if (FormDataID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FormDataID);
      }
      if (IsEnabled != false) {
        // One tag byte plus one byte for the encoded true.
        size += 1 + 1;
      }
      if (SendContacts != false) {
        size += 1 + 1;
      }
      if (Expression.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Expression);
      }
      if (Format != 0) {
        // From field 16 on the tag takes two bytes, as WriteRawTag(128, 1) shows.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Format);
      }
      if (Parameters.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Parameters);
      }
      if (FileID.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(FileID);
      }
      if (DataSourceName.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(DataSourceName);
      }
      if (RecipientType != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(RecipientType);
      }
      if (RecipientDestination.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(RecipientDestination);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XSchedule other) {
      if (other == null) {
        return;
      }
      if (other.ScheduleID != 0) {
        ScheduleID = other.ScheduleID;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      if (other.Start != 0L) {
        Start = other.Start;
      }
      if (other.RecurrenceRule.Length != 0) {
        RecurrenceRule = other.RecurrenceRule;
      }
      if (other.RecurrenceParentID != 0) {
        RecurrenceParentID = other.RecurrenceParentID;
      }
      if (other.Color.Length != 0) {
        Color = other.Color;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
      if (other.FileSize != 0) {
        FileSize = other.FileSize;
      }
      if (other.FormID.Length != 0) {
        FormID = other.FormID;
      }
      if (other.Subject.Length != 0) {
        Subject = other.Subject;
      }
      if (other.FormDataID != 0) {
        FormDataID = other.FormDataID;
      }
      if (other.IsEnabled != false) {
        IsEnabled = other.IsEnabled;
      }
      if (other.SendContacts != false) {
        SendContacts = other.SendContacts;
      }
      if (other.Expression.Length != 0) {
        Expression = other.Expression;
      }
      if (other.Format != 0) {
        Format = other.Format;
      }
      if (other.Parameters.Length != 0) {
        Parameters = other.Parameters;
      }
      if (other.FileID.Length != 0) {
        FileID = other.FileID;
      }
      if (other.DataSourceName.Length != 0) {
        DataSourceName = other.DataSourceName;
      }
      if (other.RecipientType != 0) {
        RecipientType = other.RecipientType;
      }
      if (other.RecipientDestination.Length != 0) {
        RecipientDestination = other.RecipientDestination;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // SkipLastField consumes the unknown tag's value according to its wire type, so the
            // loop stays aligned on the next tag. A known field number arriving with an unexpected
            // wire type also lands here and is skipped.
            input.SkipLastField();
            break;
          case 8: {
            ScheduleID = input.ReadInt32();
            break;
          }
          case 18: {
            // ReadString decodes a length-prefixed UTF-8 value, and a zero-length value reads as
            // an empty string.
            Description = input.ReadString();
            break;
          }
          case 24: {
            Start = input.ReadInt64();
            break;
          }
          case 34: {
            RecurrenceRule = input.ReadString();
            break;
          }
          case 40: {
            RecurrenceParentID = input.ReadInt32();
            break;
          }
          case 50: {
            Color = input.ReadString();
            break;
          }
          case 58: {
            LastEditBy = input.ReadString();
            break;
          }
          case 64: {
            LastEditDate = input.ReadInt64();
            break;
          }
          case 72: {
            FileSize = input.ReadInt32();
            break;
          }
          case 82: {
            FormID = input.ReadString();
            break;
          }
          case 90: {
            Subject = input.ReadString();
            break;
          }
          case 96: {
            FormDataID = input.ReadInt32();
            break;
          }
          case 104: {
            // ReadBool treats any non-zero varint as true.
            IsEnabled = input.ReadBool();
            break;
          }
          case 112: {
            SendContacts = input.ReadBool();
            break;
          }
          case 122: {
            Expression = input.ReadString();
            break;
          }
          // The switch matches the decoded tag value 128, not the two raw bytes that
          // WriteRawTag(128, 1) emits.
          case 128: {
            Format = input.ReadInt32();
            break;
          }
          case 138: {
            Parameters = input.ReadString();
            break;
          }
          case 146: {
            FileID = input.ReadString();
            break;
          }
          case 154: {
            DataSourceName = input.ReadString();
            break;
          }
          case 160: {
            RecipientType = input.ReadInt32();
            break;
          }
          case 170: {
            RecipientDestination = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Five-field message that follows the same copy, equality, hash, size, write and merge rules as
  /// XSchedule; all its field numbers are below 16, so every tag fits in one byte.
  /// </summary>
  public sealed class XScheduleRecipient : pb::IMessage<XScheduleRecipient> {
    public const int ScheduleRecipientIDFieldNumber = 1;
    private int scheduleRecipientID_;

    public const int ScheduleIDFieldNumber = 2;
    /// <summary>
    /// ScheduleID is field 2 here rather than field 1 as in XSchedule, so its varint tag is 16, not
    /// 8.
    /// </summary>
    private int scheduleID_;

    public const int UserIDFieldNumber = 3;
    private string userID_ = "";

    public const int LastEditByFieldNumber = 4;
    private string lastEditBy_ = "";

    public const int LastEditDateFieldNumber = 5;
    private long lastEditDate_;

    /// <summary>
    /// Shared parser with a factory that returns a blank XScheduleRecipient, into which parsed
    /// input is merged.
    /// </summary>
    private static readonly pb::MessageParser<XScheduleRecipient> _parser = new pb::MessageParser<XScheduleRecipient>(() => new XScheduleRecipient());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XScheduleRecipient> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Descriptor at position 54 + 1 = 55 in the same shared message list; the index must stay in
      // step with that list's order.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[55]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XScheduleRecipient() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XScheduleRecipient(XScheduleRecipient other) : this() {
      scheduleRecipientID_ = other.scheduleRecipientID_;
      scheduleID_ = other.scheduleID_;
      userID_ = other.userID_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XScheduleRecipient Clone() {
      return new XScheduleRecipient(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ScheduleRecipientID {
      get { return scheduleRecipientID_; }
      set {
        scheduleRecipientID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ScheduleID {
      get { return scheduleID_; }
      set {
        scheduleID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserID {
      get { return userID_; }
      set {
        // Rejects null with ArgumentNullException, so UserID.Length is always safe to read
        // elsewhere.
        userID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XScheduleRecipient);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XScheduleRecipient other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ScheduleRecipientID != other.ScheduleRecipientID) return false;
      if (ScheduleID != other.ScheduleID) return false;
      if (UserID != other.UserID) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XOR-based hash over non-default fields, starting from 1. ScheduleRecipientID = 4 together
      // with ScheduleID = 4 cancels out, since 1 ^ 4 ^ 4 = 1, the same hash as an empty message;
      // Equals still tells such messages apart.
      int hash = 1;
      if (ScheduleRecipientID != 0) hash ^= ScheduleRecipientID.GetHashCode();
      if (ScheduleID != 0) hash ^= ScheduleID.GetHashCode();
      if (UserID.Length != 0) hash ^= UserID.GetHashCode();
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
      if (ScheduleRecipientID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ScheduleRecipientID);
      }
      if (ScheduleID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ScheduleID);
      }
      if (UserID.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(UserID);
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ScheduleRecipientID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ScheduleRecipientID);
      }
      if (ScheduleID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ScheduleID);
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
    public void MergeFrom(XScheduleRecipient other) {
      if (other == null) {
        return;
      }
      if (other.ScheduleRecipientID != 0) {
        ScheduleRecipientID = other.ScheduleRecipientID;
      }
      if (other.ScheduleID != 0) {
        ScheduleID = other.ScheduleID;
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            ScheduleRecipientID = input.ReadInt32();
            break;
          }
          case 16: {
            ScheduleID = input.ReadInt32();
            break;
          }
          // Tag 26 is field 3, length-delimited; a UserID sent as a varint would carry tag 24 and
          // fall to the default branch.
          case 26: {
            UserID = input.ReadString();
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

  #endregion Designer generated code
}
