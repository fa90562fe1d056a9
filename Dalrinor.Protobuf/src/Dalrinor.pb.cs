/*
 * Defines three protocol buffer message classes, XFormDesign, XRecord and XFeature, that hold data
 * in memory and convert it to and from the protobuf binary wire format through Google.Protobuf.
 * Each class has a static MessageParser that creates an empty instance and fills it through
 * MergeFrom(CodedInputStream). WriteTo and CalculateSize visit the same fields in the same order
 * with the same skip rules, so the length prefixes the library computes match the bytes written.
 * XFormDesign and XRecord nest other message types and repeated lists, while XFeature holds only
 * integers, flags and a string. Equals and GetHashCode compare field values rather than
 * references, and Clone gives an independent copy.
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
  /// A message with an optional XForm (field 1), an optional XFormVersion (field 2) and a repeated
  /// list of XFile (field 3); an absent singular field is held as null.
  /// </summary>
  public sealed class XFormDesign : pb::IMessage<XFormDesign> {
    /// <summary>
    /// Shared parser whose factory returns a fresh empty XFormDesign for each parse, so parsed
    /// instances never share state.
    /// </summary>
    private static readonly pb::MessageParser<XFormDesign> _parser = new pb::MessageParser<XFormDesign>(() => new XFormDesign());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XFormDesign> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes index 1 of the message types in the XInfrastructureReflection file descriptor; the
      // index must match this message's position there, or reflection and JSON formatting describe
      // the wrong schema.
      get { return global::Dalrinor.Protobuf.XInfrastructureReflection.Descriptor.MessageTypes[1]; }
    }

    /// <summary>
    /// Explicit interface member returning the same static descriptor, so code holding only an
    /// IMessage can still reach the schema.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves both message fields null and the file list empty.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XFormDesign() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XFormDesign(XFormDesign other) : this() {
      // Nested messages are cloned rather than shared, so changing the copy's Form or FormVersion
      // leaves the original untouched; a null source stays null.
      Form = other.form_ != null ? other.Form.Clone() : null;
      FormVersion = other.formVersion_ != null ? other.FormVersion.Clone() : null;
      // The readonly field can be assigned here because this is a constructor; the Files property
      // has no setter.
      files_ = other.files_.Clone();
    }

    /// <summary>
    /// Deep copy through the copy constructor above.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XFormDesign Clone() {
      return new XFormDesign(this);
    }

    /// <summary>Field number for the "Form" field.</summary>
    public const int FormFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent: WriteTo omits it, CalculateSize adds nothing for it, and
    /// Equals treats two nulls as equal.
    /// </summary>
    private global::Dalrinor.Protobuf.XForm form_ = null;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XForm Form {
      get { return form_; }
      set {
        // No null check, so assigning null clears the field.
        form_ = value;
      }
    }

    /// <summary>Field number for the "FormVersion" field.</summary>
    public const int FormVersionFieldNumber = 2;
    private global::Dalrinor.Protobuf.XFormVersion formVersion_ = null;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XFormVersion FormVersion {
      get { return formVersion_; }
      set {
        formVersion_ = value;
      }
    }

    /// <summary>Field number for the "Files" field.</summary>
    public const int FilesFieldNumber = 3;
    /// <summary>
    /// Tag 26 is (3 &lt;&lt; 3) | 2, field number 3 with wire type 2 (length-delimited), the wire
    /// type every embedded message uses.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XFile> _repeated_files_codec
        = pb::FieldCodec.ForMessage(26, global::Dalrinor.Protobuf.XFile.Parser);
    /// <summary>
    /// Readonly and exposed only through a getter, so callers change the list's contents but never
    /// replace it, and it is never null.
    /// </summary>
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XFile> files_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XFile>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XFile> Files {
      get { return files_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The 'as' cast yields null for any other type, and the typed overload then returns false.
      return Equals(other as XFormDesign);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XFormDesign other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals returns true when both are null and false when only one is, otherwise it
      // calls the nested message's Equals.
      if (!object.Equals(Form, other.Form)) return false;
      if (!object.Equals(FormVersion, other.FormVersion)) return false;
      // RepeatedField equality compares counts and then elements in order, so the same files in a
      // different order make the messages unequal.
      if(!files_.Equals(other.files_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each present field; a null message field adds nothing.
      int hash = 1;
      if (form_ != null) hash ^= Form.GetHashCode();
      if (formVersion_ != null) hash ^= FormVersion.GetHashCode();
      hash ^= files_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns JSON text built by the library's diagnostic formatter, meant for logs and
      // debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes each present field as a tag followed by its payload, in ascending field number. Tag
    /// 10 is (1 &lt;&lt; 3) | 2 and 18 is (2 &lt;&lt; 3) | 2; WriteMessage writes the nested
    /// message's length before its bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (form_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Form);
      }
      if (formVersion_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(FormVersion);
      }
      // Writes one tag-26 record per element; an empty list writes nothing.
      files_.WriteTo(output, _repeated_files_codec);
    }

    /// <summary>
    /// Must agree with WriteTo byte for byte, since ComputeMessageSize on an enclosing message
    /// relies on this size for the length prefix it writes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (form_ != null) {
        // The 1 is the tag byte: field numbers up to 15 give tags below 128, which fit in one
        // varint byte. ComputeMessageSize adds the nested message's length prefix to its own size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Form);
      }
      if (formVersion_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FormVersion);
      }
      size += files_.CalculateSize(_repeated_files_codec);
      return size;
    }

    /// <summary>
    /// Merges nested messages field by field and appends Files, so merging the same source twice
    /// duplicates its files. A null argument is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XFormDesign other) {
      if (other == null) {
        return;
      }
      if (other.form_ != null) {
        // Creates an empty message first so the source's fields can be merged into it instead of
        // sharing the source instance.
        if (form_ == null) {
          form_ = new global::Dalrinor.Protobuf.XForm();
        }
        // Merges rather than replaces, so fields set here and unset in the source keep their
        // values.
        Form.MergeFrom(other.Form);
      }
      if (other.formVersion_ != null) {
        if (formVersion_ == null) {
          formVersion_ = new global::Dalrinor.Protobuf.XFormVersion();
        }
        FormVersion.MergeFrom(other.FormVersion);
      }
      files_.Add(other.files_);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input or of the current length limit.
    /// Any tag not listed, including a known field number with an unexpected wire type, is skipped
    /// and its data is dropped, so WriteTo never writes it back out.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          // A singular message field seen more than once merges into the same instance, following
          // the protobuf rule that repeated occurrences of a message field are merged.
          case 10: {
            if (form_ == null) {
              form_ = new global::Dalrinor.Protobuf.XForm();
            }
            input.ReadMessage(form_);
            break;
          }
          case 18: {
            if (formVersion_ == null) {
              formVersion_ = new global::Dalrinor.Protobuf.XFormVersion();
            }
            input.ReadMessage(formVersion_);
            break;
          }
          // Each tag-26 record appends one XFile, so files accumulate across calls.
          case 26: {
            files_.AddEntriesFrom(input, _repeated_files_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// A message with an optional XRecordIndex (field 1) and nine repeated fields numbered 2 to 10:
  /// seven lists of messages, one list of int32 values and one list of strings.
  /// </summary>
  public sealed class XRecord : pb::IMessage<XRecord> {
    private static readonly pb::MessageParser<XRecord> _parser = new pb::MessageParser<XRecord>(() => new XRecord());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XRecord> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 in the same file descriptor; it must follow that descriptor's message order.
      get { return global::Dalrinor.Protobuf.XInfrastructureReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XRecord() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XRecord(XRecord other) : this() {
      // A null source index stays null; otherwise the copy gets its own clone.
      RecordIndex = other.recordIndex_ != null ? other.RecordIndex.Clone() : null;
      // Each repeated field is replaced by a clone of the source list, so adding or removing
      // elements in the copy does not affect the original.
      formDatas_ = other.formDatas_.Clone();
      messages_ = other.messages_.Clone();
      recordNotifications_ = other.recordNotifications_.Clone();
      formVersionList_ = other.formVersionList_.Clone();
      fileList_ = other.fileList_.Clone();
      formVersions_ = other.formVersions_.Clone();
      dictionaries_ = other.dictionaries_.Clone();
      mediaFiles_ = other.mediaFiles_.Clone();
      mediaAlbums_ = other.mediaAlbums_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XRecord Clone() {
      return new XRecord(this);
    }

    /// <summary>Field number for the "RecordIndex" field.</summary>
    public const int RecordIndexFieldNumber = 1;
    private global::Dalrinor.Protobuf.XRecordIndex recordIndex_ = null;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dalrinor.Protobuf.XRecordIndex RecordIndex {
      get { return recordIndex_; }
      set {
        recordIndex_ = value;
      }
    }

    /// <summary>Field number for the "FormDatas" field.</summary>
    public const int FormDatasFieldNumber = 2;
    /// <summary>
    /// Tag 18 is (2 &lt;&lt; 3) | 2; the next two codecs follow the same pattern, with 26 for field
    /// 3 and 34 for field 4.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XFormData> _repeated_formDatas_codec
        = pb::FieldCodec.ForMessage(18, global::Dalrinor.Protobuf.XFormData.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XFormData> formDatas_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XFormData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XFormData> FormDatas {
      get { return formDatas_; }
    }

    /// <summary>Field number for the "Messages" field.</summary>
    public const int MessagesFieldNumber = 3;
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XMessage> _repeated_messages_codec
        = pb::FieldCodec.ForMessage(26, global::Dalrinor.Protobuf.XMessage.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XMessage> messages_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XMessage>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XMessage> Messages {
      get { return messages_; }
    }

    /// <summary>Field number for the "RecordNotifications" field.</summary>
    public const int RecordNotificationsFieldNumber = 4;
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XRecordNotification> _repeated_recordNotifications_codec
        = pb::FieldCodec.ForMessage(34, global::Dalrinor.Protobuf.XRecordNotification.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XRecordNotification> recordNotifications_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XRecordNotification>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XRecordNotification> RecordNotifications {
      get { return recordNotifications_; }
    }

    /// <summary>Field number for the "FormVersionList" field.</summary>
    public const int FormVersionListFieldNumber = 5;
    /// <summary>
    /// Tag 42 is (5 &lt;&lt; 3) | 2, so the int list is written packed: one length-delimited record
    /// holding all values as varints, rather than one tag per value.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_formVersionList_codec
        = pb::FieldCodec.ForInt32(42);
    private readonly pbc::RepeatedField<int> formVersionList_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> FormVersionList {
      get { return formVersionList_; }
    }

    /// <summary>Field number for the "FileList" field.</summary>
    public const int FileListFieldNumber = 6;
    /// <summary>
    /// Tag 50 is (6 &lt;&lt; 3) | 2; each string becomes its own length-prefixed UTF-8 record.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_fileList_codec
        = pb::FieldCodec.ForString(50);
    private readonly pbc::RepeatedField<string> fileList_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> FileList {
      get { return fileList_; }
    }

    /// <summary>Field number for the "FormVersions" field.</summary>
    public const int FormVersionsFieldNumber = 7;
    /// <summary>
    /// Tag 58 is (7 &lt;&lt; 3) | 2; the codecs for fields 8, 9 and 10 use 66, 74 and 82 in the
    /// same way.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XFormVersion> _repeated_formVersions_codec
        = pb::FieldCodec.ForMessage(58, global::Dalrinor.Protobuf.XFormVersion.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XFormVersion> formVersions_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XFormVersion>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XFormVersion> FormVersions {
      get { return formVersions_; }
    }

    /// <summary>Field number for the "Dictionaries" field.</summary>
    public const int DictionariesFieldNumber = 8;
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XDictionary> _repeated_dictionaries_codec
        = pb::FieldCodec.ForMessage(66, global::Dalrinor.Protobuf.XDictionary.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XDictionary> dictionaries_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XDictionary>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XDictionary> Dictionaries {
      get { return dictionaries_; }
    }

    /// <summary>Field number for the "MediaFiles" field.</summary>
    public const int MediaFilesFieldNumber = 9;
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XMediaFile> _repeated_mediaFiles_codec
        = pb::FieldCodec.ForMessage(74, global::Dalrinor.Protobuf.XMediaFile.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile> mediaFiles_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile> MediaFiles {
      get { return mediaFiles_; }
    }

    /// <summary>Field number for the "MediaAlbums" field.</summary>
    public const int MediaAlbumsFieldNumber = 10;
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XAlbum> _repeated_mediaAlbums_codec
        = pb::FieldCodec.ForMessage(82, global::Dalrinor.Protobuf.XAlbum.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XAlbum> mediaAlbums_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XAlbum>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XAlbum> MediaAlbums {
      get { return mediaAlbums_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XRecord);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XRecord other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both null counts as equal; exactly one null counts as unequal.
      if (!object.Equals(RecordIndex, other.RecordIndex)) return false;
      if(!formDatas_.Equals(other.formDatas_)) return false;
      if(!messages_.Equals(other.messages_)) return false;
      if(!recordNotifications_.Equals(other.recordNotifications_)) return false;
      // Int values are compared one by one in order, so [1, 2] and [2, 1] differ.
      if(!formVersionList_.Equals(other.formVersionList_)) return false;
      if(!fileList_.Equals(other.fileList_)) return false;
      if(!formVersions_.Equals(other.formVersions_)) return false;
      if(!dictionaries_.Equals(other.dictionaries_)) return false;
      if(!mediaFiles_.Equals(other.mediaFiles_)) return false;
      if(!mediaAlbums_.Equals(other.mediaAlbums_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XOR of the present index's hash and every list's hash; lists are always included because
      // they are never null.
      int hash = 1;
      if (recordIndex_ != null) hash ^= RecordIndex.GetHashCode();
      hash ^= formDatas_.GetHashCode();
      hash ^= messages_.GetHashCode();
      hash ^= recordNotifications_.GetHashCode();
      hash ^= formVersionList_.GetHashCode();
      hash ^= fileList_.GetHashCode();
      hash ^= formVersions_.GetHashCode();
      hash ^= dictionaries_.GetHashCode();
      hash ^= mediaFiles_.GetHashCode();
      hash ^= mediaAlbums_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in ascending field number. Each list writes nothing when empty, so an instance
    /// with no index and empty lists writes zero bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (recordIndex_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(RecordIndex);
      }
      formDatas_.WriteTo(output, _repeated_formDatas_codec);
      messages_.WriteTo(output, _repeated_messages_codec);
      recordNotifications_.WriteTo(output, _repeated_recordNotifications_codec);
      // Writes the whole int list as one packed record; an empty list writes no tag and no length.
      formVersionList_.WriteTo(output, _repeated_formVersionList_codec);
      fileList_.WriteTo(output, _repeated_fileList_codec);
      formVersions_.WriteTo(output, _repeated_formVersions_codec);
      dictionaries_.WriteTo(output, _repeated_dictionaries_codec);
      mediaFiles_.WriteTo(output, _repeated_mediaFiles_codec);
      mediaAlbums_.WriteTo(output, _repeated_mediaAlbums_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // One tag byte plus the nested index's length prefix and size, matching the bytes WriteTo
      // produces.
      if (recordIndex_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RecordIndex);
      }
      size += formDatas_.CalculateSize(_repeated_formDatas_codec);
      size += messages_.CalculateSize(_repeated_messages_codec);
      size += recordNotifications_.CalculateSize(_repeated_recordNotifications_codec);
      // For the packed list this includes the tag, the length prefix and every value's varint,
      // e.g. values 1 and 300 give 1 + 1 + (1 + 2) = 5 bytes.
      size += formVersionList_.CalculateSize(_repeated_formVersionList_codec);
      size += fileList_.CalculateSize(_repeated_fileList_codec);
      size += formVersions_.CalculateSize(_repeated_formVersions_codec);
      size += dictionaries_.CalculateSize(_repeated_dictionaries_codec);
      size += mediaFiles_.CalculateSize(_repeated_mediaFiles_codec);
      size += mediaAlbums_.CalculateSize(_repeated_mediaAlbums_codec);
      return size;
    }

    /// <summary>
    /// Merges the index and appends every list; a null argument is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XRecord other) {
      if (other == null) {
        return;
      }
      if (other.recordIndex_ != null) {
        if (recordIndex_ == null) {
          recordIndex_ = new global::Dalrinor.Protobuf.XRecordIndex();
        }
        RecordIndex.MergeFrom(other.RecordIndex);
      }
      // Appends rather than replaces, so duplicates are kept and order is the existing elements
      // followed by the source's elements.
      formDatas_.Add(other.formDatas_);
      messages_.Add(other.messages_);
      recordNotifications_.Add(other.recordNotifications_);
      formVersionList_.Add(other.formVersionList_);
      fileList_.Add(other.fileList_);
      formVersions_.Add(other.formVersions_);
      dictionaries_.Add(other.dictionaries_);
      mediaFiles_.Add(other.mediaFiles_);
      mediaAlbums_.Add(other.mediaAlbums_);
    }

    /// <summary>
    /// Loops over tags as in XFormDesign. Each repeated-field case appends, and skipped tags are
    /// not kept.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            if (recordIndex_ == null) {
              recordIndex_ = new global::Dalrinor.Protobuf.XRecordIndex();
            }
            input.ReadMessage(recordIndex_);
            break;
          }
          case 18: {
            formDatas_.AddEntriesFrom(input, _repeated_formDatas_codec);
            break;
          }
          case 26: {
            messages_.AddEntriesFrom(input, _repeated_messages_codec);
            break;
          }
          case 34: {
            recordNotifications_.AddEntriesFrom(input, _repeated_recordNotifications_codec);
            break;
          }
          // Accepts both encodings of field 5: 42 is the packed form with wire type 2, and 40 is
          // (5 << 3) | 0, a single unpacked varint. AddEntriesFrom checks the tag to choose how to
          // read, so data from writers that do not pack still parses.
          case 42:
          case 40: {
            formVersionList_.AddEntriesFrom(input, _repeated_formVersionList_codec);
            break;
          }
          case 50: {
            fileList_.AddEntriesFrom(input, _repeated_fileList_codec);
            break;
          }
          case 58: {
            formVersions_.AddEntriesFrom(input, _repeated_formVersions_codec);
            break;
          }
          case 66: {
            dictionaries_.AddEntriesFrom(input, _repeated_dictionaries_codec);
            break;
          }
          case 74: {
            mediaFiles_.AddEntriesFrom(input, _repeated_mediaFiles_codec);
            break;
          }
          case 82: {
            mediaAlbums_.AddEntriesFrom(input, _repeated_mediaAlbums_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// A message of two int32 fields, one string and five bools; each has the proto3 default of 0, an
  /// empty string or false, and a field at its default is treated as unset.
  /// </summary>
  public sealed class XFeature : pb::IMessage<XFeature> {
    private static readonly pb::MessageParser<XFeature> _parser = new pb::MessageParser<XFeature>(() => new XFeature());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XFeature> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 in the same file descriptor.
      get { return global::Dalrinor.Protobuf.XInfrastructureReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XFeature() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XFeature(XFeature other) : this() {
      // Plain assignments are enough: ints and bools are values and strings are immutable.
      featureID_ = other.featureID_;
      key_ = other.key_;
      displayText_ = other.displayText_;
      view_ = other.view_;
      edit_ = other.edit_;
      create_ = other.create_;
      delete_ = other.delete_;
      execute_ = other.execute_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XFeature Clone() {
      return new XFeature(this);
    }

    /// <summary>Field number for the "FeatureID" field.</summary>
    public const int FeatureIDFieldNumber = 1;
    private int featureID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FeatureID {
      get { return featureID_; }
      set {
        featureID_ = value;
      }
    }

    /// <summary>Field number for the "Key" field.</summary>
    public const int KeyFieldNumber = 2;
    private int key_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Key {
      get { return key_; }
      set {
        key_ = value;
      }
    }

    /// <summary>Field number for the "DisplayText" field.</summary>
    public const int DisplayTextFieldNumber = 3;
    /// <summary>
    /// Starts empty and the setter rejects null, so displayText_ is never null and the .Length
    /// checks below cannot dereference null.
    /// </summary>
    private string displayText_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DisplayText {
      get { return displayText_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, naming "value" as the parameter.
        displayText_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "View" field.</summary>
    public const int ViewFieldNumber = 4;
    private bool view_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool View {
      get { return view_; }
      set {
        view_ = value;
      }
    }

    /// <summary>Field number for the "Edit" field.</summary>
    public const int EditFieldNumber = 5;
    private bool edit_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Edit {
      get { return edit_; }
      set {
        edit_ = value;
      }
    }

    /// <summary>Field number for the "Create" field.</summary>
    public const int CreateFieldNumber = 6;
    private bool create_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Create {
      get { return create_; }
      set {
        create_ = value;
      }
    }

    /// <summary>Field number for the "Delete" field.</summary>
    public const int DeleteFieldNumber = 7;
    private bool delete_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Delete {
      get { return delete_; }
      set {
        delete_ = value;
      }
    }

    /// <summary>Field number for the "Execute" field.</summary>
    public const int ExecuteFieldNumber = 8;
    private bool execute_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Execute {
      get { return execute_; }
      set {
        execute_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XFeature);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XFeature other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares by value; the string comparison is ordinal.
      if (FeatureID != other.FeatureID) return false;
      if (Key != other.Key) return false;
      if (DisplayText != other.DisplayText) return false;
      if (View != other.View) return false;
      if (Edit != other.Edit) return false;
      if (Create != other.Create) return false;
      if (Delete != other.Delete) return false;
      if (Execute != other.Execute) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Only non-default values are XORed in, so a field at its default adds nothing, just as it
      // adds no bytes when written.
      int hash = 1;
      if (FeatureID != 0) hash ^= FeatureID.GetHashCode();
      if (Key != 0) hash ^= Key.GetHashCode();
      if (DisplayText.Length != 0) hash ^= DisplayText.GetHashCode();
      if (View != false) hash ^= View.GetHashCode();
      if (Edit != false) hash ^= Edit.GetHashCode();
      if (Create != false) hash ^= Create.GetHashCode();
      if (Delete != false) hash ^= Delete.GetHashCode();
      if (Execute != false) hash ^= Execute.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Scalars at their default are not written, as proto3 allows, and a reader then sees the
    /// default anyway. Tags 8 and 16 are (1 &lt;&lt; 3) | 0 and (2 &lt;&lt; 3) | 0, the varint wire
    /// type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (FeatureID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(FeatureID);
      }
      if (Key != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Key);
      }
      if (DisplayText.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(DisplayText);
      }
      // Tags 32, 40, 48, 56 and 64 are fields 4 to 8 with wire type 0; a true bool is written as
      // the single varint byte 1.
      if (View != false) {
        output.WriteRawTag(32);
        output.WriteBool(View);
      }
      if (Edit != false) {
        output.WriteRawTag(40);
        output.WriteBool(Edit);
      }
      if (Create != false) {
        output.WriteRawTag(48);
        output.WriteBool(Create);
      }
      if (Delete != false) {
        output.WriteRawTag(56);
        output.WriteBool(Delete);
      }
      if (Execute != false) {
        output.WriteRawTag(64);
        output.WriteBool(Execute);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // ComputeInt32Size gives the varint length: 1 byte for 0 to 127, 2 for 128 to 16383, and 10
      // for a negative value, which is sign-extended to 64 bits. For FeatureID 300 this field adds
      // 1 + 2 = 3 bytes.
      if (FeatureID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FeatureID);
      }
      if (Key != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Key);
      }
      if (DisplayText.Length != 0) {
        // ComputeStringSize counts the UTF-8 byte length plus its varint length prefix; "abc"
        // gives 1 + 3 = 4, so 5 with the tag.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DisplayText);
      }
      if (View != false) {
        // One tag byte plus one value byte, because only true is ever written.
        size += 1 + 1;
      }
      if (Edit != false) {
        size += 1 + 1;
      }
      if (Create != false) {
        size += 1 + 1;
      }
      if (Delete != false) {
        size += 1 + 1;
      }
      if (Execute != false) {
        size += 1 + 1;
      }
      return size;
    }

    /// <summary>
    /// Copies only non-default values, so a merge can never reset a field: with View true here and
    /// false in the source, View stays true. A null argument is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XFeature other) {
      if (other == null) {
        return;
      }
      if (other.FeatureID != 0) {
        FeatureID = other.FeatureID;
      }
      if (other.Key != 0) {
        Key = other.Key;
      }
      if (other.DisplayText.Length != 0) {
        DisplayText = other.DisplayText;
      }
      if (other.View != false) {
        View = other.View;
      }
      if (other.Edit != false) {
        Edit = other.Edit;
      }
      if (other.Create != false) {
        Create = other.Create;
      }
      if (other.Delete != false) {
        Delete = other.Delete;
      }
      if (other.Execute != false) {
        Execute = other.Execute;
      }
    }

    /// <summary>
    /// Later occurrences of a scalar overwrite earlier ones, so the last value in the stream wins;
    /// unknown or mismatched tags are skipped and dropped.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            FeatureID = input.ReadInt32();
            break;
          }
          case 16: {
            Key = input.ReadInt32();
            break;
          }
          case 26: {
            // ReadString decodes UTF-8 and never returns null, so the setter's null check passes.
            DisplayText = input.ReadString();
            break;
          }
          case 32: {
            View = input.ReadBool();
            break;
          }
          case 40: {
            Edit = input.ReadBool();
            break;
          }
          case 48: {
            Create = input.ReadBool();
            break;
          }
          case 56: {
            Delete = input.ReadBool();
            break;
          }
          case 64: {
            Execute = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
