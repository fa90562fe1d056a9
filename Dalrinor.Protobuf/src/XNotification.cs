/*
 * Holds one notification record as a protocol buffers message in the proto3 style: twenty-six int,
 * long, bool, string and enum fields, each left at its default (0, false, empty string or enum
 * value 0) until set. Serialization runs through CalculateSize and WriteTo, which both skip every
 * default-valued field and must agree byte for byte. Parsing runs through Parser, which builds an
 * empty instance and feeds it to MergeFrom(CodedInputStream). Equals, GetHashCode, the copy
 * constructor and MergeFrom(XNotification) each walk the same field set, so adding a field means
 * touching every one of them as well as the tag switch. String setters reject null, which lets
 * every method read .Length without a null check.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

#region Messages
public sealed partial class XNotification : pb::IMessage<XNotification> {
  /// <summary>
  /// Shared parser whose factory supplies a fresh empty message for each parse, so parsed data
  /// always lands on all-default fields before MergeFrom(CodedInputStream) fills them in.
  /// </summary>
  private static readonly pb::MessageParser<XNotification> _parser = new pb::MessageParser<XNotification>(() => new XNotification());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<XNotification> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Returns the entry at index 7 of the message types in SharedReflection's file descriptor;
    // that index has to match this message's position there, or reflection-based code such as
    // ToString will describe the wrong type.
    get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[7]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // Explicit interface member so that code holding only an IMessage reaches the same static
    // descriptor.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XNotification() {
  }

  /// <summary>
  /// Every field is a value type, an enum or an immutable string, so plain assignment gives a copy
  /// that shares no mutable state with the source.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XNotification(XNotification other) : this() {
    notificationID_ = other.notificationID_;
    description_ = other.description_;
    iconID_ = other.iconID_;
    expression_ = other.expression_;
    isEnabled_ = other.isEnabled_;
    lastEditBy_ = other.lastEditBy_;
    lastEditDate_ = other.lastEditDate_;
    showIcon_ = other.showIcon_;
    sendEmail_ = other.sendEmail_;
    sendContacts_ = other.sendContacts_;
    emailSubject_ = other.emailSubject_;
    emailText_ = other.emailText_;
    recurrenceRule_ = other.recurrenceRule_;
    isTriggered_ = other.isTriggered_;
    link_ = other.link_;
    emailList_ = other.emailList_;
    formDataID_ = other.formDataID_;
    ownerID_ = other.ownerID_;
    sendSmsContacts_ = other.sendSmsContacts_;
    smsText_ = other.smsText_;
    smsList_ = other.smsList_;
    sendSMS_ = other.sendSMS_;
    sendPush_ = other.sendPush_;
    pushSubject_ = other.pushSubject_;
    pushText_ = other.pushText_;
    sendPushRecord_ = other.sendPushRecord_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XNotification Clone() {
    // Delegates to the copy constructor; later changes to the clone never show up in the original.
    return new XNotification(this);
  }

  /// <summary>Field number for the "NotificationID" field.</summary>
  public const int NotificationIDFieldNumber = 1;
  /// <summary>
  /// Proto3 int32, field 1: zero is both the default and the absent value, so a record whose
  /// NotificationID is 0 contributes no bytes when written.
  /// </summary>
  private int notificationID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int NotificationID {
    get { return notificationID_; }
    set {
      notificationID_ = value;
    }
  }

  /// <summary>Field number for the "Description" field.</summary>
  public const int DescriptionFieldNumber = 2;
  /// <summary>
  /// String backing fields start as the empty string rather than null, and the setters keep it that
  /// way.
  /// </summary>
  private string description_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Description {
    get { return description_; }
    set {
      // CheckNotNull throws ArgumentNullException for null, so assigning null fails instead of
      // storing it; assign "" to clear the field.
      description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "IconID" field.</summary>
  public const int IconIDFieldNumber = 3;
  private string iconID_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string IconID {
    get { return iconID_; }
    set {
      iconID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Expression" field.</summary>
  public const int ExpressionFieldNumber = 4;
  private string expression_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Expression {
    get { return expression_; }
    set {
      expression_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "IsEnabled" field.</summary>
  public const int IsEnabledFieldNumber = 7;
  /// <summary>
  /// IsEnabled is field 7 but is declared between fields 4 and 5; WriteTo still emits it after
  /// LastEditDate (field 6), because the wire order follows field numbers rather than declaration
  /// order.
  /// </summary>
  private bool isEnabled_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsEnabled {
    get { return isEnabled_; }
    set {
      isEnabled_ = value;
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
  /// <summary>
  /// Field 6 is an int64, sized and written with the Int64 helpers; 0L is the default and is never
  /// written.
  /// </summary>
  private long lastEditDate_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long LastEditDate {
    get { return lastEditDate_; }
    set {
      lastEditDate_ = value;
    }
  }

  /// <summary>Field number for the "ShowIcon" field.</summary>
  public const int ShowIconFieldNumber = 8;
  private bool showIcon_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool ShowIcon {
    get { return showIcon_; }
    set {
      showIcon_ = value;
    }
  }

  /// <summary>Field number for the "SendEmail" field.</summary>
  public const int SendEmailFieldNumber = 14;
  /// <summary>
  /// SendEmail is field 14 and holds an XNotificationEmail; value 0 is its default and is also what
  /// a reader sees when the field is absent. SendSMS and SendPush below use the same enum type.
  /// </summary>
  private global::Dalrinor.Protobuf.XNotificationEmail sendEmail_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XNotificationEmail SendEmail {
    get { return sendEmail_; }
    set {
      sendEmail_ = value;
    }
  }

  /// <summary>Field number for the "SendContacts" field.</summary>
  public const int SendContactsFieldNumber = 9;
  private bool sendContacts_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool SendContacts {
    get { return sendContacts_; }
    set {
      sendContacts_ = value;
    }
  }

  /// <summary>Field number for the "EmailSubject" field.</summary>
  public const int EmailSubjectFieldNumber = 10;
  private string emailSubject_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string EmailSubject {
    get { return emailSubject_; }
    set {
      emailSubject_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "EmailText" field.</summary>
  public const int EmailTextFieldNumber = 11;
  private string emailText_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string EmailText {
    get { return emailText_; }
    set {
      emailText_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "RecurrenceRule" field.</summary>
  public const int RecurrenceRuleFieldNumber = 12;
  private string recurrenceRule_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string RecurrenceRule {
    get { return recurrenceRule_; }
    set {
      recurrenceRule_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "IsTriggered" field.</summary>
  public const int IsTriggeredFieldNumber = 13;
  private bool isTriggered_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsTriggered {
    get { return isTriggered_; }
    set {
      isTriggered_ = value;
    }
  }

  /// <summary>Field number for the "Link" field.</summary>
  public const int LinkFieldNumber = 15;
  private string link_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Link {
    get { return link_; }
    set {
      link_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "EmailList" field.</summary>
  public const int EmailListFieldNumber = 16;
  /// <summary>
  /// EmailList is field 16, the first field whose tag needs two bytes on the wire, since field
  /// numbers above 15 push the tag past one varint byte.
  /// </summary>
  private string emailList_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string EmailList {
    get { return emailList_; }
    set {
      emailList_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "FormDataID" field.</summary>
  public const int FormDataIDFieldNumber = 17;
  private int formDataID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int FormDataID {
    get { return formDataID_; }
    set {
      formDataID_ = value;
    }
  }

  /// <summary>Field number for the "OwnerID" field.</summary>
  public const int OwnerIDFieldNumber = 18;
  private string ownerID_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string OwnerID {
    get { return ownerID_; }
    set {
      ownerID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "SendSmsContacts" field.</summary>
  public const int SendSmsContactsFieldNumber = 19;
  private bool sendSmsContacts_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool SendSmsContacts {
    get { return sendSmsContacts_; }
    set {
      sendSmsContacts_ = value;
    }
  }

  /// <summary>Field number for the "SmsText" field.</summary>
  public const int SmsTextFieldNumber = 20;
  private string smsText_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string SmsText {
    get { return smsText_; }
    set {
      smsText_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "SmsList" field.</summary>
  public const int SmsListFieldNumber = 21;
  private string smsList_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string SmsList {
    get { return smsList_; }
    set {
      smsList_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "SendSMS" field.</summary>
  public const int SendSMSFieldNumber = 22;
  /// <summary>
  /// Same enum type as SendEmail, stored under field 22.
  /// </summary>
  private global::Dalrinor.Protobuf.XNotificationEmail sendSMS_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XNotificationEmail SendSMS {
    get { return sendSMS_; }
    set {
      sendSMS_ = value;
    }
  }

  /// <summary>Field number for the "SendPush" field.</summary>
  public const int SendPushFieldNumber = 23;
  private global::Dalrinor.Protobuf.XNotificationEmail sendPush_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Dalrinor.Protobuf.XNotificationEmail SendPush {
    get { return sendPush_; }
    set {
      sendPush_ = value;
    }
  }

  /// <summary>Field number for the "PushSubject" field.</summary>
  public const int PushSubjectFieldNumber = 24;
  private string pushSubject_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PushSubject {
    get { return pushSubject_; }
    set {
      pushSubject_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "PushText" field.</summary>
  public const int PushTextFieldNumber = 25;
  private string pushText_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PushText {
    get { return pushText_; }
    set {
      pushText_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "SendPushRecord" field.</summary>
  public const int SendPushRecordFieldNumber = 26;
  /// <summary>
  /// Field 26 is the highest field number here, so WriteTo emits it last.
  /// </summary>
  private bool sendPushRecord_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool SendPushRecord {
    get { return sendPushRecord_; }
    set {
      sendPushRecord_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as cast turns null or any non-XNotification into null, which the typed overload answers
    // with false.
    return Equals(other as XNotification);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(XNotification other) {
    // A null argument is never equal; the reference check that follows lets a message equal itself
    // without comparing fields.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares all twenty-six fields; string != compares contents, so two separately parsed
    // messages with the same text are equal.
    if (NotificationID != other.NotificationID) return false;
    if (Description != other.Description) return false;
    if (IconID != other.IconID) return false;
    if (Expression != other.Expression) return false;
    if (IsEnabled != other.IsEnabled) return false;
    if (LastEditBy != other.LastEditBy) return false;
    if (LastEditDate != other.LastEditDate) return false;
    if (ShowIcon != other.ShowIcon) return false;
    if (SendEmail != other.SendEmail) return false;
    if (SendContacts != other.SendContacts) return false;
    if (EmailSubject != other.EmailSubject) return false;
    if (EmailText != other.EmailText) return false;
    if (RecurrenceRule != other.RecurrenceRule) return false;
    if (IsTriggered != other.IsTriggered) return false;
    if (Link != other.Link) return false;
    if (EmailList != other.EmailList) return false;
    if (FormDataID != other.FormDataID) return false;
    if (OwnerID != other.OwnerID) return false;
    if (SendSmsContacts != other.SendSmsContacts) return false;
    if (SmsText != other.SmsText) return false;
    if (SmsList != other.SmsList) return false;
    if (SendSMS != other.SendSMS) return false;
    if (SendPush != other.SendPush) return false;
    if (PushSubject != other.PushSubject) return false;
    if (PushText != other.PushText) return false;
    if (SendPushRecord != other.SendPushRecord) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-default field, so an all-default message hashes
    // to 1; skipping defaults keeps the hash consistent with Equals, because equal messages have
    // the same non-default values.
    int hash = 1;
    if (NotificationID != 0) hash ^= NotificationID.GetHashCode();
    if (Description.Length != 0) hash ^= Description.GetHashCode();
    if (IconID.Length != 0) hash ^= IconID.GetHashCode();
    if (Expression.Length != 0) hash ^= Expression.GetHashCode();
    if (IsEnabled != false) hash ^= IsEnabled.GetHashCode();
    if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
    if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
    if (ShowIcon != false) hash ^= ShowIcon.GetHashCode();
    if (SendEmail != 0) hash ^= SendEmail.GetHashCode();
    if (SendContacts != false) hash ^= SendContacts.GetHashCode();
    if (EmailSubject.Length != 0) hash ^= EmailSubject.GetHashCode();
    if (EmailText.Length != 0) hash ^= EmailText.GetHashCode();
    if (RecurrenceRule.Length != 0) hash ^= RecurrenceRule.GetHashCode();
    if (IsTriggered != false) hash ^= IsTriggered.GetHashCode();
    if (Link.Length != 0) hash ^= Link.GetHashCode();
    if (EmailList.Length != 0) hash ^= EmailList.GetHashCode();
    if (FormDataID != 0) hash ^= FormDataID.GetHashCode();
    if (OwnerID.Length != 0) hash ^= OwnerID.GetHashCode();
    if (SendSmsContacts != false) hash ^= SendSmsContacts.GetHashCode();
    if (SmsText.Length != 0) hash ^= SmsText.GetHashCode();
    if (SmsList.Length != 0) hash ^= SmsList.GetHashCode();
    if (SendSMS != 0) hash ^= SendSMS.GetHashCode();
    if (SendPush != 0) hash ^= SendPush.GetHashCode();
    if (PushSubject.Length != 0) hash ^= PushSubject.GetHashCode();
    if (PushText.Length != 0) hash ^= PushText.GetHashCode();
    if (SendPushRecord != false) hash ^= SendPushRecord.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // JsonFormatter.ToDiagnosticString renders the message as JSON text for logs and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Emits each non-default field as a tag followed by its value, in ascending field number;
  /// CalculateSize must count exactly these bytes, so every branch here needs a matching branch
  /// there.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (NotificationID != 0) {
      // A tag is (field number << 3) | wire type; for NotificationID that is (1 << 3) | 0 = 8,
      // wire type 0 meaning varint.
      output.WriteRawTag(8);
      output.WriteInt32(NotificationID);
    }
    if (Description.Length != 0) {
      // Description is field 2 with wire type 2, length-delimited: (2 << 3) | 2 = 18; WriteString
      // then writes the UTF-8 byte length followed by the bytes.
      output.WriteRawTag(18);
      output.WriteString(Description);
    }
    if (IconID.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(IconID);
    }
    if (Expression.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(Expression);
    }
    if (LastEditBy.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(LastEditBy);
    }
    if (LastEditDate != 0L) {
      output.WriteRawTag(48);
      // LastEditDate goes out as an int64 varint under tag (6 << 3) | 0 = 48.
      output.WriteInt64(LastEditDate);
    }
    if (IsEnabled != false) {
      output.WriteRawTag(56);
      output.WriteBool(IsEnabled);
    }
    if (ShowIcon != false) {
      output.WriteRawTag(64);
      output.WriteBool(ShowIcon);
    }
    if (SendContacts != false) {
      output.WriteRawTag(72);
      output.WriteBool(SendContacts);
    }
    if (EmailSubject.Length != 0) {
      output.WriteRawTag(82);
      output.WriteString(EmailSubject);
    }
    if (EmailText.Length != 0) {
      output.WriteRawTag(90);
      output.WriteString(EmailText);
    }
    if (RecurrenceRule.Length != 0) {
      output.WriteRawTag(98);
      output.WriteString(RecurrenceRule);
    }
    if (IsTriggered != false) {
      output.WriteRawTag(104);
      output.WriteBool(IsTriggered);
    }
    if (SendEmail != 0) {
      output.WriteRawTag(112);
      // The enum is written as its int value in varint form under tag (14 << 3) | 0 = 112.
      output.WriteEnum((int) SendEmail);
    }
    if (Link.Length != 0) {
      output.WriteRawTag(122);
      output.WriteString(Link);
    }
    if (EmailList.Length != 0) {
      // Field 16, length-delimited, gives tag (16 << 3) | 2 = 130, which as a varint needs two
      // bytes: the low seven bits (2) with the continuation bit set give 130, then 130 >> 7 = 1.
      output.WriteRawTag(130, 1);
      output.WriteString(EmailList);
    }
    if (FormDataID != 0) {
      output.WriteRawTag(136, 1);
      output.WriteInt32(FormDataID);
    }
    if (OwnerID.Length != 0) {
      output.WriteRawTag(146, 1);
      output.WriteString(OwnerID);
    }
    if (SendSmsContacts != false) {
      output.WriteRawTag(152, 1);
      output.WriteBool(SendSmsContacts);
    }
    if (SmsText.Length != 0) {
      output.WriteRawTag(162, 1);
      output.WriteString(SmsText);
    }
    if (SmsList.Length != 0) {
      output.WriteRawTag(170, 1);
      output.WriteString(SmsList);
    }
    if (SendSMS != 0) {
      output.WriteRawTag(176, 1);
      // SendSMS, field 22, gives (22 << 3) | 0 = 176, sent as 176 then 1 because 176 exceeds 127.
      output.WriteEnum((int) SendSMS);
    }
    if (SendPush != 0) {
      output.WriteRawTag(184, 1);
      output.WriteEnum((int) SendPush);
    }
    if (PushSubject.Length != 0) {
      output.WriteRawTag(194, 1);
      output.WriteString(PushSubject);
    }
    if (PushText.Length != 0) {
      output.WriteRawTag(202, 1);
      output.WriteString(PushText);
    }
    if (SendPushRecord != false) {
      // (26 << 3) | 0 = 208, whose low seven bits are 80; with the continuation bit set that byte
      // is 208, followed by 1.
      output.WriteRawTag(208, 1);
      output.WriteBool(SendPushRecord);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Mirrors WriteTo: each non-default field costs its tag bytes plus its encoded value, and the
    // total must equal what WriteTo produces for the same state.
    int size = 0;
    if (NotificationID != 0) {
      // ComputeInt32Size gives the varint length: NotificationID 300 needs two bytes, so this
      // field costs 1 + 2 = 3; a negative int32 takes ten bytes as a varint.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(NotificationID);
    }
    if (Description.Length != 0) {
      // ComputeStringSize counts the length prefix plus the UTF-8 bytes: Description "abc" costs 1
      // tag byte + 1 length byte + 3 = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
    }
    if (IconID.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(IconID);
    }
    if (Expression.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Expression);
    }
    if (IsEnabled != false) {
      // A true bool is one tag byte plus a one-byte varint, hence 1 + 1.
      size += 1 + 1;
    }
    if (LastEditBy.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
    }
    if (LastEditDate != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
    }
    if (ShowIcon != false) {
      size += 1 + 1;
    }
    if (SendEmail != 0) {
      // ComputeEnumSize sizes the enum's int value as a varint, the same encoding WriteEnum uses.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SendEmail);
    }
    if (SendContacts != false) {
      size += 1 + 1;
    }
    if (EmailSubject.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(EmailSubject);
    }
    if (EmailText.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(EmailText);
    }
    if (RecurrenceRule.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(RecurrenceRule);
    }
    if (IsTriggered != false) {
      size += 1 + 1;
    }
    if (Link.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Link);
    }
    if (EmailList.Length != 0) {
      // From field 16 on, the tag costs 2 bytes, matching the two-byte tags WriteTo writes for
      // these fields.
      size += 2 + pb::CodedOutputStream.ComputeStringSize(EmailList);
    }
    if (FormDataID != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(FormDataID);
    }
    if (OwnerID.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(OwnerID);
    }
    if (SendSmsContacts != false) {
      // Two tag bytes plus one byte for the bool value.
      size += 2 + 1;
    }
    if (SmsText.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(SmsText);
    }
    if (SmsList.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(SmsList);
    }
    if (SendSMS != 0) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) SendSMS);
    }
    if (SendPush != 0) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) SendPush);
    }
    if (PushSubject.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(PushSubject);
    }
    if (PushText.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(PushText);
    }
    if (SendPushRecord != false) {
      // The last field; size now holds the exact byte count WriteTo will emit for this state.
      size += 2 + 1;
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(XNotification other) {
    // A null source is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Only non-default values are copied, so merging can never reset a field: if this Description
    // is "a" and other's is "", Description stays "a"; a non-default value in other replaces the
    // current one outright.
    if (other.NotificationID != 0) {
      NotificationID = other.NotificationID;
    }
    if (other.Description.Length != 0) {
      Description = other.Description;
    }
    if (other.IconID.Length != 0) {
      IconID = other.IconID;
    }
    if (other.Expression.Length != 0) {
      Expression = other.Expression;
    }
    if (other.IsEnabled != false) {
      IsEnabled = other.IsEnabled;
    }
    if (other.LastEditBy.Length != 0) {
      LastEditBy = other.LastEditBy;
    }
    if (other.LastEditDate != 0L) {
      LastEditDate = other.LastEditDate;
    }
    if (other.ShowIcon != false) {
      ShowIcon = other.ShowIcon;
    }
    if (other.SendEmail != 0) {
      SendEmail = other.SendEmail;
    }
    if (other.SendContacts != false) {
      SendContacts = other.SendContacts;
    }
    if (other.EmailSubject.Length != 0) {
      EmailSubject = other.EmailSubject;
    }
    if (other.EmailText.Length != 0) {
      EmailText = other.EmailText;
    }
    if (other.RecurrenceRule.Length != 0) {
      RecurrenceRule = other.RecurrenceRule;
    }
    if (other.IsTriggered != false) {
      IsTriggered = other.IsTriggered;
    }
    if (other.Link.Length != 0) {
      Link = other.Link;
    }
    if (other.EmailList.Length != 0) {
      EmailList = other.EmailList;
    }
    if (other.FormDataID != 0) {
      FormDataID = other.FormDataID;
    }
    if (other.OwnerID.Length != 0) {
      OwnerID = other.OwnerID;
    }
    if (other.SendSmsContacts != false) {
      SendSmsContacts = other.SendSmsContacts;
    }
    if (other.SmsText.Length != 0) {
      SmsText = other.SmsText;
    }
    if (other.SmsList.Length != 0) {
      SmsList = other.SmsList;
    }
    if (other.SendSMS != 0) {
      SendSMS = other.SendSMS;
    }
    if (other.SendPush != 0) {
      SendPush = other.SendPush;
    }
    if (other.PushSubject.Length != 0) {
      PushSubject = other.PushSubject;
    }
    if (other.PushText.Length != 0) {
      PushText = other.PushText;
    }
    if (other.SendPushRecord != false) {
      SendPushRecord = other.SendPushRecord;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Merges into the current state, so fields absent from the input keep their values; ReadTag
    // returns 0 at end of input, which ends the loop, and each other result is the whole decoded
    // tag, so two-byte tags show up here as one number.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed, including a known field number with an unexpected wire type, is
          // skipped; this class keeps no store for unknown fields, so such data is dropped if the
          // message is written out again.
          input.SkipLastField();
          break;
        case 8: {
          // A repeated occurrence of a field overwrites the earlier one, so the last value read
          // wins.
          NotificationID = input.ReadInt32();
          break;
        }
        case 18: {
          // ReadString decodes a length-prefixed UTF-8 string, and the setter's null check passes
          // because the result is a string instance.
          Description = input.ReadString();
          break;
        }
        case 26: {
          IconID = input.ReadString();
          break;
        }
        case 34: {
          Expression = input.ReadString();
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
        case 56: {
          IsEnabled = input.ReadBool();
          break;
        }
        case 64: {
          ShowIcon = input.ReadBool();
          break;
        }
        case 72: {
          SendContacts = input.ReadBool();
          break;
        }
        case 82: {
          EmailSubject = input.ReadString();
          break;
        }
        case 90: {
          EmailText = input.ReadString();
          break;
        }
        case 98: {
          RecurrenceRule = input.ReadString();
          break;
        }
        case 104: {
          IsTriggered = input.ReadBool();
          break;
        }
        case 112: {
          // Enum cases assign the backing field directly and cast the raw int, so a number with no
          // named XNotificationEmail member is kept as is instead of being rejected.
          sendEmail_ = (global::Dalrinor.Protobuf.XNotificationEmail) input.ReadEnum();
          break;
        }
        case 122: {
          Link = input.ReadString();
          break;
        }
        case 130: {
          // Case 130 is the decoded value (16 << 3) | 2 of the bytes 130, 1 that WriteTo emits for
          // EmailList.
          EmailList = input.ReadString();
          break;
        }
        case 136: {
          FormDataID = input.ReadInt32();
          break;
        }
        case 146: {
          OwnerID = input.ReadString();
          break;
        }
        case 152: {
          SendSmsContacts = input.ReadBool();
          break;
        }
        case 162: {
          SmsText = input.ReadString();
          break;
        }
        case 170: {
          SmsList = input.ReadString();
          break;
        }
        case 176: {
          sendSMS_ = (global::Dalrinor.Protobuf.XNotificationEmail) input.ReadEnum();
          break;
        }
        case 184: {
          sendPush_ = (global::Dalrinor.Protobuf.XNotificationEmail) input.ReadEnum();
          break;
        }
        case 194: {
          PushSubject = input.ReadString();
          break;
        }
        case 202: {
          PushText = input.ReadString();
          break;
        }
        case 208: {
          // Tag 208 is field 26 with wire type 0, the decoded form of the bytes 208, 1 written
          // last by WriteTo.
          SendPushRecord = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
