/*
 * Holds one form's settings as a mutable protocol buffers message with thirteen scalar fields, and
 * converts it to and from the binary wire format. WriteTo and CalculateSize visit the fields in
 * the same ascending order and skip any field at its default (empty string, zero or false), so the
 * size reported matches the bytes written. MergeFrom(CodedInputStream) reads tags until the input
 * ends and assigns each known field as it arrives. MergeFrom(XForm) copies only the other
 * message's non-default values. Equals compares every field, and GetHashCode mixes in only
 * non-default ones, so equal messages hash alike.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class XForm : pb::IMessage<XForm> {
    /// <summary>
    /// One parser is shared by all callers; its factory gives each parse a fresh XForm, which the
    /// library then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<XForm> _parser = new pb::MessageParser<XForm>(() => new XForm());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XForm> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the message up by its position in the shared file descriptor's message list. The
      // index must match that list's order, or reflection and the JSON formatter used by ToString
      // would describe another message type.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XForm() {
    }

    /// <summary>
    /// Copies each field by plain assignment. Every field is a value type or an immutable string,
    /// so the copy shares no mutable state with this instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XForm(XForm other) : this() {
      formID_ = other.formID_;
      name_ = other.name_;
      activeVersion_ = other.activeVersion_;
      showList_ = other.showList_;
      sendTablet_ = other.sendTablet_;
      multiTrack_ = other.multiTrack_;
      tabDisplay_ = other.tabDisplay_;
      monitored_ = other.monitored_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      recordUserActivity_ = other.recordUserActivity_;
      showTitleBar_ = other.showTitleBar_;
      showConflicts_ = other.showConflicts_;
    }

    /// <summary>
    /// Returns an independent copy through the copy constructor; later changes to either instance
    /// do not show in the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XForm Clone() {
      return new XForm(this);
    }

    /// <summary>Field number for the "FormID" field.</summary>
    public const int FormIDFieldNumber = 1;
    /// <summary>
    /// Starts as an empty string rather than null, so the Length checks in WriteTo, CalculateSize,
    /// GetHashCode and MergeFrom never meet null. The setter keeps this true by throwing
    /// ArgumentNullException for null, as the Name and LastEditBy setters do.
    /// </summary>
    private string formID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string FormID {
      get { return formID_; }
      set {
        formID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ActiveVersion" field.</summary>
    public const int ActiveVersionFieldNumber = 3;
    /// <summary>
    /// Only zero counts as unset. A negative ActiveVersion is still written, and as an int32 varint
    /// it is sign-extended to ten bytes.
    /// </summary>
    private int activeVersion_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int ActiveVersion {
      get { return activeVersion_; }
      set {
        activeVersion_ = value;
      }
    }

    /// <summary>Field number for the "ShowList" field.</summary>
    public const int ShowListFieldNumber = 4;
    private bool showList_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool ShowList {
      get { return showList_; }
      set {
        showList_ = value;
      }
    }

    /// <summary>Field number for the "SendTablet" field.</summary>
    public const int SendTabletFieldNumber = 5;
    private bool sendTablet_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool SendTablet {
      get { return sendTablet_; }
      set {
        sendTablet_ = value;
      }
    }

    /// <summary>Field number for the "MultiTrack" field.</summary>
    public const int MultiTrackFieldNumber = 6;
    private bool multiTrack_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool MultiTrack {
      get { return multiTrack_; }
      set {
        multiTrack_ = value;
      }
    }

    /// <summary>Field number for the "TabDisplay" field.</summary>
    public const int TabDisplayFieldNumber = 7;
    /// <summary>
    /// The enum's zero value is the unset state: a TabDisplay of 0 is never written, adds nothing
    /// to the hash and never overrides another value on merge.
    /// </summary>
    private global::Dalrinor.Protobuf.XTabDisplay tabDisplay_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Dalrinor.Protobuf.XTabDisplay TabDisplay {
      get { return tabDisplay_; }
      set {
        tabDisplay_ = value;
      }
    }

    /// <summary>Field number for the "Monitored" field.</summary>
    public const int MonitoredFieldNumber = 8;
    private bool monitored_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Monitored {
      get { return monitored_; }
      set {
        monitored_ = value;
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 10;
    /// <summary>
    /// No field of this message uses number 9, so a field 9 in the input reaches the skip branch in
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 11;
    /// <summary>
    /// Zero counts as unset, so a LastEditDate of 0 is omitted from the output and ignored by
    /// MergeFrom(XForm).
    /// </summary>
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>Field number for the "RecordUserActivity" field.</summary>
    public const int RecordUserActivityFieldNumber = 12;
    private bool recordUserActivity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool RecordUserActivity {
      get { return recordUserActivity_; }
      set {
        recordUserActivity_ = value;
      }
    }

    /// <summary>Field number for the "ShowTitleBar" field.</summary>
    public const int ShowTitleBarFieldNumber = 13;
    private bool showTitleBar_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool ShowTitleBar {
      get { return showTitleBar_; }
      set {
        showTitleBar_ = value;
      }
    }

    /// <summary>Field number for the "ShowConflicts" field.</summary>
    public const int ShowConflictsFieldNumber = 14;
    private bool showConflicts_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool ShowConflicts {
      get { return showConflicts_; }
      set {
        showConflicts_ = value;
      }
    }

    /// <summary>
    /// An argument that is not an XForm becomes null through the as cast and therefore compares
    /// unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as XForm);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XForm other) {
      // Null is never equal, and the same reference returns true before the field-by-field
      // comparison runs.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (FormID != other.FormID) return false;
      if (Name != other.Name) return false;
      if (ActiveVersion != other.ActiveVersion) return false;
      if (ShowList != other.ShowList) return false;
      if (SendTablet != other.SendTablet) return false;
      if (MultiTrack != other.MultiTrack) return false;
      if (TabDisplay != other.TabDisplay) return false;
      if (Monitored != other.Monitored) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      if (RecordUserActivity != other.RecordUserActivity) return false;
      if (ShowTitleBar != other.ShowTitleBar) return false;
      if (ShowConflicts != other.ShowConflicts) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. Default fields are left out on
      // both sides, so any two messages that Equals accepts produce the same value, and the result
      // does not depend on the order of the terms.
      int hash = 1;
      if (FormID.Length != 0) hash ^= FormID.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (ActiveVersion != 0) hash ^= ActiveVersion.GetHashCode();
      if (ShowList != false) hash ^= ShowList.GetHashCode();
      if (SendTablet != false) hash ^= SendTablet.GetHashCode();
      if (MultiTrack != false) hash ^= MultiTrack.GetHashCode();
      if (TabDisplay != 0) hash ^= TabDisplay.GetHashCode();
      if (Monitored != false) hash ^= Monitored.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      if (RecordUserActivity != false) hash ^= RecordUserActivity.GetHashCode();
      if (ShowTitleBar != false) hash ^= ShowTitleBar.GetHashCode();
      if (ShowConflicts != false) hash ^= ShowConflicts.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Each raw tag is the field number shifted left by three, OR'd with the wire type. FormID is
    /// field 1 with length-delimited type 2, giving 10, and ActiveVersion is field 3 with varint
    /// type 0, giving 24. An all-default message writes no bytes at all.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (FormID.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(FormID);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (ActiveVersion != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ActiveVersion);
      }
      if (ShowList != false) {
        output.WriteRawTag(32);
        output.WriteBool(ShowList);
      }
      if (SendTablet != false) {
        output.WriteRawTag(40);
        output.WriteBool(SendTablet);
      }
      if (MultiTrack != false) {
        output.WriteRawTag(48);
        output.WriteBool(MultiTrack);
      }
      if (TabDisplay != 0) {
        output.WriteRawTag(56);
        output.WriteEnum((int) TabDisplay);
      }
      if (Monitored != false) {
        output.WriteRawTag(64);
        output.WriteBool(Monitored);
      }
      if (LastEditBy.Length != 0) {
        // LastEditBy is field 10 with wire type 2, so (10 << 3) | 2 = 82. Every tag here is below
        // 128 and fits in one byte, which CalculateSize relies on.
        output.WriteRawTag(82);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(88);
        output.WriteInt64(LastEditDate);
      }
      if (RecordUserActivity != false) {
        output.WriteRawTag(96);
        output.WriteBool(RecordUserActivity);
      }
      if (ShowTitleBar != false) {
        output.WriteRawTag(104);
        output.WriteBool(ShowTitleBar);
      }
      if (ShowConflicts != false) {
        output.WriteRawTag(112);
        output.WriteBool(ShowConflicts);
      }
    }

    /// <summary>
    /// Must add up to exactly what WriteTo emits. Each term is one tag byte plus the payload. A
    /// true bool is a one-byte varint, and a string counts its length prefix plus its UTF-8 bytes,
    /// so a FormID of "ab" adds 1 + (1 + 2) = 4.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (FormID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FormID);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (ActiveVersion != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ActiveVersion);
      }
      if (ShowList != false) {
        size += 1 + 1;
      }
      if (SendTablet != false) {
        size += 1 + 1;
      }
      if (MultiTrack != false) {
        size += 1 + 1;
      }
      if (TabDisplay != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) TabDisplay);
      }
      if (Monitored != false) {
        size += 1 + 1;
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      if (RecordUserActivity != false) {
        size += 1 + 1;
      }
      if (ShowTitleBar != false) {
        size += 1 + 1;
      }
      if (ShowConflicts != false) {
        size += 1 + 1;
      }
      return size;
    }

    /// <summary>
    /// A null argument leaves this message unchanged. Only non-default values of other overwrite
    /// this one, so a merge can set ShowList to true but never back to false, and an empty Name in
    /// other keeps the current Name.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XForm other) {
      if (other == null) {
        return;
      }
      if (other.FormID.Length != 0) {
        FormID = other.FormID;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.ActiveVersion != 0) {
        ActiveVersion = other.ActiveVersion;
      }
      if (other.ShowList != false) {
        ShowList = other.ShowList;
      }
      if (other.SendTablet != false) {
        SendTablet = other.SendTablet;
      }
      if (other.MultiTrack != false) {
        MultiTrack = other.MultiTrack;
      }
      if (other.TabDisplay != 0) {
        TabDisplay = other.TabDisplay;
      }
      if (other.Monitored != false) {
        Monitored = other.Monitored;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
      if (other.RecordUserActivity != false) {
        RecordUserActivity = other.RecordUserActivity;
      }
      if (other.ShowTitleBar != false) {
        ShowTitleBar = other.ShowTitleBar;
      }
      if (other.ShowConflicts != false) {
        ShowConflicts = other.ShowConflicts;
      }
    }

    /// <summary>
    /// Loops until ReadTag returns 0 at the end of the input. A field that appears more than once
    /// ends up with its last value. Unlisted tags are skipped and not stored, so writing the
    /// message again drops them. These include tags for unknown field numbers and tags that pair a
    /// known number with a different wire type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            FormID = input.ReadString();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            ActiveVersion = input.ReadInt32();
            break;
          }
          case 32: {
            ShowList = input.ReadBool();
            break;
          }
          case 40: {
            SendTablet = input.ReadBool();
            break;
          }
          case 48: {
            MultiTrack = input.ReadBool();
            break;
          }
          case 56: {
            // Assigns the backing field through an unchecked cast, so an integer that matches no
            // XTabDisplay member is kept as is and written back as the same number.
            tabDisplay_ = (global::Dalrinor.Protobuf.XTabDisplay) input.ReadEnum();
            break;
          }
          case 64: {
            Monitored = input.ReadBool();
            break;
          }
          case 82: {
            LastEditBy = input.ReadString();
            break;
          }
          case 88: {
            LastEditDate = input.ReadInt64();
            break;
          }
          case 96: {
            RecordUserActivity = input.ReadBool();
            break;
          }
          case 104: {
            ShowTitleBar = input.ReadBool();
            break;
          }
          case 112: {
            ShowConflicts = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
