/*
 * Holds a flat set of user settings and encodes them in the Protocol Buffers binary wire format.
 * The settings are a list of strings, one nested XPosition, and a series of strings, integers,
 * booleans and two enums, with field numbers 1 through 30. WriteTo and CalculateSize must agree
 * byte for byte, because a parent message writes the length from CalculateSize before calling
 * WriteTo. Reading goes through MergeFrom(CodedInputStream), usually reached via Parser on a fresh
 * empty instance. Fields still at their default (empty string, zero, false, null, empty list) are
 * never written. They are skipped by hashing and by MergeFrom(XUserProperties), so a default value
 * cannot be told apart from one that was never set.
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
  /// Debugger windows show the result of ToString(), which is the JSON diagnostic form. The nq
  /// specifier drops the surrounding quotes.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class XUserProperties : pb::IMessage<XUserProperties> {
    /// <summary>
    /// The factory gives the parser an empty instance, and each ParseFrom call then fills it
    /// through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<XUserProperties> _parser = new pb::MessageParser<XUserProperties>(() => new XUserProperties());
    /// <summary>
    /// This is readonly and never null, so callers may always enumerate it. Reading and merging
    /// append to it rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<string> plateList_ = new pbc::RepeatedField<string>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XUserProperties> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the message by position 2 in the shared file descriptor's message list. That
      // position must match where this message sits in the schema, so reordering messages there
      // changes which descriptor is returned.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserProperties() {
    }

    /// <summary>
    /// Builds an independent copy. The list and the nested message are cloned, and the remaining
    /// fields are value types, enums or immutable strings, so plain assignment is enough for them.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserProperties(XUserProperties other) : this() {
      // Replaces the empty list created by the field initializer. Strings are immutable, so
      // sharing the element references with the source list is harmless.
      plateList_ = other.plateList_.Clone();
      // Cloning the nested message keeps later edits to the copy's TextPad from reaching the
      // original. A missing TextPad stays null.
      TextPad = other.textPad_ != null ? other.TextPad.Clone() : null;
      filterSearch_ = other.filterSearch_;
      filterGroup_ = other.filterGroup_;
      filterStatus_ = other.filterStatus_;
      recordID_ = other.recordID_;
      showAlignment_ = other.showAlignment_;
      showGrid_ = other.showGrid_;
      showSnap_ = other.showSnap_;
      filterSort_ = other.filterSort_;
      recordTypeID_ = other.recordTypeID_;
      userRecordID_ = other.userRecordID_;
      mergeSearch_ = other.mergeSearch_;
      mergeGroup_ = other.mergeGroup_;
      mergeStatus_ = other.mergeStatus_;
      mergeRecordID_ = other.mergeRecordID_;
      timeZone_ = other.timeZone_;
      shortDate_ = other.shortDate_;
      longDate_ = other.longDate_;
      designerFormID_ = other.designerFormID_;
      designerUserID_ = other.designerUserID_;
      designerViewID_ = other.designerViewID_;
      userRole_ = other.userRole_;
      adminLevel_ = other.adminLevel_;
      userType_ = other.userType_;
      couponToken_ = other.couponToken_;
      procedure_ = other.procedure_;
      obsoleteFilterFirstName_ = other.obsoleteFilterFirstName_;
      obsoleteFilterDateOfBirth_ = other.obsoleteFilterDateOfBirth_;
      obsoleteFilterIDNo_ = other.obsoleteFilterIDNo_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserProperties Clone() {
      return new XUserProperties(this);
    }

    /// <summary>Field number for the "PlateList" field.</summary>
    public const int PlateListFieldNumber = 1;
    /// <summary>
    /// There is no setter, so callers change the list in place with Add, Clear and so on. Because
    /// it cannot be swapped out, the codec-based read and write paths can rely on it being
    /// non-null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> PlateList {
      get { return plateList_; }
    }

    /// <summary>Field number for the "TextPad" field.</summary>
    public const int TextPadFieldNumber = 2;
    /// <summary>
    /// Unlike the scalar fields, this message field has presence: null means absent, and WriteTo,
    /// CalculateSize, GetHashCode and MergeFrom all branch on it.
    /// </summary>
    private global::Dalrinor.Protobuf.XPosition textPad_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XPosition TextPad {
      get { return textPad_; }
      // Accepts null, which clears the field, so on the next write no tag 18 is emitted.
      set {
        textPad_ = value;
      }
    }

    /// <summary>Field number for the "FilterSearch" field.</summary>
    public const int FilterSearchFieldNumber = 4;
    /// <summary>
    /// String fields start as "" rather than null. The setter throws ArgumentNullException on null
    /// through CheckNotNull, which lets every Length check in this class run without a null test.
    /// </summary>
    private string filterSearch_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FilterSearch {
      get { return filterSearch_; }
      set {
        filterSearch_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FilterGroup" field.</summary>
    public const int FilterGroupFieldNumber = 7;
    private string filterGroup_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FilterGroup {
      get { return filterGroup_; }
      set {
        filterGroup_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FilterStatus" field.</summary>
    public const int FilterStatusFieldNumber = 8;
    private string filterStatus_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FilterStatus {
      get { return filterStatus_; }
      set {
        filterStatus_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RecordID" field.</summary>
    public const int RecordIDFieldNumber = 9;
    /// <summary>
    /// Zero is the default and is never written, so a record identifier of 0 cannot be sent as an
    /// explicit value.
    /// </summary>
    private int recordID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RecordID {
      get { return recordID_; }
      set {
        recordID_ = value;
      }
    }

    /// <summary>Field number for the "ShowAlignment" field.</summary>
    public const int ShowAlignmentFieldNumber = 10;
    /// <summary>
    /// False is the default and is not written, so only true ever reaches the wire for this flag.
    /// </summary>
    private bool showAlignment_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ShowAlignment {
      get { return showAlignment_; }
      set {
        showAlignment_ = value;
      }
    }

    /// <summary>Field number for the "ShowGrid" field.</summary>
    public const int ShowGridFieldNumber = 11;
    private bool showGrid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ShowGrid {
      get { return showGrid_; }
      set {
        showGrid_ = value;
      }
    }

    /// <summary>Field number for the "ShowSnap" field.</summary>
    public const int ShowSnapFieldNumber = 12;
    private bool showSnap_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ShowSnap {
      get { return showSnap_; }
      set {
        showSnap_ = value;
      }
    }

    /// <summary>Field number for the "FilterSort" field.</summary>
    public const int FilterSortFieldNumber = 13;
    /// <summary>
    /// Stored as a plain int, so any value, including negatives, is accepted and serialized.
    /// </summary>
    private int filterSort_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FilterSort {
      get { return filterSort_; }
      set {
        filterSort_ = value;
      }
    }

    /// <summary>Field number for the "RecordTypeID" field.</summary>
    public const int RecordTypeIDFieldNumber = 21;
    private int recordTypeID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RecordTypeID {
      get { return recordTypeID_; }
      set {
        recordTypeID_ = value;
      }
    }

    /// <summary>Field number for the "UserRecordID" field.</summary>
    public const int UserRecordIDFieldNumber = 25;
    private int userRecordID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int UserRecordID {
      get { return userRecordID_; }
      set {
        userRecordID_ = value;
      }
    }

    /// <summary>Field number for the "MergeSearch" field.</summary>
    public const int MergeSearchFieldNumber = 14;
    private string mergeSearch_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MergeSearch {
      get { return mergeSearch_; }
      set {
        mergeSearch_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MergeGroup" field.</summary>
    public const int MergeGroupFieldNumber = 15;
    private string mergeGroup_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MergeGroup {
      get { return mergeGroup_; }
      set {
        mergeGroup_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MergeStatus" field.</summary>
    public const int MergeStatusFieldNumber = 16;
    private string mergeStatus_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MergeStatus {
      get { return mergeStatus_; }
      set {
        mergeStatus_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MergeRecordID" field.</summary>
    public const int MergeRecordIDFieldNumber = 17;
    private int mergeRecordID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MergeRecordID {
      get { return mergeRecordID_; }
      set {
        mergeRecordID_ = value;
      }
    }

    /// <summary>Field number for the "TimeZone" field.</summary>
    public const int TimeZoneFieldNumber = 18;
    private string timeZone_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TimeZone {
      get { return timeZone_; }
      set {
        timeZone_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ShortDate" field.</summary>
    public const int ShortDateFieldNumber = 19;
    private string shortDate_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ShortDate {
      get { return shortDate_; }
      set {
        shortDate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LongDate" field.</summary>
    public const int LongDateFieldNumber = 20;
    private string longDate_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LongDate {
      get { return longDate_; }
      set {
        longDate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DesignerFormID" field.</summary>
    public const int DesignerFormIDFieldNumber = 22;
    private string designerFormID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DesignerFormID {
      get { return designerFormID_; }
      set {
        designerFormID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DesignerUserID" field.</summary>
    public const int DesignerUserIDFieldNumber = 23;
    private string designerUserID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DesignerUserID {
      get { return designerUserID_; }
      set {
        designerUserID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DesignerViewID" field.</summary>
    public const int DesignerViewIDFieldNumber = 24;
    /// <summary>
    /// Holds an int, while DesignerFormID and DesignerUserID beside it hold strings, so the three
    /// are encoded with different wire types.
    /// </summary>
    private int designerViewID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DesignerViewID {
      get { return designerViewID_; }
      set {
        designerViewID_ = value;
      }
    }

    /// <summary>Field number for the "UserRole" field.</summary>
    public const int UserRoleFieldNumber = 26;
    /// <summary>
    /// Value 0 of the enum is the default and is not serialized. C# allows any int to be cast to
    /// the enum, so values not named in XUserRole can still be held here.
    /// </summary>
    private global::Dalrinor.Protobuf.XUserRole userRole_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XUserRole UserRole {
      get { return userRole_; }
      set {
        userRole_ = value;
      }
    }

    /// <summary>Field number for the "AdminLevel" field.</summary>
    public const int AdminLevelFieldNumber = 27;
    /// <summary>
    /// Follows the same rule as UserRole: 0 means unset and is skipped on write, hashing and merge.
    /// </summary>
    private global::Dalrinor.Protobuf.XAdminLevel adminLevel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XAdminLevel AdminLevel {
      get { return adminLevel_; }
      set {
        adminLevel_ = value;
      }
    }

    /// <summary>Field number for the "UserType" field.</summary>
    public const int UserTypeFieldNumber = 28;
    private string userType_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserType {
      get { return userType_; }
      set {
        userType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CouponToken" field.</summary>
    public const int CouponTokenFieldNumber = 29;
    private string couponToken_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CouponToken {
      get { return couponToken_; }
      set {
        couponToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Procedure" field.</summary>
    public const int ProcedureFieldNumber = 30;
    private string procedure_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Procedure {
      get { return procedure_; }
      set {
        procedure_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ObsoleteFilterFirstName" field.</summary>
    public const int ObsoleteFilterFirstNameFieldNumber = 3;
    /// <summary>
    /// This field is still read, written, compared and merged under field number 3, so it
    /// round-trips like any other field.
    /// </summary>
    private string obsoleteFilterFirstName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ObsoleteFilterFirstName {
      get { return obsoleteFilterFirstName_; }
      set {
        obsoleteFilterFirstName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ObsoleteFilterDateOfBirth" field.</summary>
    public const int ObsoleteFilterDateOfBirthFieldNumber = 5;
    private string obsoleteFilterDateOfBirth_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ObsoleteFilterDateOfBirth {
      get { return obsoleteFilterDateOfBirth_; }
      set {
        obsoleteFilterDateOfBirth_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ObsoleteFilterIDNo" field.</summary>
    public const int ObsoleteFilterIDNoFieldNumber = 6;
    private string obsoleteFilterIDNo_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ObsoleteFilterIDNo {
      get { return obsoleteFilterIDNo_; }
      set {
        obsoleteFilterIDNo_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, and the typed overload then returns false for
      // it.
      return Equals(other as XUserProperties);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XUserProperties other) {
      // Null is never equal, and the same reference is equal without checking any field.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares count and elements in order, so ["a","b"] does not equal
      // ["b","a"].
      if(!plateList_.Equals(other.plateList_)) return false;
      // object.Equals handles the cases where either side is null before calling XPosition.Equals.
      if (!object.Equals(TextPad, other.TextPad)) return false;
      // String != compares ordinal character content, so two different string instances with the
      // same text count as equal.
      if (FilterSearch != other.FilterSearch) return false;
      if (FilterGroup != other.FilterGroup) return false;
      if (FilterStatus != other.FilterStatus) return false;
      if (RecordID != other.RecordID) return false;
      if (ShowAlignment != other.ShowAlignment) return false;
      if (ShowGrid != other.ShowGrid) return false;
      if (ShowSnap != other.ShowSnap) return false;
      if (FilterSort != other.FilterSort) return false;
      if (RecordTypeID != other.RecordTypeID) return false;
      if (UserRecordID != other.UserRecordID) return false;
      if (MergeSearch != other.MergeSearch) return false;
      if (MergeGroup != other.MergeGroup) return false;
      if (MergeStatus != other.MergeStatus) return false;
      if (MergeRecordID != other.MergeRecordID) return false;
      if (TimeZone != other.TimeZone) return false;
      if (ShortDate != other.ShortDate) return false;
      if (LongDate != other.LongDate) return false;
      if (DesignerFormID != other.DesignerFormID) return false;
      if (DesignerUserID != other.DesignerUserID) return false;
      if (DesignerViewID != other.DesignerViewID) return false;
      if (UserRole != other.UserRole) return false;
      if (AdminLevel != other.AdminLevel) return false;
      if (UserType != other.UserType) return false;
      if (CouponToken != other.CouponToken) return false;
      if (Procedure != other.Procedure) return false;
      if (ObsoleteFilterFirstName != other.ObsoleteFilterFirstName) return false;
      if (ObsoleteFilterDateOfBirth != other.ObsoleteFilterDateOfBirth) return false;
      if (ObsoleteFilterIDNo != other.ObsoleteFilterIDNo) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. Equal messages therefore get
      // equal hashes. Because XOR ignores order, moving "a" and "b" between FilterGroup and
      // FilterStatus gives the same hash, which is allowed for a hash.
      int hash = 1;
      // The list's hash is always included, even when the list is empty, matching Equals, which
      // always compares the list.
      hash ^= plateList_.GetHashCode();
      // TextPad is hashed only when present, matching the null handling of object.Equals in
      // Equals.
      if (textPad_ != null) hash ^= TextPad.GetHashCode();
      if (FilterSearch.Length != 0) hash ^= FilterSearch.GetHashCode();
      if (FilterGroup.Length != 0) hash ^= FilterGroup.GetHashCode();
      if (FilterStatus.Length != 0) hash ^= FilterStatus.GetHashCode();
      if (RecordID != 0) hash ^= RecordID.GetHashCode();
      // Booleans add to the hash only when true, in the same way that ints add only when non-zero.
      if (ShowAlignment != false) hash ^= ShowAlignment.GetHashCode();
      if (ShowGrid != false) hash ^= ShowGrid.GetHashCode();
      if (ShowSnap != false) hash ^= ShowSnap.GetHashCode();
      if (FilterSort != 0) hash ^= FilterSort.GetHashCode();
      if (RecordTypeID != 0) hash ^= RecordTypeID.GetHashCode();
      if (UserRecordID != 0) hash ^= UserRecordID.GetHashCode();
      if (MergeSearch.Length != 0) hash ^= MergeSearch.GetHashCode();
      if (MergeGroup.Length != 0) hash ^= MergeGroup.GetHashCode();
      if (MergeStatus.Length != 0) hash ^= MergeStatus.GetHashCode();
      if (MergeRecordID != 0) hash ^= MergeRecordID.GetHashCode();
      if (TimeZone.Length != 0) hash ^= TimeZone.GetHashCode();
      if (ShortDate.Length != 0) hash ^= ShortDate.GetHashCode();
      if (LongDate.Length != 0) hash ^= LongDate.GetHashCode();
      if (DesignerFormID.Length != 0) hash ^= DesignerFormID.GetHashCode();
      if (DesignerUserID.Length != 0) hash ^= DesignerUserID.GetHashCode();
      if (DesignerViewID != 0) hash ^= DesignerViewID.GetHashCode();
      if (UserRole != 0) hash ^= UserRole.GetHashCode();
      if (AdminLevel != 0) hash ^= AdminLevel.GetHashCode();
      if (UserType.Length != 0) hash ^= UserType.GetHashCode();
      if (CouponToken.Length != 0) hash ^= CouponToken.GetHashCode();
      if (Procedure.Length != 0) hash ^= Procedure.GetHashCode();
      if (ObsoleteFilterFirstName.Length != 0) hash ^= ObsoleteFilterFirstName.GetHashCode();
      if (ObsoleteFilterDateOfBirth.Length != 0) hash ^= ObsoleteFilterDateOfBirth.GetHashCode();
      if (ObsoleteFilterIDNo.Length != 0) hash ^= ObsoleteFilterIDNo.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces the JSON form of the message for logs and debugging, not for the wire.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each list entry is written as tag 10 followed by a length-prefixed string. An empty list
      // writes nothing.
      plateList_.WriteTo(output, _repeated_plateList_codec);
      if (textPad_ != null) {
        // Tag 18 is (2 << 3) | 2, so field 2 is length-delimited. WriteMessage writes the nested
        // size and then its bytes.
        output.WriteRawTag(18);
        output.WriteMessage(TextPad);
      }
      // Fields are emitted in ascending field-number order, not in the order they are declared, so
      // the field-3 string comes between TextPad (2) and FilterSearch (4).
      if (ObsoleteFilterFirstName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ObsoleteFilterFirstName);
      }
      if (FilterSearch.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(FilterSearch);
      }
      if (ObsoleteFilterDateOfBirth.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(ObsoleteFilterDateOfBirth);
      }
      if (ObsoleteFilterIDNo.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(ObsoleteFilterIDNo);
      }
      if (FilterGroup.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(FilterGroup);
      }
      if (FilterStatus.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(FilterStatus);
      }
      if (RecordID != 0) {
        // Tag 72 is (9 << 3) | 0, a varint. WriteInt32 sign-extends negatives, so any negative
        // value takes ten bytes.
        output.WriteRawTag(72);
        output.WriteInt32(RecordID);
      }
      if (ShowAlignment != false) {
        // Tag 80 is (10 << 3) | 0. This is only reached when the flag is true, so the value byte
        // is always 1.
        output.WriteRawTag(80);
        output.WriteBool(ShowAlignment);
      }
      if (ShowGrid != false) {
        output.WriteRawTag(88);
        output.WriteBool(ShowGrid);
      }
      if (ShowSnap != false) {
        output.WriteRawTag(96);
        output.WriteBool(ShowSnap);
      }
      if (FilterSort != 0) {
        // Tag 104 is (13 << 3) | 0, the last varint tag that still fits in a single byte.
        output.WriteRawTag(104);
        output.WriteInt32(FilterSort);
      }
      if (MergeSearch.Length != 0) {
        // Tag 114 is (14 << 3) | 2, still below 128, so it is one byte.
        output.WriteRawTag(114);
        output.WriteString(MergeSearch);
      }
      if (MergeGroup.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(MergeGroup);
      }
      if (MergeStatus.Length != 0) {
        // Field 16 gives (16 << 3) | 2 = 130. Tags of 128 or more need a second varint byte, so
        // 130 is written as 0x82 0x01, which is the pair 130, 1.
        output.WriteRawTag(130, 1);
        output.WriteString(MergeStatus);
      }
      if (MergeRecordID != 0) {
        // Tag (17 << 3) | 0 = 136, written as the varint bytes 136, 1.
        output.WriteRawTag(136, 1);
        output.WriteInt32(MergeRecordID);
      }
      if (TimeZone.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteString(TimeZone);
      }
      if (ShortDate.Length != 0) {
        output.WriteRawTag(154, 1);
        output.WriteString(ShortDate);
      }
      if (LongDate.Length != 0) {
        output.WriteRawTag(162, 1);
        output.WriteString(LongDate);
      }
      if (RecordTypeID != 0) {
        // Field 21 is written after LongDate (20) to keep ascending order. Its tag (21 << 3) | 0 =
        // 168 becomes 168, 1.
        output.WriteRawTag(168, 1);
        output.WriteInt32(RecordTypeID);
      }
      if (DesignerFormID.Length != 0) {
        output.WriteRawTag(178, 1);
        output.WriteString(DesignerFormID);
      }
      if (DesignerUserID.Length != 0) {
        output.WriteRawTag(186, 1);
        output.WriteString(DesignerUserID);
      }
      if (DesignerViewID != 0) {
        output.WriteRawTag(192, 1);
        output.WriteInt32(DesignerViewID);
      }
      if (UserRecordID != 0) {
        // Field 25 comes after DesignerViewID (24): (25 << 3) | 0 = 200, written as 200, 1.
        output.WriteRawTag(200, 1);
        output.WriteInt32(UserRecordID);
      }
      if (UserRole != 0) {
        output.WriteRawTag(208, 1);
        // The enum is written as its int value in varint form, so a value outside the named
        // members is still written as that number.
        output.WriteEnum((int) UserRole);
      }
      if (AdminLevel != 0) {
        output.WriteRawTag(216, 1);
        output.WriteEnum((int) AdminLevel);
      }
      if (UserType.Length != 0) {
        output.WriteRawTag(226, 1);
        output.WriteString(UserType);
      }
      if (CouponToken.Length != 0) {
        output.WriteRawTag(234, 1);
        output.WriteString(CouponToken);
      }
      if (Procedure.Length != 0) {
        // Field 30 is the highest: (30 << 3) | 2 = 242, written as 242, 1.
        output.WriteRawTag(242, 1);
        output.WriteString(Procedure);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must give exactly the number of bytes WriteTo emits, since a parent writes this value as
      // the length prefix. Changing one method without the other corrupts nested encodings.
      int size = 0;
      // Counts one tag byte plus the length prefix and content for each list entry.
      size += plateList_.CalculateSize(_repeated_plateList_codec);
      if (textPad_ != null) {
        // One tag byte, plus ComputeMessageSize, which covers both the nested length prefix and
        // the nested content.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TextPad);
      }
      if (FilterSearch.Length != 0) {
        // One tag byte plus ComputeStringSize, which counts the length varint and the UTF-8 bytes.
        // For example, "ab" gives 1 + (1 + 2) = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FilterSearch);
      }
      if (FilterGroup.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FilterGroup);
      }
      if (FilterStatus.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FilterStatus);
      }
      if (RecordID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordID);
      }
      if (ShowAlignment != false) {
        // One tag byte and one byte for the true value.
        size += 1 + 1;
      }
      if (ShowGrid != false) {
        size += 1 + 1;
      }
      if (ShowSnap != false) {
        size += 1 + 1;
      }
      if (FilterSort != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FilterSort);
      }
      if (RecordTypeID != 0) {
        // Field 21 is above 15, so its tag needs two bytes, even though it is summed next to the
        // one-byte fields.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(RecordTypeID);
      }
      if (UserRecordID != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(UserRecordID);
      }
      if (MergeSearch.Length != 0) {
        // Field 14 still gets a one-byte tag, since 114 is below 128.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MergeSearch);
      }
      if (MergeGroup.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MergeGroup);
      }
      if (MergeStatus.Length != 0) {
        // From field 16 upward, every tag takes two bytes, as WriteTo's 130, 1 shows.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MergeStatus);
      }
      if (MergeRecordID != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(MergeRecordID);
      }
      if (TimeZone.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(TimeZone);
      }
      if (ShortDate.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ShortDate);
      }
      if (LongDate.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(LongDate);
      }
      if (DesignerFormID.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(DesignerFormID);
      }
      if (DesignerUserID.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(DesignerUserID);
      }
      if (DesignerViewID != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DesignerViewID);
      }
      if (UserRole != 0) {
        // ComputeEnumSize sizes the int value as a varint, matching WriteEnum in WriteTo.
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) UserRole);
      }
      if (AdminLevel != 0) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) AdminLevel);
      }
      if (UserType.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(UserType);
      }
      if (CouponToken.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(CouponToken);
      }
      if (Procedure.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Procedure);
      }
      if (ObsoleteFilterFirstName.Length != 0) {
        // Fields 3, 5 and 6 are added last here but written early by WriteTo. This is fine because
        // only the total matters.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ObsoleteFilterFirstName);
      }
      if (ObsoleteFilterDateOfBirth.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ObsoleteFilterDateOfBirth);
      }
      if (ObsoleteFilterIDNo.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ObsoleteFilterIDNo);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XUserProperties other) {
      // Merging null leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Appends rather than replaces: merging ["a"] into ["b"] gives ["b", "a"].
      plateList_.Add(other.plateList_);
      // A present nested message is merged field by field into this one, creating an empty
      // XPosition first if this side has none. This instance is never made to share the other's
      // object.
      if (other.textPad_ != null) {
        if (textPad_ == null) {
          textPad_ = new global::Dalrinor.Protobuf.XPosition();
        }
        TextPad.MergeFrom(other.TextPad);
      }
      // Only non-default values overwrite. Merging FilterSearch "" onto "x" leaves "x", so merging
      // cannot reset a string to empty.
      if (other.FilterSearch.Length != 0) {
        FilterSearch = other.FilterSearch;
      }
      if (other.FilterGroup.Length != 0) {
        FilterGroup = other.FilterGroup;
      }
      if (other.FilterStatus.Length != 0) {
        FilterStatus = other.FilterStatus;
      }
      if (other.RecordID != 0) {
        RecordID = other.RecordID;
      }
      // False never overwrites, so merging can turn a flag on but never off.
      if (other.ShowAlignment != false) {
        ShowAlignment = other.ShowAlignment;
      }
      if (other.ShowGrid != false) {
        ShowGrid = other.ShowGrid;
      }
      if (other.ShowSnap != false) {
        ShowSnap = other.ShowSnap;
      }
      // A zero FilterSort from the other message is treated as unset and leaves the current value
      // in place.
      if (other.FilterSort != 0) {
        FilterSort = other.FilterSort;
      }
      if (other.RecordTypeID != 0) {
        RecordTypeID = other.RecordTypeID;
      }
      if (other.UserRecordID != 0) {
        UserRecordID = other.UserRecordID;
      }
      if (other.MergeSearch.Length != 0) {
        MergeSearch = other.MergeSearch;
      }
      if (other.MergeGroup.Length != 0) {
        MergeGroup = other.MergeGroup;
      }
      if (other.MergeStatus.Length != 0) {
        MergeStatus = other.MergeStatus;
      }
      if (other.MergeRecordID != 0) {
        MergeRecordID = other.MergeRecordID;
      }
      if (other.TimeZone.Length != 0) {
        TimeZone = other.TimeZone;
      }
      if (other.ShortDate.Length != 0) {
        ShortDate = other.ShortDate;
      }
      if (other.LongDate.Length != 0) {
        LongDate = other.LongDate;
      }
      if (other.DesignerFormID.Length != 0) {
        DesignerFormID = other.DesignerFormID;
      }
      if (other.DesignerUserID.Length != 0) {
        DesignerUserID = other.DesignerUserID;
      }
      if (other.DesignerViewID != 0) {
        DesignerViewID = other.DesignerViewID;
      }
      // Enum value 0 counts as unset, so merging never resets UserRole to its zero member.
      if (other.UserRole != 0) {
        UserRole = other.UserRole;
      }
      if (other.AdminLevel != 0) {
        AdminLevel = other.AdminLevel;
      }
      if (other.UserType.Length != 0) {
        UserType = other.UserType;
      }
      if (other.CouponToken.Length != 0) {
        CouponToken = other.CouponToken;
      }
      if (other.Procedure.Length != 0) {
        Procedure = other.Procedure;
      }
      if (other.ObsoleteFilterFirstName.Length != 0) {
        ObsoleteFilterFirstName = other.ObsoleteFilterFirstName;
      }
      if (other.ObsoleteFilterDateOfBirth.Length != 0) {
        ObsoleteFilterDateOfBirth = other.ObsoleteFilterDateOfBirth;
      }
      if (other.ObsoleteFilterIDNo.Length != 0) {
        ObsoleteFilterIDNo = other.ObsoleteFilterIDNo;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and not stored anywhere, so parsing and then writing drops
            // any fields this class does not list.
            input.SkipLastField();
            break;
          case 10: {
            // Adds one string per occurrence of tag 10, so data holding repeated entries extends
            // the list in order.
            plateList_.AddEntriesFrom(input, _repeated_plateList_codec);
            break;
          }
          case 18: {
            // Repeated occurrences of field 2 merge into the same XPosition instead of replacing
            // it, as the wire format prescribes for message fields.
            if (textPad_ == null) {
              textPad_ = new global::Dalrinor.Protobuf.XPosition();
            }
            input.ReadMessage(textPad_);
            break;
          }
          case 26: {
            // For scalar fields, a later occurrence overwrites an earlier one, so the last value
            // in the input wins.
            ObsoleteFilterFirstName = input.ReadString();
            break;
          }
          case 34: {
            FilterSearch = input.ReadString();
            break;
          }
          case 42: {
            ObsoleteFilterDateOfBirth = input.ReadString();
            break;
          }
          case 50: {
            ObsoleteFilterIDNo = input.ReadString();
            break;
          }
          case 58: {
            FilterGroup = input.ReadString();
            break;
          }
          case 66: {
            FilterStatus = input.ReadString();
            break;
          }
          case 72: {
            // Reads a varint as a signed 32-bit value, accepting the ten-byte form WriteInt32 uses
            // for negatives.
            RecordID = input.ReadInt32();
            break;
          }
          case 80: {
            ShowAlignment = input.ReadBool();
            break;
          }
          case 88: {
            ShowGrid = input.ReadBool();
            break;
          }
          case 96: {
            ShowSnap = input.ReadBool();
            break;
          }
          case 104: {
            FilterSort = input.ReadInt32();
            break;
          }
          case 114: {
            MergeSearch = input.ReadString();
            break;
          }
          case 122: {
            MergeGroup = input.ReadString();
            break;
          }
          // ReadTag has already decoded the bytes 130, 1 into the single value 130, so the case
          // label uses the decoded tag.
          case 130: {
            MergeStatus = input.ReadString();
            break;
          }
          case 136: {
            MergeRecordID = input.ReadInt32();
            break;
          }
          case 146: {
            TimeZone = input.ReadString();
            break;
          }
          case 154: {
            ShortDate = input.ReadString();
            break;
          }
          case 162: {
            LongDate = input.ReadString();
            break;
          }
          case 168: {
            RecordTypeID = input.ReadInt32();
            break;
          }
          case 178: {
            DesignerFormID = input.ReadString();
            break;
          }
          case 186: {
            DesignerUserID = input.ReadString();
            break;
          }
          case 192: {
            DesignerViewID = input.ReadInt32();
            break;
          }
          case 200: {
            UserRecordID = input.ReadInt32();
            break;
          }
          case 208: {
            // Assigns the backing field directly with a cast. A number not defined in XUserRole is
            // kept as is instead of being rejected.
            userRole_ = (global::Dalrinor.Protobuf.XUserRole) input.ReadEnum();
            break;
          }
          case 216: {
            // Like UserRole, any incoming number is stored unchanged after the cast.
            adminLevel_ = (global::Dalrinor.Protobuf.XAdminLevel) input.ReadEnum();
            break;
          }
          case 226: {
            UserType = input.ReadString();
            break;
          }
          case 234: {
            CouponToken = input.ReadString();
            break;
          }
          case 242: {
            Procedure = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// The codec carries tag 10 = (1 &lt;&lt; 3) | 2 and is shared by WriteTo, CalculateSize and
    /// MergeFrom, so all three agree on how list entries are framed.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_plateList_codec
        = pb::FieldCodec.ForString(10);
  }

  #endregion

}

#endregion Designer generated code
