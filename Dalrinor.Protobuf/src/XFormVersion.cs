/*
 * A protobuf message holding twelve single-valued fields (32-bit integers, one 64-bit integer and
 * strings), four lists of nested messages and three lists of integers. Data comes in through
 * MergeFrom on a CodedInputStream, which the static Parser runs on a fresh instance, or through
 * MergeFrom on another instance, and goes out through WriteTo, whose byte count CalculateSize must
 * predict exactly. A scalar equal to zero or the empty string counts as unset: it is not written,
 * merged or hashed, so after a round trip it looks the same as an absent field. The copy
 * constructor, Equals, GetHashCode, WriteTo, CalculateSize and both MergeFrom overloads each walk
 * the same nineteen fields, so adding a field means changing every one of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  public sealed class XFormVersion : pb::IMessage<XFormVersion> {
    /// <summary>
    /// The factory lambda gives each parse a new empty instance, which the parser then fills
    /// through MergeFrom(CodedInputStream). Parsing therefore never adds to an existing object's
    /// lists.
    /// </summary>
    private static readonly pb::MessageParser<XFormVersion> _parser = new pb::MessageParser<XFormVersion>(() => new XFormVersion());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XFormVersion> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this class to the first message type registered in that file descriptor. If
      // the message order in that descriptor changed, this would point at a different type.
      get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XFormVersion() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XFormVersion(XFormVersion other) : this() {
      formVersionID_ = other.formVersionID_;
      formID_ = other.formID_;
      version_ = other.version_;
      comment_ = other.comment_;
      fileSize_ = other.fileSize_;
      copyright_ = other.copyright_;
      maxControlID_ = other.maxControlID_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      views_ = other.views_.Clone();
      themes_ = other.themes_.Clone();
      resources_ = other.resources_.Clone();
      dictionaries_ = other.dictionaries_.Clone();
      beforeLoad_ = other.beforeLoad_;
      afterLoad_ = other.afterLoad_;
      onSave_ = other.onSave_;
      oViewGroups_ = other.oViewGroups_.Clone();
      oEditGroups_ = other.oEditGroups_.Clone();
      oExecGroups_ = other.oExecGroups_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XFormVersion Clone() {
      return new XFormVersion(this);
    }

    /// <summary>Field number for the "FormVersionID" field.</summary>
    public const int FormVersionIDFieldNumber = 1;
    private int formVersionID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FormVersionID {
      get { return formVersionID_; }
      set {
        formVersionID_ = value;
      }
    }

    /// <summary>Field number for the "FormID" field.</summary>
    public const int FormIDFieldNumber = 2;
    /// <summary>
    /// Starts as "" rather than null, and the setter keeps it non-null. This lets WriteTo,
    /// CalculateSize, GetHashCode and MergeFrom test Length without a null check.
    /// </summary>
    private string formID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FormID {
      get { return formID_; }
      set {
        // CheckNotNull throws ArgumentNullException when given null, so a null assignment fails
        // here rather than later during serialization.
        formID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Version" field.</summary>
    public const int VersionFieldNumber = 3;
    private int version_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Version {
      get { return version_; }
      set {
        version_ = value;
      }
    }

    /// <summary>Field number for the "Comment" field.</summary>
    public const int CommentFieldNumber = 5;
    private string comment_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Comment {
      get { return comment_; }
      set {
        comment_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FileSize" field.</summary>
    public const int FileSizeFieldNumber = 6;
    private int fileSize_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FileSize {
      get { return fileSize_; }
      set {
        fileSize_ = value;
      }
    }

    /// <summary>Field number for the "Copyright" field.</summary>
    public const int CopyrightFieldNumber = 8;
    private string copyright_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Copyright {
      get { return copyright_; }
      set {
        copyright_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MaxControlID" field.</summary>
    public const int MaxControlIDFieldNumber = 9;
    private int maxControlID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxControlID {
      get { return maxControlID_; }
      set {
        maxControlID_ = value;
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 10;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 11;
    /// <summary>
    /// Written as a signed 64-bit varint under tag 88, which is field 11 with wire type 0. This
    /// code gives the value no date meaning.
    /// </summary>
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>Field number for the "Views" field.</summary>
    public const int ViewsFieldNumber = 12;
    /// <summary>
    /// Tag 98 is field 12 shifted left three bits plus wire type 2 (12*8+2). Each view is therefore
    /// written as its own length-prefixed entry and read back with XView.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XView> _repeated_views_codec
        = pb::FieldCodec.ForMessage(98, global::Dalrinor.Protobuf.XView.Parser);
    /// <summary>
    /// The field is readonly and the property has no setter, so callers change the list in place
    /// with Add or Clear. WriteTo, CalculateSize and MergeFrom then always work on this single
    /// instance.
    /// </summary>
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XView> views_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XView>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XView> Views {
      get { return views_; }
    }

    /// <summary>Field number for the "Themes" field.</summary>
    public const int ThemesFieldNumber = 13;
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XTheme> _repeated_themes_codec
        = pb::FieldCodec.ForMessage(106, global::Dalrinor.Protobuf.XTheme.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XTheme> themes_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XTheme>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XTheme> Themes {
      get { return themes_; }
    }

    /// <summary>Field number for the "Resources" field.</summary>
    public const int ResourcesFieldNumber = 17;
    /// <summary>
    /// 138 is 17*8+2, the length-delimited tag for field 17. Like the other message-list tags, it
    /// matches its case value in MergeFrom directly.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XResources> _repeated_resources_codec
        = pb::FieldCodec.ForMessage(138, global::Dalrinor.Protobuf.XResources.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XResources> resources_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XResources>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XResources> Resources {
      get { return resources_; }
    }

    /// <summary>Field number for the "Dictionaries" field.</summary>
    public const int DictionariesFieldNumber = 18;
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XDictionary> _repeated_dictionaries_codec
        = pb::FieldCodec.ForMessage(146, global::Dalrinor.Protobuf.XDictionary.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XDictionary> dictionaries_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XDictionary>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XDictionary> Dictionaries {
      get { return dictionaries_; }
    }

    /// <summary>Field number for the "BeforeLoad" field.</summary>
    public const int BeforeLoadFieldNumber = 19;
    private string beforeLoad_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string BeforeLoad {
      get { return beforeLoad_; }
      set {
        beforeLoad_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "AfterLoad" field.</summary>
    public const int AfterLoadFieldNumber = 20;
    private string afterLoad_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AfterLoad {
      get { return afterLoad_; }
      set {
        afterLoad_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "OnSave" field.</summary>
    public const int OnSaveFieldNumber = 21;
    private string onSave_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OnSave {
      get { return onSave_; }
      set {
        onSave_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "OViewGroups" field.</summary>
    public const int OViewGroupsFieldNumber = 14;
    /// <summary>
    /// Tag 114 (14*8+2) is the packed form: when written, all values share one length-prefixed
    /// block. MergeFrom also accepts 112 (14*8+0), the one-varint-per-value form, so data written
    /// either way fills this list.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_oViewGroups_codec
        = pb::FieldCodec.ForInt32(114);
    private readonly pbc::RepeatedField<int> oViewGroups_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> OViewGroups {
      get { return oViewGroups_; }
    }

    /// <summary>Field number for the "OEditGroups" field.</summary>
    public const int OEditGroupsFieldNumber = 15;
    private static readonly pb::FieldCodec<int> _repeated_oEditGroups_codec
        = pb::FieldCodec.ForInt32(122);
    private readonly pbc::RepeatedField<int> oEditGroups_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> OEditGroups {
      get { return oEditGroups_; }
    }

    /// <summary>Field number for the "OExecGroups" field.</summary>
    public const int OExecGroupsFieldNumber = 16;
    /// <summary>
    /// 130 is 16*8+2 and 128 is 16*8+0. Both are above 127, so the tag itself takes two varint
    /// bytes, and the codec counts them in CalculateSize.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_oExecGroups_codec
        = pb::FieldCodec.ForInt32(130);
    private readonly pbc::RepeatedField<int> oExecGroups_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> OExecGroups {
      get { return oExecGroups_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The `as` cast yields null for any object of another type, and the typed overload returns
      // false for null. Comparing with a different type therefore returns false rather than
      // throwing.
      return Equals(other as XFormVersion);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XFormVersion other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are checked in declaration order and the first mismatch returns false. String ==
      // compares the characters ordinally, not the references.
      if (FormVersionID != other.FormVersionID) return false;
      if (FormID != other.FormID) return false;
      if (Version != other.Version) return false;
      if (Comment != other.Comment) return false;
      if (FileSize != other.FileSize) return false;
      if (Copyright != other.Copyright) return false;
      if (MaxControlID != other.MaxControlID) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      // RepeatedField.Equals compares element by element in order, so two lists holding the same
      // items in a different order are unequal.
      if(!views_.Equals(other.views_)) return false;
      if(!themes_.Equals(other.themes_)) return false;
      if(!resources_.Equals(other.resources_)) return false;
      if(!dictionaries_.Equals(other.dictionaries_)) return false;
      if (BeforeLoad != other.BeforeLoad) return false;
      if (AfterLoad != other.AfterLoad) return false;
      if (OnSave != other.OnSave) return false;
      if(!oViewGroups_.Equals(other.oViewGroups_)) return false;
      if(!oEditGroups_.Equals(other.oEditGroups_)) return false;
      if(!oExecGroups_.Equals(other.oExecGroups_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default scalar. Skipping defaults does not
      // break the rule that equal messages hash equally, because two equal messages share the same
      // defaults. Lists always contribute, even when empty. Because XOR is used, values can
      // cancel: FormVersionID 5 and Version 5 each XOR in 5 (an int hashes to itself), leaving
      // those two fields with no net effect.
      int hash = 1;
      if (FormVersionID != 0) hash ^= FormVersionID.GetHashCode();
      if (FormID.Length != 0) hash ^= FormID.GetHashCode();
      if (Version != 0) hash ^= Version.GetHashCode();
      if (Comment.Length != 0) hash ^= Comment.GetHashCode();
      if (FileSize != 0) hash ^= FileSize.GetHashCode();
      if (Copyright.Length != 0) hash ^= Copyright.GetHashCode();
      if (MaxControlID != 0) hash ^= MaxControlID.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      hash ^= views_.GetHashCode();
      hash ^= themes_.GetHashCode();
      hash ^= resources_.GetHashCode();
      hash ^= dictionaries_.GetHashCode();
      if (BeforeLoad.Length != 0) hash ^= BeforeLoad.GetHashCode();
      if (AfterLoad.Length != 0) hash ^= AfterLoad.GetHashCode();
      if (OnSave.Length != 0) hash ^= OnSave.GetHashCode();
      hash ^= oViewGroups_.GetHashCode();
      hash ^= oEditGroups_.GetHashCode();
      hash ^= oExecGroups_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text for logs and debugging. For a round trip, write with WriteTo and read
      // back with Parser instead.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each scalar is written only when non-default, as a tag byte followed by the value. For
      // example, FormVersionID 5 writes bytes 8, 5, where tag 8 is field 1 with wire type 0
      // (varint).
      if (FormVersionID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(FormVersionID);
      }
      if (FormID.Length != 0) {
        // Tag 18 is field 2 with wire type 2. WriteString emits a length varint and then the UTF-8
        // bytes, so FormID "abc" writes 18, 3 and the three character bytes.
        output.WriteRawTag(18);
        output.WriteString(FormID);
      }
      if (Version != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Version);
      }
      if (Comment.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Comment);
      }
      if (FileSize != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(FileSize);
      }
      if (Copyright.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Copyright);
      }
      if (MaxControlID != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(MaxControlID);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(88);
        output.WriteInt64(LastEditDate);
      }
      // Lists are written in ascending field-number order (12 to 18), ahead of fields 19 to 21,
      // which differs from the declaration order above. Readers match by tag, so only the byte
      // layout depends on this order. An empty list writes nothing.
      views_.WriteTo(output, _repeated_views_codec);
      themes_.WriteTo(output, _repeated_themes_codec);
      oViewGroups_.WriteTo(output, _repeated_oViewGroups_codec);
      oEditGroups_.WriteTo(output, _repeated_oEditGroups_codec);
      oExecGroups_.WriteTo(output, _repeated_oExecGroups_codec);
      resources_.WriteTo(output, _repeated_resources_codec);
      dictionaries_.WriteTo(output, _repeated_dictionaries_codec);
      if (BeforeLoad.Length != 0) {
        // Field 19 with wire type 2 gives tag 154, which needs two varint bytes. The low seven
        // bits (26) plus the continuation bit make 154, and 154 >> 7 gives 1. So the raw tag is
        // 154, 1, and CalculateSize counts 2 bytes for it.
        output.WriteRawTag(154, 1);
        output.WriteString(BeforeLoad);
      }
      if (AfterLoad.Length != 0) {
        output.WriteRawTag(162, 1);
        output.WriteString(AfterLoad);
      }
      if (OnSave.Length != 0) {
        output.WriteRawTag(170, 1);
        output.WriteString(OnSave);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // The result must equal the bytes WriteTo emits, so each branch mirrors a WriteTo branch
      // with the same default test. Tags for fields 1 to 11 take one byte; tags for fields 19 to
      // 21 take two. Example: with only FormVersionID 5 and FormID "abc" set, the size is (1+1) +
      // (1+1+3) = 7.
      int size = 0;
      if (FormVersionID != 0) {
        // ComputeInt32Size sign-extends negative values, so a negative FormVersionID costs 10
        // bytes while 5 costs 1.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FormVersionID);
      }
      if (FormID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FormID);
      }
      if (Version != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Version);
      }
      if (Comment.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Comment);
      }
      if (FileSize != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FileSize);
      }
      if (Copyright.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Copyright);
      }
      if (MaxControlID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxControlID);
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      // The codecs include each element's tag and, for messages, its length prefix. The order of
      // these lines does not matter, since only the sum is returned.
      size += views_.CalculateSize(_repeated_views_codec);
      size += themes_.CalculateSize(_repeated_themes_codec);
      size += resources_.CalculateSize(_repeated_resources_codec);
      size += dictionaries_.CalculateSize(_repeated_dictionaries_codec);
      if (BeforeLoad.Length != 0) {
        // The 2 here is the two-byte tag 154, 1 written in WriteTo; the string's length prefix and
        // bytes come from ComputeStringSize.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(BeforeLoad);
      }
      if (AfterLoad.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(AfterLoad);
      }
      if (OnSave.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(OnSave);
      }
      size += oViewGroups_.CalculateSize(_repeated_oViewGroups_codec);
      size += oEditGroups_.CalculateSize(_repeated_oEditGroups_codec);
      size += oExecGroups_.CalculateSize(_repeated_oExecGroups_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XFormVersion other) {
      // A null source merges nothing and leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // A scalar is overwritten only when the source value is non-default, so a merge can never
      // clear a field. A source FormVersionID of 0 leaves a target value of 7 unchanged, while a
      // source value of 3 replaces it.
      if (other.FormVersionID != 0) {
        FormVersionID = other.FormVersionID;
      }
      if (other.FormID.Length != 0) {
        FormID = other.FormID;
      }
      if (other.Version != 0) {
        Version = other.Version;
      }
      if (other.Comment.Length != 0) {
        Comment = other.Comment;
      }
      if (other.FileSize != 0) {
        FileSize = other.FileSize;
      }
      if (other.Copyright.Length != 0) {
        Copyright = other.Copyright;
      }
      if (other.MaxControlID != 0) {
        MaxControlID = other.MaxControlID;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
      // Each list has the source's entries appended after its own. Nothing is replaced or
      // deduplicated, so merging the same source twice doubles those entries.
      views_.Add(other.views_);
      themes_.Add(other.themes_);
      resources_.Add(other.resources_);
      dictionaries_.Add(other.dictionaries_);
      if (other.BeforeLoad.Length != 0) {
        BeforeLoad = other.BeforeLoad;
      }
      if (other.AfterLoad.Length != 0) {
        AfterLoad = other.AfterLoad;
      }
      if (other.OnSave.Length != 0) {
        OnSave = other.OnSave;
      }
      oViewGroups_.Add(other.oViewGroups_);
      oEditGroups_.Add(other.oEditGroups_);
      oExecGroups_.Add(other.oExecGroups_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Each other tag selects a case,
      // whose reader consumes exactly that field's bytes before the next tag is read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Tags with no case are discarded by SkipLastField and not stored, so they are gone on
          // re-serialization. This includes any tags for field numbers 4 and 7, which no case
          // handles.
          default:
            input.SkipLastField();
            break;
          case 8: {
            // If a scalar tag appears more than once, each read overwrites the last, so the final
            // occurrence in the stream wins.
            FormVersionID = input.ReadInt32();
            break;
          }
          case 18: {
            // The value goes through the property setter. ReadString returns a string, so the
            // non-null rule on these fields still holds after parsing.
            FormID = input.ReadString();
            break;
          }
          case 24: {
            Version = input.ReadInt32();
            break;
          }
          case 42: {
            Comment = input.ReadString();
            break;
          }
          case 48: {
            FileSize = input.ReadInt32();
            break;
          }
          case 66: {
            Copyright = input.ReadString();
            break;
          }
          case 72: {
            MaxControlID = input.ReadInt32();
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
          case 98: {
            // Each occurrence of tag 98 parses one XView and appends it, so views end up in stream
            // order after any views already present.
            views_.AddEntriesFrom(input, _repeated_views_codec);
            break;
          }
          case 106: {
            themes_.AddEntriesFrom(input, _repeated_themes_codec);
            break;
          }
          // 114 is the packed form of field 14 and 112 the single-value form. AddEntriesFrom reads
          // either a whole block of values or one value per tag.
          case 114:
          case 112: {
            oViewGroups_.AddEntriesFrom(input, _repeated_oViewGroups_codec);
            break;
          }
          case 122:
          case 120: {
            oEditGroups_.AddEntriesFrom(input, _repeated_oEditGroups_codec);
            break;
          }
          case 130:
          case 128: {
            oExecGroups_.AddEntriesFrom(input, _repeated_oExecGroups_codec);
            break;
          }
          case 138: {
            resources_.AddEntriesFrom(input, _repeated_resources_codec);
            break;
          }
          case 146: {
            dictionaries_.AddEntriesFrom(input, _repeated_dictionaries_codec);
            break;
          }
          // This case value is the decoded tag. It matches the two raw bytes 154, 1 that WriteTo
          // emits for field 19.
          case 154: {
            BeforeLoad = input.ReadString();
            break;
          }
          case 162: {
            AfterLoad = input.ReadString();
            break;
          }
          // Field 21 (21*8+2 = 170) is read the same way as fields 19 and 20, and the last
          // occurrence in the stream wins.
          case 170: {
            OnSave = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#endregion
