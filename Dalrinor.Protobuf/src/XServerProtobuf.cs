#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  #region Messages
  /// <summary>
  /// Holds sixteen scalar fields, numbered 1 to 16 on the wire. It has no store for unknown fields,
  /// so any field it does not recognise is lost when a message is parsed and written again.
  /// </summary>
  public sealed class XUser : pb::IMessage<XUser>
  {
    /// <summary>
    /// One parser is shared per type, and its factory returns a fresh XUser on each call, so parsed
    /// messages never share state through it.
    /// </summary>
    private static readonly pb::MessageParser<XUser> _parser = new pb::MessageParser<XUser>(() => new XUser());

    /// <summary>
    /// The attribute makes the debugger step over these members when Just My Code is on.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XUser> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the message up at position 17 in the shared descriptor's MessageTypes list, so this
      // index must match the order of messages in that descriptor; XUserGroup uses 18.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[17]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // This explicit IMessage implementation returns the same static descriptor, so
      // reflection-based tools such as JsonFormatter can reach it through the interface.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUser() {
    }

    /// <summary>
    /// Copies each of the sixteen fields. Strings are immutable, so sharing their references still
    /// leaves the copy independent of the original.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUser(XUser other) : this() {
      userID_ = other.userID_;
      userName_ = other.userName_;
      firstName_ = other.firstName_;
      surname_ = other.surname_;
      isSuperUser_ = other.isSuperUser_;
      jobTitle_ = other.jobTitle_;
      isApproved_ = other.isApproved_;
      email_ = other.email_;
      mobilePhone_ = other.mobilePhone_;
      expiryDate_ = other.expiryDate_;
      qRCode_ = other.qRCode_;
      imageID_ = other.imageID_;
      isPortalUser_ = other.isPortalUser_;
      company_ = other.company_;
      shortDate_ = other.shortDate_;
      recordID_ = other.recordID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUser Clone() {
      // Returns a full copy through the copy constructor. With only scalar and string fields,
      // nothing else needs cloning.
      return new XUser(this);
    }

    /// <summary>Field number for the "UserID" field.</summary>
    public const int UserIDFieldNumber = 1;
    /// <summary>
    /// Every string field starts as an empty string rather than null, and its setter refuses null,
    /// so the code below can read .Length without a null check.
    /// </summary>
    private string userID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserID {
      get { return userID_; }
      set {
        // CheckNotNull throws ArgumentNullException on null; to clear a field, assign an empty
        // string instead.
        userID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "UserName" field.</summary>
    public const int UserNameFieldNumber = 2;
    private string userName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserName {
      get { return userName_; }
      set {
        userName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FirstName" field.</summary>
    public const int FirstNameFieldNumber = 3;
    private string firstName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FirstName {
      get { return firstName_; }
      set {
        firstName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Surname" field.</summary>
    public const int SurnameFieldNumber = 4;
    private string surname_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Surname {
      get { return surname_; }
      set {
        surname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IsSuperUser" field.</summary>
    public const int IsSuperUserFieldNumber = 5;
    /// <summary>
    /// Bools default to false, which counts as unset, so only a true value is ever written to the
    /// wire.
    /// </summary>
    private bool isSuperUser_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsSuperUser {
      get { return isSuperUser_; }
      set {
        isSuperUser_ = value;
      }
    }

    /// <summary>Field number for the "JobTitle" field.</summary>
    public const int JobTitleFieldNumber = 6;
    private string jobTitle_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string JobTitle {
      get { return jobTitle_; }
      set {
        jobTitle_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IsApproved" field.</summary>
    public const int IsApprovedFieldNumber = 7;
    private bool isApproved_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsApproved {
      get { return isApproved_; }
      set {
        isApproved_ = value;
      }
    }

    /// <summary>Field number for the "Email" field.</summary>
    public const int EmailFieldNumber = 8;
    private string email_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Email {
      get { return email_; }
      set {
        email_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MobilePhone" field.</summary>
    public const int MobilePhoneFieldNumber = 9;
    private string mobilePhone_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MobilePhone {
      get { return mobilePhone_; }
      set {
        mobilePhone_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ExpiryDate" field.</summary>
    public const int ExpiryDateFieldNumber = 10;
    /// <summary>
    /// A plain 64-bit integer with no unit enforced here; zero counts as unset and is never
    /// written.
    /// </summary>
    private long expiryDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long ExpiryDate {
      get { return expiryDate_; }
      set {
        expiryDate_ = value;
      }
    }

    /// <summary>Field number for the "QRCode" field.</summary>
    public const int QRCodeFieldNumber = 11;
    private string qRCode_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string QRCode {
      get { return qRCode_; }
      set {
        qRCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ImageID" field.</summary>
    public const int ImageIDFieldNumber = 12;
    private string imageID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ImageID {
      get { return imageID_; }
      set {
        imageID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IsPortalUser" field.</summary>
    public const int IsPortalUserFieldNumber = 13;
    private bool isPortalUser_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsPortalUser {
      get { return isPortalUser_; }
      set {
        isPortalUser_ = value;
      }
    }

    /// <summary>Field number for the "Company" field.</summary>
    public const int CompanyFieldNumber = 14;
    private string company_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Company {
      get { return company_; }
      set {
        company_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ShortDate" field.</summary>
    public const int ShortDateFieldNumber = 15;
    private string shortDate_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ShortDate {
      get { return shortDate_; }
      set {
        shortDate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RecordID" field.</summary>
    public const int RecordIDFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first field whose tag no longer fits in one byte, which is why WriteTo,
    /// CalculateSize and MergeFrom handle it differently from fields 1 to 15.
    /// </summary>
    private int recordID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RecordID {
      get { return recordID_; }
      set {
        recordID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Any argument that is not an XUser becomes null through the as cast and so compares
      // unequal.
      return Equals(other as XUser);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XUser other) {
      // Null gives false and the same instance gives true, before any field is compared.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != compares content ordinally, so two distinct instances with the same text in
      // every field are equal. The checks stop at the first field that differs.
      if (UserID != other.UserID) return false;
      if (UserName != other.UserName) return false;
      if (FirstName != other.FirstName) return false;
      if (Surname != other.Surname) return false;
      if (IsSuperUser != other.IsSuperUser) return false;
      if (JobTitle != other.JobTitle) return false;
      if (IsApproved != other.IsApproved) return false;
      if (Email != other.Email) return false;
      if (MobilePhone != other.MobilePhone) return false;
      if (ExpiryDate != other.ExpiryDate) return false;
      if (QRCode != other.QRCode) return false;
      if (ImageID != other.ImageID) return false;
      if (IsPortalUser != other.IsPortalUser) return false;
      if (Company != other.Company) return false;
      if (ShortDate != other.ShortDate) return false;
      if (RecordID != other.RecordID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each non-default field only, which matches Equals
      // because default fields compare equal too. For a message whose only set field is RecordID
      // 5, the hash is 1 ^ 5 = 4.
      int hash = 1;
      if (UserID.Length != 0) hash ^= UserID.GetHashCode();
      if (UserName.Length != 0) hash ^= UserName.GetHashCode();
      if (FirstName.Length != 0) hash ^= FirstName.GetHashCode();
      if (Surname.Length != 0) hash ^= Surname.GetHashCode();
      if (IsSuperUser != false) hash ^= IsSuperUser.GetHashCode();
      if (JobTitle.Length != 0) hash ^= JobTitle.GetHashCode();
      if (IsApproved != false) hash ^= IsApproved.GetHashCode();
      if (Email.Length != 0) hash ^= Email.GetHashCode();
      if (MobilePhone.Length != 0) hash ^= MobilePhone.GetHashCode();
      if (ExpiryDate != 0L) hash ^= ExpiryDate.GetHashCode();
      if (QRCode.Length != 0) hash ^= QRCode.GetHashCode();
      if (ImageID.Length != 0) hash ^= ImageID.GetHashCode();
      if (IsPortalUser != false) hash ^= IsPortalUser.GetHashCode();
      if (Company.Length != 0) hash ^= Company.GetHashCode();
      if (ShortDate.Length != 0) hash ^= ShortDate.GetHashCode();
      if (RecordID != 0) hash ^= RecordID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text through JsonFormatter, which leaves out fields that hold
      // default values.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag is the field number shifted left three bits, ORed with the wire type. UserID is
      // field 1 with length-delimited type 2, giving (1 << 3) | 2 = 10. Fields are written in
      // ascending number order, and only when non-default.
      if (UserID.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(UserID);
      }
      if (UserName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(UserName);
      }
      if (FirstName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(FirstName);
      }
      if (Surname.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Surname);
      }
      // Bools use varint wire type 0, so field 5 gives (5 << 3) | 0 = 40, and the value takes one
      // byte.
      if (IsSuperUser != false) {
        output.WriteRawTag(40);
        output.WriteBool(IsSuperUser);
      }
      if (JobTitle.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(JobTitle);
      }
      if (IsApproved != false) {
        output.WriteRawTag(56);
        output.WriteBool(IsApproved);
      }
      if (Email.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Email);
      }
      if (MobilePhone.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(MobilePhone);
      }
      // Int64 values are written as plain varints, so a negative ExpiryDate costs ten bytes, while
      // small positive values cost one or two.
      if (ExpiryDate != 0L) {
        output.WriteRawTag(80);
        output.WriteInt64(ExpiryDate);
      }
      if (QRCode.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(QRCode);
      }
      if (ImageID.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(ImageID);
      }
      if (IsPortalUser != false) {
        output.WriteRawTag(104);
        output.WriteBool(IsPortalUser);
      }
      if (Company.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(Company);
      }
      if (ShortDate.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(ShortDate);
      }
      if (RecordID != 0) {
        // The tag for field 16 is (16 << 3) | 0 = 128, which needs two bytes as a varint: 0x80
        // then 0x01, passed here as 128 and 1.
        output.WriteRawTag(128, 1);
        output.WriteInt32(RecordID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Sums the tag bytes and encoded payload of each non-default field exactly as WriteTo emits
      // them. A change to one method must be mirrored in the other, or any length prefix taken
      // from this size will be wrong.
      int size = 0;
      if (UserID.Length != 0) {
        // Counts one tag byte plus ComputeStringSize, which covers the length prefix and the UTF-8
        // bytes: UserID "abc" costs 1 + (1 + 3) = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserID);
      }
      if (UserName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserName);
      }
      if (FirstName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FirstName);
      }
      if (Surname.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Surname);
      }
      if (IsSuperUser != false) {
        // A true bool costs one tag byte and one value byte.
        size += 1 + 1;
      }
      if (JobTitle.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(JobTitle);
      }
      if (IsApproved != false) {
        size += 1 + 1;
      }
      if (Email.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Email);
      }
      if (MobilePhone.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MobilePhone);
      }
      if (ExpiryDate != 0L) {
        // ComputeInt64Size gives the varint length, from 1 to 10 bytes; ExpiryDate 300 costs 1 + 2
        // = 3.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(ExpiryDate);
      }
      if (QRCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(QRCode);
      }
      if (ImageID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ImageID);
      }
      if (IsPortalUser != false) {
        size += 1 + 1;
      }
      if (Company.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Company);
      }
      if (ShortDate.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ShortDate);
      }
      if (RecordID != 0) {
        // Counts two tag bytes here because of the field-16 tag. RecordID 300 costs 2 + 2 = 4
        // bytes. A negative RecordID costs 2 + 10, because negative int32 values are sign-extended
        // to 64 bits on the wire.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(RecordID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XUser other) {
      // A null source leaves this message unchanged rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging can set a field but never clear one. A
      // source with an empty UserID or a false IsSuperUser leaves the target's current value in
      // place.
      if (other.UserID.Length != 0) {
        UserID = other.UserID;
      }
      if (other.UserName.Length != 0) {
        UserName = other.UserName;
      }
      if (other.FirstName.Length != 0) {
        FirstName = other.FirstName;
      }
      if (other.Surname.Length != 0) {
        Surname = other.Surname;
      }
      if (other.IsSuperUser != false) {
        IsSuperUser = other.IsSuperUser;
      }
      if (other.JobTitle.Length != 0) {
        JobTitle = other.JobTitle;
      }
      if (other.IsApproved != false) {
        IsApproved = other.IsApproved;
      }
      if (other.Email.Length != 0) {
        Email = other.Email;
      }
      if (other.MobilePhone.Length != 0) {
        MobilePhone = other.MobilePhone;
      }
      if (other.ExpiryDate != 0L) {
        ExpiryDate = other.ExpiryDate;
      }
      if (other.QRCode.Length != 0) {
        QRCode = other.QRCode;
      }
      if (other.ImageID.Length != 0) {
        ImageID = other.ImageID;
      }
      if (other.IsPortalUser != false) {
        IsPortalUser = other.IsPortalUser;
      }
      if (other.Company.Length != 0) {
        Company = other.Company;
      }
      if (other.ShortDate.Length != 0) {
        ShortDate = other.ShortDate;
      }
      if (other.RecordID != 0) {
        RecordID = other.RecordID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0, which marks the end of the input or of the current
      // length limit. A field that appears twice keeps its last value, since each case simply
      // assigns.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and dropped. A known field sent with an unexpected wire
            // type also lands here, because the case labels match the whole tag, not just the
            // field number.
            input.SkipLastField();
            break;
          // Cases match the full tag values that WriteTo writes, and each assignment goes through
          // the property setter.
          case 10: {
            UserID = input.ReadString();
            break;
          }
          case 18: {
            UserName = input.ReadString();
            break;
          }
          case 26: {
            FirstName = input.ReadString();
            break;
          }
          case 34: {
            Surname = input.ReadString();
            break;
          }
          case 40: {
            IsSuperUser = input.ReadBool();
            break;
          }
          case 50: {
            JobTitle = input.ReadString();
            break;
          }
          case 56: {
            IsApproved = input.ReadBool();
            break;
          }
          case 66: {
            Email = input.ReadString();
            break;
          }
          case 74: {
            MobilePhone = input.ReadString();
            break;
          }
          case 80: {
            ExpiryDate = input.ReadInt64();
            break;
          }
          case 90: {
            QRCode = input.ReadString();
            break;
          }
          case 98: {
            ImageID = input.ReadString();
            break;
          }
          case 104: {
            IsPortalUser = input.ReadBool();
            break;
          }
          case 114: {
            Company = input.ReadString();
            break;
          }
          case 122: {
            ShortDate = input.ReadString();
            break;
          }
          // ReadTag returns the decoded tag, so the two-byte field-16 tag arrives as the single
          // value 128.
          case 128: {
            RecordID = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds six scalar fields plus a repeated list of int32 values in field 7, the only repeated
  /// field in these messages.
  /// </summary>
  public sealed class XUserGroup : pb::IMessage<XUserGroup>
  {
    private static readonly pb::MessageParser<XUserGroup> _parser = new pb::MessageParser<XUserGroup>(() => new XUserGroup());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XUserGroup> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 18 in the shared descriptor's message list, the entry right after XUser's.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[18]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserGroup() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserGroup(XUserGroup other) : this() {
      userGroupID_ = other.userGroupID_;
      userID_ = other.userID_;
      groupID_ = other.groupID_;
      isAdmin_ = other.isAdmin_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      // The list is cloned rather than shared, so adding to the copy's RecordList leaves the
      // original untouched. The other fields are value types or immutable strings and are copied
      // as they are.
      recordList_ = other.recordList_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserGroup Clone() {
      // Gives a copy independent of this one, since the only mutable member, RecordList, gets its
      // own clone in the copy constructor.
      return new XUserGroup(this);
    }

    /// <summary>Field number for the "UserGroupID" field.</summary>
    public const int UserGroupIDFieldNumber = 1;
    /// <summary>
    /// Int32 values follow the same rule as the other scalars: zero counts as unset and is never
    /// written, hashed or merged.
    /// </summary>
    private int userGroupID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int UserGroupID {
      get { return userGroupID_; }
      set {
        userGroupID_ = value;
      }
    }

    /// <summary>Field number for the "UserID" field.</summary>
    public const int UserIDFieldNumber = 2;
    private string userID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserID {
      get { return userID_; }
      set {
        userID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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

    /// <summary>Field number for the "IsAdmin" field.</summary>
    public const int IsAdminFieldNumber = 4;
    private bool isAdmin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsAdmin {
      get { return isAdmin_; }
      set {
        isAdmin_ = value;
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
    /// No unit is enforced here; like the other scalars, zero is treated as unset.
    /// </summary>
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>Field number for the "RecordList" field.</summary>
    public const int RecordListFieldNumber = 7;
    /// <summary>
    /// The codec for field 7 uses tag 58, that is (7 &lt;&lt; 3) | 2, so the list is written
    /// packed: one tag, one length prefix, then each value as a varint.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_recordList_codec
        = pb::FieldCodec.ForInt32(58);
    /// <summary>
    /// The list is readonly and exposed only through a getter, so callers can change its contents
    /// in place but can never replace it or set it to null.
    /// </summary>
    private readonly pbc::RepeatedField<int> recordList_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> RecordList {
      get { return recordList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XUserGroup);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XUserGroup other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (UserGroupID != other.UserGroupID) return false;
      if (UserID != other.UserID) return false;
      if (GroupID != other.GroupID) return false;
      if (IsAdmin != other.IsAdmin) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      // RepeatedField equality compares elements one by one in order, so [1, 2] and [2, 1] differ.
      if(!recordList_.Equals(other.recordList_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (UserGroupID != 0) hash ^= UserGroupID.GetHashCode();
      if (UserID.Length != 0) hash ^= UserID.GetHashCode();
      if (GroupID != 0) hash ^= GroupID.GetHashCode();
      if (IsAdmin != false) hash ^= IsAdmin.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      // The list's hash is always mixed in, even when the list is empty, since that hash already
      // reflects its contents.
      hash ^= recordList_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (UserGroupID != 0) {
        // UserGroupID is field 1 written as a varint, giving (1 << 3) | 0 = 8; the scalar fields
        // here follow the same tag rule as in XUser.
        output.WriteRawTag(8);
        output.WriteInt32(UserGroupID);
      }
      if (UserID.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(UserID);
      }
      if (GroupID != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(GroupID);
      }
      if (IsAdmin != false) {
        output.WriteRawTag(32);
        output.WriteBool(IsAdmin);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(LastEditDate);
      }
      // Writes nothing for an empty list. Otherwise it writes one packed block: [1, 2, 300]
      // becomes tag 58, length 4, then one byte each for 1 and 2 and two bytes for 300.
      recordList_.WriteTo(output, _repeated_recordList_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (UserGroupID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(UserGroupID);
      }
      if (UserID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserID);
      }
      if (GroupID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GroupID);
      }
      if (IsAdmin != false) {
        size += 1 + 1;
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      // Adds the tag, the length prefix and the packed payload, or zero for an empty list; [1, 2,
      // 300] gives 1 + 1 + 4 = 6.
      size += recordList_.CalculateSize(_repeated_recordList_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XUserGroup other) {
      if (other == null) {
        return;
      }
      if (other.UserGroupID != 0) {
        UserGroupID = other.UserGroupID;
      }
      if (other.UserID.Length != 0) {
        UserID = other.UserID;
      }
      if (other.GroupID != 0) {
        GroupID = other.GroupID;
      }
      if (other.IsAdmin != false) {
        IsAdmin = other.IsAdmin;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
      // Repeated values are appended rather than replaced, so merging the same source twice leaves
      // each of its entries in the list twice.
      recordList_.Add(other.recordList_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop works as in XUser: unknown tags are skipped and dropped, and a later value
      // overwrites an earlier one for scalar fields, while list entries accumulate.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            UserGroupID = input.ReadInt32();
            break;
          }
          case 18: {
            UserID = input.ReadString();
            break;
          }
          case 24: {
            GroupID = input.ReadInt32();
            break;
          }
          case 32: {
            IsAdmin = input.ReadBool();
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
          // Tag 58 is the packed form of field 7 and tag 56 its unpacked varint form.
          // AddEntriesFrom reads either, so input using either encoding fills RecordList the same
          // way.
          case 58:
          case 56: {
            recordList_.AddEntriesFrom(input, _repeated_recordList_codec);
            break;
          }
        }
      }
    }

  }

  #endregion


}

#endregion Designer generated code
