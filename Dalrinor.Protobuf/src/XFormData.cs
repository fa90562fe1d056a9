/*
 * Defines XFormData, a protocol buffer message that holds a list of XControlData entries plus a
 * flat set of string, int, long and bool fields, and converts it to and from the protobuf binary
 * wire format. Callers set values through properties. CalculateSize reports the exact byte count,
 * and WriteTo streams every non-default field as a tag followed by a value.
 * MergeFrom(CodedInputStream) reads the same tags back into the properties, and the static Parser
 * runs it on a fresh instance. Clone, Equals and GetHashCode treat all 29 fields as the message's
 * value, so the copy constructor, WriteTo, CalculateSize and both MergeFrom overloads must list
 * the same fields with matching tags for messages to round-trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  #region Messages
  /// <summary>
  /// Sealed message whose state is the controls_ list and 28 scalar backing fields. Each scalar
  /// starts at its protobuf default (empty string, 0 or false), and that same default marks the
  /// field as absent when writing, sizing, merging and hashing.
  /// </summary>
  public sealed class XFormData : pb::IMessage<XFormData> {
    /// <summary>
    /// Shared parser whose factory supplies a new empty XFormData for every parse, so each decoded
    /// message starts with no fields set.
    /// </summary>
    private static readonly pb::MessageParser<XFormData> _parser = new pb::MessageParser<XFormData>(() => new XFormData());
    /// <summary>
    /// Codec for controls entries under field 1 with the length-delimited wire type, giving tag 10
    /// (1 &lt;&lt; 3 | 2). Each XControlData is written as a nested length-prefixed message and
    /// read back with XControlData.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XControlData> _repeated_controls_codec
        = pb::FieldCodec.ForMessage(10, global::Dalrinor.Protobuf.XControlData.Parser);
    /// <summary>
    /// Readonly, so callers can change the list's contents but not swap the list itself; only the
    /// copy constructor assigns a different list.
    /// </summary>
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XControlData> controls_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XControlData>();
    

    /// <summary>
    /// Entry point for decoding: a call such as Parser.ParseFrom(bytes) starts from a new empty
    /// instance and runs MergeFrom(CodedInputStream) over the input.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XFormData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the message type at index 0 of XFormDataReflection's file descriptor, so it relies
      // on this message being at that index there.
      get { return global::Dalrinor.Protobuf.XFormDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member that lets code holding a plain IMessage reach the same static
      // descriptor.
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field at its default: an empty controls list, empty strings, zeros and false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XFormData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XFormData(XFormData other) : this() {
      // Clone gives the copy its own controls list, so adding or removing entries on either
      // message leaves the other's list unchanged.
      controls_ = other.controls_.Clone();
      // Strings are immutable and the other fields are value types, so plain assignment is enough
      // for the remaining 28 fields.
      clientVersion_ = other.clientVersion_;
      clientOS_ = other.clientOS_;
      clientID_ = other.clientID_;
      clientGPS_ = other.clientGPS_;
      formDataID_ = other.formDataID_;
      tempFormDataID_ = other.tempFormDataID_;
      recordID_ = other.recordID_;
      tempRecordID_ = other.tempRecordID_;
      recordTypeID_ = other.recordTypeID_;
      formID_ = other.formID_;
      parentTrackID_ = other.parentTrackID_;
      trackID_ = other.trackID_;
      version_ = other.version_;
      title_ = other.title_;
      isValid_ = other.isValid_;
      isLocked_ = other.isLocked_;
      isConflicted_ = other.isConflicted_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      conflictMessage_ = other.conflictMessage_;
      fileSize_ = other.fileSize_;
      priorID_ = other.priorID_;
      displayIcon_ = other.displayIcon_;
      displayDate_ = other.displayDate_;
      isExported_ = other.isExported_;
      isNotified_ = other.isNotified_;
      obsoleteParentKey_ = other.obsoleteParentKey_;
      obsoleteKey_ = other.obsoleteKey_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XFormData Clone() {
      // Delegates to the copy constructor, which is the one place that must copy every field for
      // Clone to be complete.
      return new XFormData(this);
    }

    /// <summary>Field number for the "controls" field.</summary>
    public const int ControlsFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XControlData> Controls {
      // Get-only: callers fill or clear the list through the returned RepeatedField. WriteTo,
      // CalculateSize, Equals and both MergeFrom overloads read it directly through controls_.
      get { return controls_; }
    }

    /// <summary>Field number for the "ClientVersion" field.</summary>
    public const int ClientVersionFieldNumber = 2;
    private string clientVersion_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClientVersion {
      get { return clientVersion_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so every string property reads as a
        // non-null string and the Length checks elsewhere never meet null. An empty string is
        // accepted and makes the field count as absent.
        clientVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ClientOS" field.</summary>
    public const int ClientOSFieldNumber = 3;
    private string clientOS_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClientOS {
      get { return clientOS_; }
      set {
        clientOS_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ClientID" field.</summary>
    public const int ClientIDFieldNumber = 4;
    private string clientID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClientID {
      get { return clientID_; }
      set {
        clientID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ClientGPS" field.</summary>
    public const int ClientGPSFieldNumber = 29;
    /// <summary>
    /// Field 29 is above 15, so its tag takes two bytes on the wire (234, 1), which CalculateSize
    /// counts as 2 plus the string size.
    /// </summary>
    private string clientGPS_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClientGPS {
      get { return clientGPS_; }
      set {
        clientGPS_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FormDataID" field.</summary>
    public const int FormDataIDFieldNumber = 5;
    /// <summary>
    /// A plain int with 0 as its default. A FormDataID of 0 is never written, so after a round trip
    /// it cannot be told apart from an unset one. Negative values are allowed and encode as
    /// ten-byte varints.
    /// </summary>
    private int formDataID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FormDataID {
      get { return formDataID_; }
      set {
        formDataID_ = value;
      }
    }

    /// <summary>Field number for the "TempFormDataID" field.</summary>
    public const int TempFormDataIDFieldNumber = 6;
    private string tempFormDataID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TempFormDataID {
      get { return tempFormDataID_; }
      set {
        tempFormDataID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RecordID" field.</summary>
    public const int RecordIDFieldNumber = 7;
    private int recordID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RecordID {
      get { return recordID_; }
      set {
        recordID_ = value;
      }
    }

    /// <summary>Field number for the "TempRecordID" field.</summary>
    public const int TempRecordIDFieldNumber = 8;
    private string tempRecordID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TempRecordID {
      get { return tempRecordID_; }
      set {
        tempRecordID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RecordTypeID" field.</summary>
    public const int RecordTypeIDFieldNumber = 28;
    /// <summary>
    /// Field 28 is declared among the low-numbered IDs but is written near the end under the
    /// two-byte tag 224, 1 (28 &lt;&lt; 3 | 0 = 224).
    /// </summary>
    private int recordTypeID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RecordTypeID {
      get { return recordTypeID_; }
      set {
        recordTypeID_ = value;
      }
    }

    /// <summary>Field number for the "FormID" field.</summary>
    public const int FormIDFieldNumber = 9;
    private string formID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FormID {
      get { return formID_; }
      set {
        formID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ParentTrackID" field.</summary>
    public const int ParentTrackIDFieldNumber = 10;
    private string parentTrackID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ParentTrackID {
      get { return parentTrackID_; }
      set {
        parentTrackID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TrackID" field.</summary>
    public const int TrackIDFieldNumber = 12;
    private string trackID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TrackID {
      get { return trackID_; }
      set {
        trackID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Version" field.</summary>
    public const int VersionFieldNumber = 14;
    private int version_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Version {
      get { return version_; }
      set {
        version_ = value;
      }
    }

    /// <summary>Field number for the "Title" field.</summary>
    public const int TitleFieldNumber = 15;
    private string title_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Title {
      get { return title_; }
      set {
        title_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IsValid" field.</summary>
    public const int IsValidFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first whose tag (16 &lt;&lt; 3 = 128) no longer fits in one varint byte, so
    /// from here on every tag is written as two bytes.
    /// </summary>
    private bool isValid_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsValid {
      get { return isValid_; }
      set {
        isValid_ = value;
      }
    }

    /// <summary>Field number for the "IsLocked" field.</summary>
    public const int IsLockedFieldNumber = 17;
    private bool isLocked_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsLocked {
      get { return isLocked_; }
      set {
        isLocked_ = value;
      }
    }

    /// <summary>Field number for the "IsConflicted" field.</summary>
    public const int IsConflictedFieldNumber = 18;
    private bool isConflicted_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsConflicted {
      get { return isConflicted_; }
      set {
        isConflicted_ = value;
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 19;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 20;
    /// <summary>
    /// Signed 64-bit value written with WriteInt64 under tag 160 (20 &lt;&lt; 3 | 0); 0L counts as
    /// absent.
    /// </summary>
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>Field number for the "ConflictMessage" field.</summary>
    public const int ConflictMessageFieldNumber = 21;
    private string conflictMessage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ConflictMessage {
      get { return conflictMessage_; }
      set {
        conflictMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FileSize" field.</summary>
    public const int FileSizeFieldNumber = 22;
    private int fileSize_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FileSize {
      get { return fileSize_; }
      set {
        fileSize_ = value;
      }
    }

    /// <summary>Field number for the "PriorID" field.</summary>
    public const int PriorIDFieldNumber = 23;
    private string priorID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PriorID {
      get { return priorID_; }
      set {
        priorID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DisplayIcon" field.</summary>
    public const int DisplayIconFieldNumber = 24;
    private string displayIcon_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DisplayIcon {
      get { return displayIcon_; }
      set {
        displayIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DisplayDate" field.</summary>
    public const int DisplayDateFieldNumber = 25;
    private long displayDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long DisplayDate {
      get { return displayDate_; }
      set {
        displayDate_ = value;
      }
    }

    /// <summary>Field number for the "IsExported" field.</summary>
    public const int IsExportedFieldNumber = 26;
    private bool isExported_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsExported {
      get { return isExported_; }
      set {
        isExported_ = value;
      }
    }

    /// <summary>Field number for the "IsNotified" field.</summary>
    public const int IsNotifiedFieldNumber = 27;
    private bool isNotified_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsNotified {
      get { return isNotified_; }
      set {
        isNotified_ = value;
      }
    }

    /// <summary>Field number for the "ObsoleteParentKey" field.</summary>
    public const int ObsoleteParentKeyFieldNumber = 11;
    /// <summary>
    /// Field 11 is declared near the end, but on the wire it sits between ParentTrackID (10) and
    /// TrackID (12), because WriteTo emits fields by number rather than by declaration order.
    /// </summary>
    private string obsoleteParentKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ObsoleteParentKey {
      get { return obsoleteParentKey_; }
      set {
        obsoleteParentKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ObsoleteKey" field.</summary>
    public const int ObsoleteKeyFieldNumber = 13;
    private string obsoleteKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ObsoleteKey {
      get { return obsoleteKey_; }
      set {
        obsoleteKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // An argument that is not an XFormData becomes null through the as cast, so it reaches the
      // null check in the typed overload and returns false.
      return Equals(other as XFormData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XFormData other) {
      // Null never equals an instance, so the comparison ends here.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance short-circuits before any field is compared.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the count and then each element in order with its Equals,
      // so the same controls in a different order make the messages unequal.
      if(!controls_.Equals(other.controls_)) return false;
      // Strings compare by value through the != operator, and each check returns false at the
      // first field that differs.
      if (ClientVersion != other.ClientVersion) return false;
      if (ClientOS != other.ClientOS) return false;
      if (ClientID != other.ClientID) return false;
      if (ClientGPS != other.ClientGPS) return false;
      if (FormDataID != other.FormDataID) return false;
      if (TempFormDataID != other.TempFormDataID) return false;
      if (RecordID != other.RecordID) return false;
      if (TempRecordID != other.TempRecordID) return false;
      if (RecordTypeID != other.RecordTypeID) return false;
      if (FormID != other.FormID) return false;
      if (ParentTrackID != other.ParentTrackID) return false;
      if (TrackID != other.TrackID) return false;
      if (Version != other.Version) return false;
      if (Title != other.Title) return false;
      if (IsValid != other.IsValid) return false;
      if (IsLocked != other.IsLocked) return false;
      if (IsConflicted != other.IsConflicted) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      if (ConflictMessage != other.ConflictMessage) return false;
      if (FileSize != other.FileSize) return false;
      if (PriorID != other.PriorID) return false;
      if (DisplayIcon != other.DisplayIcon) return false;
      if (DisplayDate != other.DisplayDate) return false;
      if (IsExported != other.IsExported) return false;
      if (IsNotified != other.IsNotified) return false;
      if (ObsoleteParentKey != other.ObsoleteParentKey) return false;
      if (ObsoleteKey != other.ObsoleteKey) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that is not at its default, plus the
      // controls list's hash. Skipping defaults matches Equals, because equal messages have the
      // same non-default fields and so produce the same value.
      int hash = 1;
      hash ^= controls_.GetHashCode();
      if (ClientVersion.Length != 0) hash ^= ClientVersion.GetHashCode();
      if (ClientOS.Length != 0) hash ^= ClientOS.GetHashCode();
      if (ClientID.Length != 0) hash ^= ClientID.GetHashCode();
      if (ClientGPS.Length != 0) hash ^= ClientGPS.GetHashCode();
      if (FormDataID != 0) hash ^= FormDataID.GetHashCode();
      if (TempFormDataID.Length != 0) hash ^= TempFormDataID.GetHashCode();
      if (RecordID != 0) hash ^= RecordID.GetHashCode();
      if (TempRecordID.Length != 0) hash ^= TempRecordID.GetHashCode();
      if (RecordTypeID != 0) hash ^= RecordTypeID.GetHashCode();
      if (FormID.Length != 0) hash ^= FormID.GetHashCode();
      if (ParentTrackID.Length != 0) hash ^= ParentTrackID.GetHashCode();
      if (TrackID.Length != 0) hash ^= TrackID.GetHashCode();
      if (Version != 0) hash ^= Version.GetHashCode();
      if (Title.Length != 0) hash ^= Title.GetHashCode();
      if (IsValid != false) hash ^= IsValid.GetHashCode();
      if (IsLocked != false) hash ^= IsLocked.GetHashCode();
      if (IsConflicted != false) hash ^= IsConflicted.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      if (ConflictMessage.Length != 0) hash ^= ConflictMessage.GetHashCode();
      if (FileSize != 0) hash ^= FileSize.GetHashCode();
      if (PriorID.Length != 0) hash ^= PriorID.GetHashCode();
      if (DisplayIcon.Length != 0) hash ^= DisplayIcon.GetHashCode();
      if (DisplayDate != 0L) hash ^= DisplayDate.GetHashCode();
      if (IsExported != false) hash ^= IsExported.GetHashCode();
      if (IsNotified != false) hash ^= IsNotified.GetHashCode();
      if (ObsoleteParentKey.Length != 0) hash ^= ObsoleteParentKey.GetHashCode();
      if (ObsoleteKey.Length != 0) hash ^= ObsoleteKey.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text through the formatter's diagnostic path, for logs and
      // debugging rather than storage.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Controls come first under tag 10, as one length-delimited record per entry; an empty list
      // writes nothing.
      controls_.WriteTo(output, _repeated_controls_codec);
      // Each scalar is written only when it differs from its default, as a tag followed by the
      // value. The tag is field number << 3 | wire type: ClientVersion is field 2 with wire type 2
      // (length-delimited), giving 18.
      if (ClientVersion.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ClientVersion);
      }
      if (ClientOS.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ClientOS);
      }
      if (ClientID.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(ClientID);
      }
      // Varint fields use wire type 0. FormDataID is field 5, so its tag is 40, and a value of 300
      // follows as the varint bytes 0xAC 0x02.
      if (FormDataID != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(FormDataID);
      }
      if (TempFormDataID.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(TempFormDataID);
      }
      if (RecordID != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(RecordID);
      }
      if (TempRecordID.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(TempRecordID);
      }
      if (FormID.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(FormID);
      }
      if (ParentTrackID.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(ParentTrackID);
      }
      // ObsoleteParentKey (field 11, tag 90) is written here rather than next to the properties it
      // is declared beside, which keeps the output in ascending field-number order.
      if (ObsoleteParentKey.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(ObsoleteParentKey);
      }
      if (TrackID.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(TrackID);
      }
      if (ObsoleteKey.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(ObsoleteKey);
      }
      if (Version != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(Version);
      }
      if (Title.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(Title);
      }
      if (IsValid != false) {
        // Tags from field 16 on exceed 127 and take two varint bytes. 16 << 3 = 128 becomes 128,
        // 1: the low seven bits are 0 with the continuation bit set, then the remaining value 1.
        output.WriteRawTag(128, 1);
        output.WriteBool(IsValid);
      }
      if (IsLocked != false) {
        output.WriteRawTag(136, 1);
        output.WriteBool(IsLocked);
      }
      if (IsConflicted != false) {
        output.WriteRawTag(144, 1);
        output.WriteBool(IsConflicted);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(154, 1);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(160, 1);
        output.WriteInt64(LastEditDate);
      }
      if (ConflictMessage.Length != 0) {
        output.WriteRawTag(170, 1);
        output.WriteString(ConflictMessage);
      }
      if (FileSize != 0) {
        output.WriteRawTag(176, 1);
        output.WriteInt32(FileSize);
      }
      if (PriorID.Length != 0) {
        output.WriteRawTag(186, 1);
        output.WriteString(PriorID);
      }
      if (DisplayIcon.Length != 0) {
        output.WriteRawTag(194, 1);
        output.WriteString(DisplayIcon);
      }
      if (DisplayDate != 0L) {
        output.WriteRawTag(200, 1);
        output.WriteInt64(DisplayDate);
      }
      if (IsExported != false) {
        output.WriteRawTag(208, 1);
        output.WriteBool(IsExported);
      }
      if (IsNotified != false) {
        output.WriteRawTag(216, 1);
        output.WriteBool(IsNotified);
      }
      // RecordTypeID (28) and ClientGPS (29) come last because of their field numbers, although
      // they sit among lower-numbered fields in the other methods.
      if (RecordTypeID != 0) {
        output.WriteRawTag(224, 1);
        output.WriteInt32(RecordTypeID);
      }
      if (ClientGPS.Length != 0) {
        output.WriteRawTag(234, 1);
        output.WriteString(ClientGPS);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Returns the exact byte count WriteTo will produce by adding the tag length and the encoded
      // value length for each non-default field. The order of additions differs from WriteTo,
      // which does not change the total.
      int size = 0;
      size += controls_.CalculateSize(_repeated_controls_codec);
      if (ClientVersion.Length != 0) {
        // 1 is the one-byte tag for fields 1 to 15. ComputeStringSize counts the length prefix
        // plus the UTF-8 bytes: "abc" gives 1 + 3 = 4, so this adds 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClientVersion);
      }
      if (ClientOS.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClientOS);
      }
      if (ClientID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClientID);
      }
      if (ClientGPS.Length != 0) {
        // ClientGPS is field 29, so its tag costs 2 bytes instead of 1.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ClientGPS);
      }
      if (FormDataID != 0) {
        // ComputeInt32Size gives the varint length: 300 takes 2 bytes, for a total of 3 with the
        // tag, while any negative value takes 10.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FormDataID);
      }
      if (TempFormDataID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TempFormDataID);
      }
      if (RecordID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordID);
      }
      if (TempRecordID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TempRecordID);
      }
      if (RecordTypeID != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(RecordTypeID);
      }
      if (FormID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FormID);
      }
      if (ParentTrackID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ParentTrackID);
      }
      if (TrackID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TrackID);
      }
      if (Version != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Version);
      }
      if (Title.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Title);
      }
      if (IsValid != false) {
        // A two-byte tag plus one byte for the bool varint, which here can only be true, since
        // false is never written.
        size += 2 + 1;
      }
      if (IsLocked != false) {
        size += 2 + 1;
      }
      if (IsConflicted != false) {
        size += 2 + 1;
      }
      if (LastEditBy.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      if (ConflictMessage.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ConflictMessage);
      }
      if (FileSize != 0) {
        // FileSize is an int32 like the IDs, so a negative value costs 10 bytes plus its 2-byte
        // tag.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(FileSize);
      }
      if (PriorID.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(PriorID);
      }
      if (DisplayIcon.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(DisplayIcon);
      }
      if (DisplayDate != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(DisplayDate);
      }
      if (IsExported != false) {
        size += 2 + 1;
      }
      if (IsNotified != false) {
        size += 2 + 1;
      }
      if (ObsoleteParentKey.Length != 0) {
        // ObsoleteParentKey and ObsoleteKey (fields 11 and 13) are added last here, but they still
        // get the one-byte tag cost that matches their field numbers.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ObsoleteParentKey);
      }
      if (ObsoleteKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ObsoleteKey);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XFormData other) {
      // Merging from null does nothing; it is not an error.
      if (other == null) {
        return;
      }
      // Controls from other are appended after the existing entries, not replacing them.
      controls_.Add(other.controls_);
      // A scalar is taken from other only when other's value is not its default, so merging can
      // set or overwrite a field but never reset it to empty, 0 or false. For example,
      // this.Version = 3 merged with other.Version = 0 stays 3.
      if (other.ClientVersion.Length != 0) {
        ClientVersion = other.ClientVersion;
      }
      if (other.ClientOS.Length != 0) {
        ClientOS = other.ClientOS;
      }
      if (other.ClientID.Length != 0) {
        ClientID = other.ClientID;
      }
      if (other.ClientGPS.Length != 0) {
        ClientGPS = other.ClientGPS;
      }
      if (other.FormDataID != 0) {
        FormDataID = other.FormDataID;
      }
      if (other.TempFormDataID.Length != 0) {
        TempFormDataID = other.TempFormDataID;
      }
      if (other.RecordID != 0) {
        RecordID = other.RecordID;
      }
      if (other.TempRecordID.Length != 0) {
        TempRecordID = other.TempRecordID;
      }
      if (other.RecordTypeID != 0) {
        RecordTypeID = other.RecordTypeID;
      }
      if (other.FormID.Length != 0) {
        FormID = other.FormID;
      }
      if (other.ParentTrackID.Length != 0) {
        ParentTrackID = other.ParentTrackID;
      }
      if (other.TrackID.Length != 0) {
        TrackID = other.TrackID;
      }
      if (other.Version != 0) {
        Version = other.Version;
      }
      if (other.Title.Length != 0) {
        Title = other.Title;
      }
      // For bools this means a true can be merged in, but a false in other leaves this message's
      // value as it was.
      if (other.IsValid != false) {
        IsValid = other.IsValid;
      }
      if (other.IsLocked != false) {
        IsLocked = other.IsLocked;
      }
      if (other.IsConflicted != false) {
        IsConflicted = other.IsConflicted;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
      if (other.ConflictMessage.Length != 0) {
        ConflictMessage = other.ConflictMessage;
      }
      if (other.FileSize != 0) {
        FileSize = other.FileSize;
      }
      if (other.PriorID.Length != 0) {
        PriorID = other.PriorID;
      }
      if (other.DisplayIcon.Length != 0) {
        DisplayIcon = other.DisplayIcon;
      }
      if (other.DisplayDate != 0L) {
        DisplayDate = other.DisplayDate;
      }
      if (other.IsExported != false) {
        IsExported = other.IsExported;
      }
      if (other.IsNotified != false) {
        IsNotified = other.IsNotified;
      }
      if (other.ObsoleteParentKey.Length != 0) {
        ObsoleteParentKey = other.ObsoleteParentKey;
      }
      if (other.ObsoleteKey.Length != 0) {
        ObsoleteKey = other.ObsoleteKey;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads one tag at a time until ReadTag returns 0 at the end of the input. Fields absent
      // from the input keep their current values. Each case matches the whole tag, so a known
      // field number arriving with a different wire type falls to the default case.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Unrecognised tags are skipped with SkipLastField and kept nowhere, so writing this
          // message back out leaves them out.
          default:
            input.SkipLastField();
            break;
          // Each occurrence of tag 10 appends the entries it carries, so controls spread across
          // the stream accumulate in arrival order.
          case 10: {
            controls_.AddEntriesFrom(input, _repeated_controls_codec);
            break;
          }
          // Scalar cases assign through the property, so a field that appears more than once ends
          // with its last value. An empty string read here leaves the field at its default, just
          // as if it were missing.
          case 18: {
            ClientVersion = input.ReadString();
            break;
          }
          case 26: {
            ClientOS = input.ReadString();
            break;
          }
          case 34: {
            ClientID = input.ReadString();
            break;
          }
          case 40: {
            FormDataID = input.ReadInt32();
            break;
          }
          case 50: {
            TempFormDataID = input.ReadString();
            break;
          }
          case 56: {
            RecordID = input.ReadInt32();
            break;
          }
          case 66: {
            TempRecordID = input.ReadString();
            break;
          }
          case 74: {
            FormID = input.ReadString();
            break;
          }
          case 82: {
            ParentTrackID = input.ReadString();
            break;
          }
          case 90: {
            ObsoleteParentKey = input.ReadString();
            break;
          }
          case 98: {
            TrackID = input.ReadString();
            break;
          }
          case 106: {
            ObsoleteKey = input.ReadString();
            break;
          }
          case 112: {
            Version = input.ReadInt32();
            break;
          }
          case 122: {
            Title = input.ReadString();
            break;
          }
          // 128 is the decoded tag for field 16 (16 << 3 | 0): the two bytes 128, 1 written by
          // WriteTo come back from ReadTag as this single value.
          case 128: {
            IsValid = input.ReadBool();
            break;
          }
          case 136: {
            IsLocked = input.ReadBool();
            break;
          }
          case 144: {
            IsConflicted = input.ReadBool();
            break;
          }
          case 154: {
            LastEditBy = input.ReadString();
            break;
          }
          case 160: {
            LastEditDate = input.ReadInt64();
            break;
          }
          case 170: {
            ConflictMessage = input.ReadString();
            break;
          }
          case 176: {
            FileSize = input.ReadInt32();
            break;
          }
          case 186: {
            PriorID = input.ReadString();
            break;
          }
          case 194: {
            DisplayIcon = input.ReadString();
            break;
          }
          case 200: {
            DisplayDate = input.ReadInt64();
            break;
          }
          case 208: {
            IsExported = input.ReadBool();
            break;
          }
          case 216: {
            IsNotified = input.ReadBool();
            break;
          }
          // RecordTypeID (224 = 28 << 3 | 0) and ClientGPS (234 = 29 << 3 | 2) are the two highest
          // tags this message reads.
          case 224: {
            RecordTypeID = input.ReadInt32();
            break;
          }
          case 234: {
            ClientGPS = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}
