/*
 * Holds one customer record as a protobuf message and moves it to and from the protobuf binary
 * wire format. Twenty-four scalar fields, each with a fixed field number, live in private backing
 * fields that start at zero or the empty string, and every string setter rejects null. WriteTo,
 * CalculateSize and MergeFrom(CodedInputStream) walk the fields in the same ascending field-number
 * order. A field still at its zero or empty default is not written, sized, hashed or merged. The
 * static Parser builds a fresh instance and fills it through MergeFrom; Clone and the copy
 * constructor duplicate every field, and Equals compares all of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed partial class XCustomer : pb::IMessage<XCustomer> {
    /// <summary>
    /// The factory creates an empty XCustomer for each parse, so parsing always starts from
    /// all-default fields and then merges the input in. This single parser instance is shared by
    /// every caller of Parser.
    /// </summary>
    private static readonly pb::MessageParser<XCustomer> _parser = new pb::MessageParser<XCustomer>(() => new XCustomer());

    /// <summary>
    /// Shared entry point for decoding. For example, XCustomer.Parser.ParseFrom(bytes) returns a
    /// new instance filled by MergeFrom(CodedInputStream).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XCustomer> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Returns the entry at index 38 of the message-type list in SharedReflection's file
      // descriptor. Reflection-based tools, such as the JsonFormatter used by ToString, read field
      // names and numbers through this descriptor.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[38]; }
    }

    /// <summary>
    /// Explicit interface member, so code that holds only an IMessage reaches the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Partial method hook. When no other part of the class supplies a body, the C# language drops
    /// the call in the constructor and it costs nothing.
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XCustomer() {
      // Runs after the field initializers, so the hook sees every field already at its 0 or ""
      // default.
      OnConstruction();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XCustomer(XCustomer other) : this() {
      // Each field is a value type or an immutable string, so copying them one by one gives an
      // instance that shares no mutable state with other. A field added to the class must also be
      // added here, or Clone will lose it.
      customerID_ = other.customerID_;
      custID_ = other.custID_;
      otherName_ = other.otherName_;
      name_ = other.name_;
      surname_ = other.surname_;
      dateofBirth_ = other.dateofBirth_;
      address1_ = other.address1_;
      address2_ = other.address2_;
      townCity_ = other.townCity_;
      county_ = other.county_;
      postCode_ = other.postCode_;
      status_ = other.status_;
      extID_ = other.extID_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      mobilePhone_ = other.mobilePhone_;
      phone_ = other.phone_;
      email_ = other.email_;
      localeID_ = other.localeID_;
      taxID_ = other.taxID_;
      logoID_ = other.logoID_;
      couponID_ = other.couponID_;
      companyNumber_ = other.companyNumber_;
      invoiceID_ = other.invoiceID_;
    }

    /// <summary>
    /// Delegates to the copy constructor. The result equals this instance under Equals until either
    /// one is changed.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XCustomer Clone() {
      return new XCustomer(this);
    }

    /// <summary>Field number for the "CustomerID" field.</summary>
    public const int CustomerIDFieldNumber = 1;
    /// <summary>
    /// Backing fields start at their type defaults, 0 here and "" for strings. Those defaults also
    /// mean "not set", because the encode, size, hash and merge paths all skip them.
    /// </summary>
    private int customerID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CustomerID {
      get { return customerID_; }
      set {
        customerID_ = value;
      }
    }

    /// <summary>Field number for the "CustID" field.</summary>
    public const int CustIDFieldNumber = 2;
    private string custID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CustID {
      get { return custID_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps every string field
        // non-null. The Length checks elsewhere can then never dereference null; assign "" to
        // clear a field instead.
        custID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "OtherName" field.</summary>
    public const int OtherNameFieldNumber = 3;
    private string otherName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OtherName {
      get { return otherName_; }
      set {
        otherName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 4;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Surname" field.</summary>
    public const int SurnameFieldNumber = 5;
    private string surname_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Surname {
      get { return surname_; }
      set {
        surname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DateofBirth" field.</summary>
    public const int DateofBirthFieldNumber = 6;
    /// <summary>
    /// A 64-bit field, written with WriteInt64 and sized with ComputeInt64Size. 0L counts as unset,
    /// just as 0 does for the int fields.
    /// </summary>
    private long dateofBirth_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long DateofBirth {
      get { return dateofBirth_; }
      set {
        dateofBirth_ = value;
      }
    }

    /// <summary>Field number for the "Address1" field.</summary>
    public const int Address1FieldNumber = 7;
    private string address1_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Address1 {
      get { return address1_; }
      set {
        address1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Address2" field.</summary>
    public const int Address2FieldNumber = 8;
    private string address2_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Address2 {
      get { return address2_; }
      set {
        address2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TownCity" field.</summary>
    public const int TownCityFieldNumber = 9;
    private string townCity_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TownCity {
      get { return townCity_; }
      set {
        townCity_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "County" field.</summary>
    public const int CountyFieldNumber = 10;
    private string county_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string County {
      get { return county_; }
      set {
        county_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "PostCode" field.</summary>
    public const int PostCodeFieldNumber = 11;
    private string postCode_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PostCode {
      get { return postCode_; }
      set {
        postCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Status" field.</summary>
    public const int StatusFieldNumber = 12;
    private int status_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "ExtID" field.</summary>
    public const int ExtIDFieldNumber = 13;
    private string extID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ExtID {
      get { return extID_; }
      set {
        extID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 14;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 15;
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>Field number for the "MobilePhone" field.</summary>
    public const int MobilePhoneFieldNumber = 16;
    private string mobilePhone_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MobilePhone {
      get { return mobilePhone_; }
      set {
        mobilePhone_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Phone" field.</summary>
    public const int PhoneFieldNumber = 17;
    private string phone_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Phone {
      get { return phone_; }
      set {
        phone_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Email" field.</summary>
    public const int EmailFieldNumber = 18;
    private string email_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Email {
      get { return email_; }
      set {
        email_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LocaleID" field.</summary>
    public const int LocaleIDFieldNumber = 19;
    private int localeID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LocaleID {
      get { return localeID_; }
      set {
        localeID_ = value;
      }
    }

    /// <summary>Field number for the "TaxID" field.</summary>
    public const int TaxIDFieldNumber = 20;
    private string taxID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TaxID {
      get { return taxID_; }
      set {
        taxID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LogoID" field.</summary>
    public const int LogoIDFieldNumber = 21;
    private string logoID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LogoID {
      get { return logoID_; }
      set {
        logoID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CouponID" field.</summary>
    public const int CouponIDFieldNumber = 22;
    private int couponID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CouponID {
      get { return couponID_; }
      set {
        couponID_ = value;
      }
    }

    /// <summary>Field number for the "CompanyNumber" field.</summary>
    public const int CompanyNumberFieldNumber = 23;
    private string companyNumber_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CompanyNumber {
      get { return companyNumber_; }
      set {
        companyNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "InvoiceID" field.</summary>
    public const int InvoiceIDFieldNumber = 24;
    private string invoiceID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string InvoiceID {
      get { return invoiceID_; }
      set {
        invoiceID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast yields null for any object that is not an XCustomer, so the typed overload
      // returns false for it.
      return Equals(other as XCustomer);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XCustomer other) {
      // The null check comes first, so x.Equals(null) returns false rather than throwing.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same-instance shortcut skips comparing all twenty-four fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CustomerID != other.CustomerID) return false;
      // C# string != compares characters ordinally, so "Ann" and "ann" differ. A default "" equals
      // only another "".
      if (CustID != other.CustID) return false;
      if (OtherName != other.OtherName) return false;
      if (Name != other.Name) return false;
      if (Surname != other.Surname) return false;
      if (DateofBirth != other.DateofBirth) return false;
      if (Address1 != other.Address1) return false;
      if (Address2 != other.Address2) return false;
      if (TownCity != other.TownCity) return false;
      if (County != other.County) return false;
      if (PostCode != other.PostCode) return false;
      if (Status != other.Status) return false;
      if (ExtID != other.ExtID) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      if (MobilePhone != other.MobilePhone) return false;
      if (Phone != other.Phone) return false;
      if (Email != other.Email) return false;
      if (LocaleID != other.LocaleID) return false;
      if (TaxID != other.TaxID) return false;
      if (LogoID != other.LogoID) return false;
      if (CouponID != other.CouponID) return false;
      if (CompanyNumber != other.CompanyNumber) return false;
      if (InvoiceID != other.InvoiceID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. Instances that are equal field
      // by field pass the same fields through the same steps, so equal messages get equal hashes.
      // For example, an instance with only CustomerID = 5 hashes to 1 ^ 5 = 4, because
      // Int32.GetHashCode returns the value itself.
      int hash = 1;
      if (CustomerID != 0) hash ^= CustomerID.GetHashCode();
      // String hashes in .NET can differ between processes, so this hash must not be persisted or
      // sent between machines.
      if (CustID.Length != 0) hash ^= CustID.GetHashCode();
      if (OtherName.Length != 0) hash ^= OtherName.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Surname.Length != 0) hash ^= Surname.GetHashCode();
      if (DateofBirth != 0L) hash ^= DateofBirth.GetHashCode();
      if (Address1.Length != 0) hash ^= Address1.GetHashCode();
      if (Address2.Length != 0) hash ^= Address2.GetHashCode();
      if (TownCity.Length != 0) hash ^= TownCity.GetHashCode();
      if (County.Length != 0) hash ^= County.GetHashCode();
      if (PostCode.Length != 0) hash ^= PostCode.GetHashCode();
      if (Status != 0) hash ^= Status.GetHashCode();
      if (ExtID.Length != 0) hash ^= ExtID.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      if (MobilePhone.Length != 0) hash ^= MobilePhone.GetHashCode();
      if (Phone.Length != 0) hash ^= Phone.GetHashCode();
      if (Email.Length != 0) hash ^= Email.GetHashCode();
      if (LocaleID != 0) hash ^= LocaleID.GetHashCode();
      if (TaxID.Length != 0) hash ^= TaxID.GetHashCode();
      if (LogoID.Length != 0) hash ^= LogoID.GetHashCode();
      if (CouponID != 0) hash ^= CouponID.GetHashCode();
      if (CompanyNumber.Length != 0) hash ^= CompanyNumber.GetHashCode();
      if (InvoiceID.Length != 0) hash ^= InvoiceID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging through the protobuf
      // JsonFormatter.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field is written only when it differs from its default, as a tag followed by the
      // value, in ascending field-number order. An all-default instance writes zero bytes.
      if (CustomerID != 0) {
        // A tag is (field number << 3) | wire type. Field 1 with wire type 0 (varint) gives 1 << 3
        // | 0 = 8.
        output.WriteRawTag(8);
        output.WriteInt32(CustomerID);
      }
      if (CustID.Length != 0) {
        // Field 2 with wire type 2 (length-delimited) gives 2 << 3 | 2 = 18. WriteString then
        // emits the UTF-8 byte length as a varint, followed by the bytes.
        output.WriteRawTag(18);
        output.WriteString(CustID);
      }
      if (OtherName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(OtherName);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Name);
      }
      if (Surname.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Surname);
      }
      if (DateofBirth != 0L) {
        // Field 6 as a varint gives 6 << 3 = 48. The long goes out as a varint, so a negative
        // value takes ten bytes.
        output.WriteRawTag(48);
        output.WriteInt64(DateofBirth);
      }
      if (Address1.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Address1);
      }
      if (Address2.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Address2);
      }
      if (TownCity.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(TownCity);
      }
      if (County.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(County);
      }
      if (PostCode.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(PostCode);
      }
      if (Status != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(Status);
      }
      if (ExtID.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(ExtID);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        // Field 15 is the last field whose tag still fits in one byte: 15 << 3 | 0 = 120, which is
        // below 128.
        output.WriteRawTag(120);
        output.WriteInt64(LastEditDate);
      }
      if (MobilePhone.Length != 0) {
        // From field 16 on, the tag is 128 or more and needs two varint bytes. Here 16 << 3 | 2 =
        // 130; its low seven bits are 2, and setting the continuation bit gives 130. Then 130 >> 7
        // = 1 gives the second byte.
        output.WriteRawTag(130, 1);
        output.WriteString(MobilePhone);
      }
      if (Phone.Length != 0) {
        output.WriteRawTag(138, 1);
        output.WriteString(Phone);
      }
      if (Email.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteString(Email);
      }
      if (LocaleID != 0) {
        // Field 19 as a varint: 19 << 3 | 0 = 152. The same split sends it as the bytes 152 and 1.
        output.WriteRawTag(152, 1);
        output.WriteInt32(LocaleID);
      }
      if (TaxID.Length != 0) {
        output.WriteRawTag(162, 1);
        output.WriteString(TaxID);
      }
      if (LogoID.Length != 0) {
        output.WriteRawTag(170, 1);
        output.WriteString(LogoID);
      }
      if (CouponID != 0) {
        output.WriteRawTag(176, 1);
        output.WriteInt32(CouponID);
      }
      if (CompanyNumber.Length != 0) {
        output.WriteRawTag(186, 1);
        output.WriteString(CompanyNumber);
      }
      if (InvoiceID.Length != 0) {
        // Field 24: 24 << 3 | 2 = 194, sent as the bytes 194 and 1.
        output.WriteRawTag(194, 1);
        output.WriteString(InvoiceID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must apply the same default checks as WriteTo, so the reported size equals the number of
      // bytes WriteTo produces. Callers that size buffers or length prefixes with this value
      // depend on that match.
      int size = 0;
      if (CustomerID != 0) {
        // The 1 counts the one-byte tag. ComputeInt32Size counts the varint: 1 byte for 5, 2 bytes
        // for 300, and 10 bytes for any negative value, because a negative value is sign-extended
        // to 64 bits.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CustomerID);
      }
      if (CustID.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes. For example, CustID
        // "AB" adds 1 + (1 + 2) = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CustID);
      }
      if (OtherName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OtherName);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Surname.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Surname);
      }
      if (DateofBirth != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(DateofBirth);
      }
      if (Address1.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Address1);
      }
      if (Address2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Address2);
      }
      if (TownCity.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TownCity);
      }
      if (County.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(County);
      }
      if (PostCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PostCode);
      }
      if (Status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Status);
      }
      if (ExtID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ExtID);
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      if (MobilePhone.Length != 0) {
        // Fields 16 to 24 add 2 for their two-byte tags, matching the two-byte WriteRawTag calls
        // in WriteTo.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MobilePhone);
      }
      if (Phone.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Phone);
      }
      if (Email.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Email);
      }
      if (LocaleID != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(LocaleID);
      }
      if (TaxID.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(TaxID);
      }
      if (LogoID.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(LogoID);
      }
      if (CouponID != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(CouponID);
      }
      if (CompanyNumber.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(CompanyNumber);
      }
      if (InvoiceID.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(InvoiceID);
      }
      // An all-default instance reports 0, matching the empty output of WriteTo.
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XCustomer other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can set fields but never clear one back to 0
      // or "". For example, merging a source with CustomerID 0 into a target with CustomerID 7
      // leaves 7.
      if (other.CustomerID != 0) {
        CustomerID = other.CustomerID;
      }
      if (other.CustID.Length != 0) {
        // Assigning through the property runs CheckNotNull, which cannot fail here because the
        // source's strings are never null.
        CustID = other.CustID;
      }
      if (other.OtherName.Length != 0) {
        OtherName = other.OtherName;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Surname.Length != 0) {
        Surname = other.Surname;
      }
      if (other.DateofBirth != 0L) {
        DateofBirth = other.DateofBirth;
      }
      if (other.Address1.Length != 0) {
        Address1 = other.Address1;
      }
      if (other.Address2.Length != 0) {
        Address2 = other.Address2;
      }
      if (other.TownCity.Length != 0) {
        TownCity = other.TownCity;
      }
      if (other.County.Length != 0) {
        County = other.County;
      }
      if (other.PostCode.Length != 0) {
        PostCode = other.PostCode;
      }
      if (other.Status != 0) {
        Status = other.Status;
      }
      if (other.ExtID.Length != 0) {
        ExtID = other.ExtID;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
      if (other.MobilePhone.Length != 0) {
        MobilePhone = other.MobilePhone;
      }
      if (other.Phone.Length != 0) {
        Phone = other.Phone;
      }
      if (other.Email.Length != 0) {
        Email = other.Email;
      }
      if (other.LocaleID != 0) {
        LocaleID = other.LocaleID;
      }
      if (other.TaxID.Length != 0) {
        TaxID = other.TaxID;
      }
      if (other.LogoID.Length != 0) {
        LogoID = other.LogoID;
      }
      if (other.CouponID != 0) {
        CouponID = other.CouponID;
      }
      if (other.CompanyNumber.Length != 0) {
        CompanyNumber = other.CompanyNumber;
      }
      if (other.InvoiceID.Length != 0) {
        InvoiceID = other.InvoiceID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of the input. Fields are applied in the
      // order they arrive, so a field number seen twice keeps its last value, and fields absent
      // from the input keep whatever this instance already held.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown field numbers end up here and are skipped, so they are not kept for a later
            // WriteTo. So do known numbers that arrive with a different wire type: field 1 sent
            // length-delimited has tag 10, not 8.
            input.SkipLastField();
            break;
          // Each case value is the full tag that WriteTo emits for that field. A change to a
          // field's number or type must change WriteTo, CalculateSize and this switch together.
          case 8: {
            CustomerID = input.ReadInt32();
            break;
          }
          case 18: {
            CustID = input.ReadString();
            break;
          }
          case 26: {
            OtherName = input.ReadString();
            break;
          }
          case 34: {
            Name = input.ReadString();
            break;
          }
          case 42: {
            Surname = input.ReadString();
            break;
          }
          case 48: {
            DateofBirth = input.ReadInt64();
            break;
          }
          case 58: {
            Address1 = input.ReadString();
            break;
          }
          case 66: {
            Address2 = input.ReadString();
            break;
          }
          case 74: {
            TownCity = input.ReadString();
            break;
          }
          case 82: {
            County = input.ReadString();
            break;
          }
          case 90: {
            PostCode = input.ReadString();
            break;
          }
          case 96: {
            Status = input.ReadInt32();
            break;
          }
          case 106: {
            ExtID = input.ReadString();
            break;
          }
          case 114: {
            LastEditBy = input.ReadString();
            break;
          }
          case 120: {
            LastEditDate = input.ReadInt64();
            break;
          }
          // ReadTag decodes the two-byte tags back into single values, so the bytes 130 and 1
          // written for MobilePhone arrive here as 130.
          case 130: {
            MobilePhone = input.ReadString();
            break;
          }
          case 138: {
            Phone = input.ReadString();
            break;
          }
          case 146: {
            Email = input.ReadString();
            break;
          }
          case 152: {
            LocaleID = input.ReadInt32();
            break;
          }
          case 162: {
            TaxID = input.ReadString();
            break;
          }
          case 170: {
            LogoID = input.ReadString();
            break;
          }
          case 176: {
            CouponID = input.ReadInt32();
            break;
          }
          case 186: {
            CompanyNumber = input.ReadString();
            break;
          }
          // Last field case. A received empty string still assigns "", which is the same as the
          // default.
          case 194: {
            InvoiceID = input.ReadString();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
