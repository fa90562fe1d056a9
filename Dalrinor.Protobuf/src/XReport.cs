/*
 * Defines two protobuf messages, XReport with twenty scalar, string and enum fields and
 * XErrorReport with five, and moves them to and from the protobuf binary wire format through
 * Google.Protobuf's CodedOutputStream and CodedInputStream. Each class keeps its values in private
 * fields behind properties. WriteTo emits only the fields that differ from their default, in
 * field-number order, and CalculateSize predicts exactly that byte count.
 * MergeFrom(CodedInputStream) reads tags until the input ends and assigns the matching fields.
 * Parsing goes through the static Parser, which builds an empty instance and merges the input into
 * it, so fields absent from the input keep their defaults.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  ///User defined report.
  /// </summary>
  public sealed partial class XReport : pb::IMessage<XReport> {
    /// <summary>
    /// A single parser instance serves all callers. Its factory yields an empty XReport, and the
    /// parser merges the input into it, so every parse starts from all-default fields.
    /// </summary>
    private static readonly pb::MessageParser<XReport> _parser = new pb::MessageParser<XReport>(() => new XReport());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XReport> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's entry by its position in the shared file descriptor's message list.
      // The index has to stay in step with the order of message definitions there; otherwise
      // reflection-based code such as the JSON formatter would see another message's fields.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[32]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XReport() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XReport(XReport other) : this() {
      reportID_ = other.reportID_;
      name_ = other.name_;
      design_ = other.design_;
      dataSource_ = other.dataSource_;
      isEditable_ = other.isEditable_;
      isEnabled_ = other.isEnabled_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      fileSize_ = other.fileSize_;
      category_ = other.category_;
      fromEmail_ = other.fromEmail_;
      formVersionID_ = other.formVersionID_;
      parameters_ = other.parameters_;
      fileName_ = other.fileName_;
      title_ = other.title_;
      hasStartDate_ = other.hasStartDate_;
      hasEndDate_ = other.hasEndDate_;
      hasUserID_ = other.hasUserID_;
      hasRecordID_ = other.hasRecordID_;
      reportType_ = other.reportType_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XReport Clone() {
      return new XReport(this);
    }

    /// <summary>Field number for the "ReportID" field.</summary>
    public const int ReportIDFieldNumber = 1;
    /// <summary>
    /// Proto3 scalar: zero counts as unset. WriteTo never writes it and MergeFrom(XReport) never
    /// copies it, so on the wire a zero ReportID looks the same as a missing one.
    /// </summary>
    private int reportID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ReportID {
      get { return reportID_; }
      set {
        reportID_ = value;
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 2;
    /// <summary>
    /// Strings start as empty, not null, so the Length checks in WriteTo, CalculateSize,
    /// GetHashCode and MergeFrom never meet null. The setter keeps that rule by making
    /// ProtoPreconditions.CheckNotNull throw ArgumentNullException on null.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Design" field.</summary>
    public const int DesignFieldNumber = 3;
    private string design_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Design {
      get { return design_; }
      set {
        design_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DataSource" field.</summary>
    public const int DataSourceFieldNumber = 4;
    private string dataSource_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DataSource {
      get { return dataSource_; }
      set {
        dataSource_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IsEditable" field.</summary>
    public const int IsEditableFieldNumber = 5;
    private bool isEditable_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsEditable {
      get { return isEditable_; }
      set {
        isEditable_ = value;
      }
    }

    /// <summary>Field number for the "IsEnabled" field.</summary>
    public const int IsEnabledFieldNumber = 6;
    private bool isEnabled_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsEnabled {
      get { return isEnabled_; }
      set {
        isEnabled_ = value;
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 7;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 8;
    /// <summary>
    /// Sent as an int64 varint, so after the tag a value up to 127 takes one byte and each further
    /// 7 bits of magnitude adds one more byte.
    /// </summary>
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>Field number for the "FileSize" field.</summary>
    public const int FileSizeFieldNumber = 9;
    private int fileSize_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FileSize {
      get { return fileSize_; }
      set {
        fileSize_ = value;
      }
    }

    /// <summary>Field number for the "Category" field.</summary>
    public const int CategoryFieldNumber = 10;
    /// <summary>
    /// Starts at the enum's zero value, which like every other default is left off the wire.
    /// </summary>
    private global::Dalrinor.Protobuf.XReportCategory category_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XReportCategory Category {
      get { return category_; }
      set {
        category_ = value;
      }
    }

    /// <summary>Field number for the "FromEmail" field.</summary>
    public const int FromEmailFieldNumber = 11;
    private string fromEmail_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FromEmail {
      get { return fromEmail_; }
      set {
        fromEmail_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FormVersionID" field.</summary>
    public const int FormVersionIDFieldNumber = 19;
    /// <summary>
    /// Field number 19 is declared ahead of FileName (12), but WriteTo still emits it after
    /// ReportType (18) because output follows field numbers. Numbers above 15 need a two-byte tag,
    /// which CalculateSize counts as 2.
    /// </summary>
    private int formVersionID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FormVersionID {
      get { return formVersionID_; }
      set {
        formVersionID_ = value;
      }
    }

    /// <summary>Field number for the "Parameters" field.</summary>
    public const int ParametersFieldNumber = 20;
    /// <summary>
    /// Field 20, length-delimited, with a two-byte tag like the other fields numbered above 15.
    /// </summary>
    private string parameters_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Parameters {
      get { return parameters_; }
      set {
        parameters_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FileName" field.</summary>
    public const int FileNameFieldNumber = 12;
    private string fileName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FileName {
      get { return fileName_; }
      set {
        fileName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Title" field.</summary>
    public const int TitleFieldNumber = 13;
    private string title_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Title {
      get { return title_; }
      set {
        title_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "HasStartDate" field.</summary>
    public const int HasStartDateFieldNumber = 14;
    private bool hasStartDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasStartDate {
      get { return hasStartDate_; }
      set {
        hasStartDate_ = value;
      }
    }

    /// <summary>Field number for the "HasEndDate" field.</summary>
    public const int HasEndDateFieldNumber = 15;
    private bool hasEndDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasEndDate {
      get { return hasEndDate_; }
      set {
        hasEndDate_ = value;
      }
    }

    /// <summary>Field number for the "HasUserID" field.</summary>
    public const int HasUserIDFieldNumber = 16;
    private bool hasUserID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasUserID {
      get { return hasUserID_; }
      set {
        hasUserID_ = value;
      }
    }

    /// <summary>Field number for the "HasRecordID" field.</summary>
    public const int HasRecordIDFieldNumber = 17;
    private bool hasRecordID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasRecordID {
      get { return hasRecordID_; }
      set {
        hasRecordID_ = value;
      }
    }

    /// <summary>Field number for the "ReportType" field.</summary>
    public const int ReportTypeFieldNumber = 18;
    /// <summary>
    /// Field 18 is the first field WriteTo emits with a two-byte tag whose number is below
    /// FormVersionID's and Parameters', so it is written before both.
    /// </summary>
    private int reportType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ReportType {
      get { return reportType_; }
      set {
        reportType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, and the typed overload turns that null into
      // false.
      return Equals(other as XReport);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XReport other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ReportID != other.ReportID) return false;
      if (Name != other.Name) return false;
      if (Design != other.Design) return false;
      if (DataSource != other.DataSource) return false;
      if (IsEditable != other.IsEditable) return false;
      if (IsEnabled != other.IsEnabled) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      if (FileSize != other.FileSize) return false;
      if (Category != other.Category) return false;
      if (FromEmail != other.FromEmail) return false;
      if (FormVersionID != other.FormVersionID) return false;
      if (Parameters != other.Parameters) return false;
      if (FileName != other.FileName) return false;
      if (Title != other.Title) return false;
      if (HasStartDate != other.HasStartDate) return false;
      if (HasEndDate != other.HasEndDate) return false;
      if (HasUserID != other.HasUserID) return false;
      if (HasRecordID != other.HasRecordID) return false;
      if (ReportType != other.ReportType) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. Skipping defaults keeps the
      // result the same for any two messages Equals accepts, since a default field adds nothing on
      // either side. Example: with only ReportID = 5 set, an int hashes to itself, so the result
      // is 1 ^ 5 = 4.
      int hash = 1;
      if (ReportID != 0) hash ^= ReportID.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Design.Length != 0) hash ^= Design.GetHashCode();
      if (DataSource.Length != 0) hash ^= DataSource.GetHashCode();
      if (IsEditable != false) hash ^= IsEditable.GetHashCode();
      if (IsEnabled != false) hash ^= IsEnabled.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      if (FileSize != 0) hash ^= FileSize.GetHashCode();
      if (Category != 0) hash ^= Category.GetHashCode();
      if (FromEmail.Length != 0) hash ^= FromEmail.GetHashCode();
      if (FormVersionID != 0) hash ^= FormVersionID.GetHashCode();
      if (Parameters.Length != 0) hash ^= Parameters.GetHashCode();
      if (FileName.Length != 0) hash ^= FileName.GetHashCode();
      if (Title.Length != 0) hash ^= Title.GetHashCode();
      if (HasStartDate != false) hash ^= HasStartDate.GetHashCode();
      if (HasEndDate != false) hash ^= HasEndDate.GetHashCode();
      if (HasUserID != false) hash ^= HasUserID.GetHashCode();
      if (HasRecordID != false) hash ^= HasRecordID.GetHashCode();
      if (ReportType != 0) hash ^= ReportType.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message through the library's diagnostic JSON formatter, which walks the
      // fields via Descriptor.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ReportID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ReportID);
      }
      if (Name.Length != 0) {
        // A string is written as its UTF-8 byte length as a varint, followed by those bytes.
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Design.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Design);
      }
      if (DataSource.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(DataSource);
      }
      if (IsEditable != false) {
        output.WriteRawTag(40);
        output.WriteBool(IsEditable);
      }
      if (IsEnabled != false) {
        output.WriteRawTag(48);
        output.WriteBool(IsEnabled);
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
      if (Category != 0) {
        output.WriteRawTag(80);
        // The enum goes out as its underlying int, so numeric values with no named XReportCategory
        // member still round-trip.
        output.WriteEnum((int) Category);
      }
      if (FromEmail.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(FromEmail);
      }
      if (FileName.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(FileName);
      }
      if (Title.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(Title);
      }
      if (HasStartDate != false) {
        output.WriteRawTag(112);
        output.WriteBool(HasStartDate);
      }
      if (HasEndDate != false) {
        output.WriteRawTag(120);
        output.WriteBool(HasEndDate);
      }
      if (HasUserID != false) {
        // Field 16 as a varint gives tag 16<<3 = 128, which needs two varint bytes: 128 (low seven
        // bits zero with the continuation bit set), then 1.
        output.WriteRawTag(128, 1);
        output.WriteBool(HasUserID);
      }
      if (HasRecordID != false) {
        output.WriteRawTag(136, 1);
        output.WriteBool(HasRecordID);
      }
      if (ReportType != 0) {
        // Tag 18<<3 = 144 splits into low bits 16 with the continuation bit, giving byte 144, then
        // 1.
        output.WriteRawTag(144, 1);
        output.WriteInt32(ReportType);
      }
      if (FormVersionID != 0) {
        // Tag 19<<3 = 152 encodes as bytes 152 and 1 in the same way as the two-byte tags above
        // it.
        output.WriteRawTag(152, 1);
        output.WriteInt32(FormVersionID);
      }
      if (Parameters.Length != 0) {
        // Tag 20<<3 | 2 = 162, with wire type 2 for the string, encodes as bytes 162 and 1.
        output.WriteRawTag(162, 1);
        output.WriteString(Parameters);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ReportID != 0) {
        // A negative int32 is sign-extended to 64 bits on the wire, so ComputeInt32Size gives 10
        // bytes for it.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ReportID);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Design.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Design);
      }
      if (DataSource.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DataSource);
      }
      if (IsEditable != false) {
        // A bool varint is always one byte, so tag plus value is 1 + 1.
        size += 1 + 1;
      }
      if (IsEnabled != false) {
        size += 1 + 1;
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
      if (Category != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Category);
      }
      if (FromEmail.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FromEmail);
      }
      if (FormVersionID != 0) {
        // The 2 is FormVersionID's two-byte tag; field 19 is past the one-byte range of 1 to 15.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(FormVersionID);
      }
      if (Parameters.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Parameters);
      }
      if (FileName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FileName);
      }
      if (Title.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Title);
      }
      if (HasStartDate != false) {
        size += 1 + 1;
      }
      if (HasEndDate != false) {
        size += 1 + 1;
      }
      if (HasUserID != false) {
        // Two-byte tag for field 16 plus the one-byte bool value.
        size += 2 + 1;
      }
      if (HasRecordID != false) {
        size += 2 + 1;
      }
      if (ReportType != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ReportType);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XReport other) {
      if (other == null) {
        return;
      }
      if (other.ReportID != 0) {
        ReportID = other.ReportID;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Design.Length != 0) {
        Design = other.Design;
      }
      if (other.DataSource.Length != 0) {
        DataSource = other.DataSource;
      }
      if (other.IsEditable != false) {
        IsEditable = other.IsEditable;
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
      if (other.FileSize != 0) {
        FileSize = other.FileSize;
      }
      if (other.Category != 0) {
        Category = other.Category;
      }
      if (other.FromEmail.Length != 0) {
        FromEmail = other.FromEmail;
      }
      if (other.FormVersionID != 0) {
        FormVersionID = other.FormVersionID;
      }
      if (other.Parameters.Length != 0) {
        Parameters = other.Parameters;
      }
      if (other.FileName.Length != 0) {
        FileName = other.FileName;
      }
      if (other.Title.Length != 0) {
        Title = other.Title;
      }
      if (other.HasStartDate != false) {
        HasStartDate = other.HasStartDate;
      }
      if (other.HasEndDate != false) {
        HasEndDate = other.HasEndDate;
      }
      if (other.HasUserID != false) {
        HasUserID = other.HasUserID;
      }
      if (other.HasRecordID != false) {
        HasRecordID = other.HasRecordID;
      }
      if (other.ReportType != 0) {
        ReportType = other.ReportType;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of input. A field that appears twice keeps
      // its last value. Case labels are whole tags, wire type included, so a known field number
      // that arrives with a different wire type falls to default and is skipped.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown fields are consumed and dropped, not stored, so writing the message out
            // again loses them.
            input.SkipLastField();
            break;
          case 8: {
            ReportID = input.ReadInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 26: {
            Design = input.ReadString();
            break;
          }
          case 34: {
            DataSource = input.ReadString();
            break;
          }
          case 40: {
            IsEditable = input.ReadBool();
            break;
          }
          case 48: {
            IsEnabled = input.ReadBool();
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
          case 80: {
            // Assigns the backing field through a cast, so a numeric value with no named
            // XReportCategory member is kept as it stands.
            category_ = (global::Dalrinor.Protobuf.XReportCategory) input.ReadEnum();
            break;
          }
          case 90: {
            FromEmail = input.ReadString();
            break;
          }
          case 98: {
            FileName = input.ReadString();
            break;
          }
          case 106: {
            Title = input.ReadString();
            break;
          }
          case 112: {
            HasStartDate = input.ReadBool();
            break;
          }
          case 120: {
            HasEndDate = input.ReadBool();
            break;
          }
          // ReadTag has already decoded the two varint bytes 128, 1 into the value 128, which is
          // what this label matches.
          case 128: {
            HasUserID = input.ReadBool();
            break;
          }
          case 136: {
            HasRecordID = input.ReadBool();
            break;
          }
          case 144: {
            ReportType = input.ReadInt32();
            break;
          }
          case 152: {
            FormVersionID = input.ReadInt32();
            break;
          }
          case 162: {
            Parameters = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Error report.
  /// </summary>
  public sealed partial class XErrorReport : pb::IMessage<XErrorReport> {
    /// <summary>
    /// Parsing works as for XReport: an empty XErrorReport is created and the input is merged into
    /// it.
    /// </summary>
    private static readonly pb::MessageParser<XErrorReport> _parser = new pb::MessageParser<XErrorReport>(() => new XErrorReport());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XErrorReport> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the entry right after XReport's in the shared descriptor's message list, and has to
      // stay in step with the definition order in the same way.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[33]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XErrorReport() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XErrorReport(XErrorReport other) : this() {
      // Copies all five fields: a long, three immutable strings and a bool. The clone and the
      // source therefore stay independent.
      timestamp_ = other.timestamp_;
      errorMessage_ = other.errorMessage_;
      additionalContext_ = other.additionalContext_;
      fileID_ = other.fileID_;
      isSystemReport_ = other.isSystemReport_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XErrorReport Clone() {
      return new XErrorReport(this);
    }

    /// <summary>Field number for the "Timestamp" field.</summary>
    public const int TimestampFieldNumber = 1;
    /// <summary>
    /// A zero timestamp is treated as unset and never written, so on the wire it can't be told
    /// apart from a missing one.
    /// </summary>
    private long timestamp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long Timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = value;
      }
    }

    /// <summary>Field number for the "ErrorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 2;
    /// <summary>
    /// Same empty-not-null rule as XReport's strings: CheckNotNull rejects null, so the Length
    /// checks below are always safe to call.
    /// </summary>
    private string errorMessage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        errorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "AdditionalContext" field.</summary>
    public const int AdditionalContextFieldNumber = 3;
    private string additionalContext_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AdditionalContext {
      get { return additionalContext_; }
      set {
        additionalContext_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FileID" field.</summary>
    public const int FileIDFieldNumber = 4;
    private string fileID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FileID {
      get { return fileID_; }
      set {
        fileID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IsSystemReport" field.</summary>
    public const int IsSystemReportFieldNumber = 5;
    private bool isSystemReport_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsSystemReport {
      get { return isSystemReport_; }
      set {
        isSystemReport_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XErrorReport);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XErrorReport other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Timestamp != other.Timestamp) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      if (AdditionalContext != other.AdditionalContext) return false;
      if (FileID != other.FileID) return false;
      if (IsSystemReport != other.IsSystemReport) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Same XOR-of-non-default-fields scheme as XReport. Example: with only IsSystemReport = true
      // set, true hashes to 1, so the result is 1 ^ 1 = 0.
      int hash = 1;
      if (Timestamp != 0L) hash ^= Timestamp.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (AdditionalContext.Length != 0) hash ^= AdditionalContext.GetHashCode();
      if (FileID.Length != 0) hash ^= FileID.GetHashCode();
      if (IsSystemReport != false) hash ^= IsSystemReport.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Timestamp != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Timestamp);
      }
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ErrorMessage);
      }
      if (AdditionalContext.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(AdditionalContext);
      }
      if (FileID.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(FileID);
      }
      if (IsSystemReport != false) {
        output.WriteRawTag(40);
        output.WriteBool(IsSystemReport);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Timestamp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Timestamp);
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (AdditionalContext.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AdditionalContext);
      }
      if (FileID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FileID);
      }
      if (IsSystemReport != false) {
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XErrorReport other) {
      if (other == null) {
        return;
      }
      if (other.Timestamp != 0L) {
        Timestamp = other.Timestamp;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.AdditionalContext.Length != 0) {
        AdditionalContext = other.AdditionalContext;
      }
      if (other.FileID.Length != 0) {
        FileID = other.FileID;
      }
      if (other.IsSystemReport != false) {
        IsSystemReport = other.IsSystemReport;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until the input ends. Repeated fields overwrite earlier values, and a tag with a
      // known number but an unexpected wire type goes to the skip branch.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Skips the whole unknown field, payload included, so the next ReadTag starts at a
            // field boundary.
            input.SkipLastField();
            break;
          case 8: {
            Timestamp = input.ReadInt64();
            break;
          }
          case 18: {
            ErrorMessage = input.ReadString();
            break;
          }
          case 26: {
            AdditionalContext = input.ReadString();
            break;
          }
          case 34: {
            FileID = input.ReadString();
            break;
          }
          case 40: {
            IsSystemReport = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion
