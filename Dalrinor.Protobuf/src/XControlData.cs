/*
 * Holds one control's data as a protocol buffer message: an integer control ID, a string value,
 * and three lists of file, item and media messages. WriteTo and CalculateSize encode only the
 * non-default scalars, plus every list entry. MergeFrom reads those fields back from a stream.
 * Clone, Equals and GetHashCode treat all five fields as the message's state. The static Parser
 * builds an empty instance and fills it through MergeFrom.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

#region Messages
public sealed class XControlData : pb::IMessage<XControlData> {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<XControlData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // The schema entry at index 1 among the message types of the XFormDataReflection descriptor.
    get { return global::Dalrinor.Protobuf.XFormDataReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }
  
  /// <summary>
  /// The factory gives the parser a fresh empty message, which it then fills from the input.
  /// </summary>
  private static readonly pb::MessageParser<XControlData> _parser = new pb::MessageParser<XControlData>(() => new XControlData());

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public XControlData() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public XControlData(XControlData other) : this() {
    controlID_ = other.controlID_;
    value_ = other.value_;
    // The lists are cloned so that the copy and the source never share a list instance, and adding
    // to one leaves the other unchanged. The ID and the immutable string are plain assignments.
    files_ = other.files_.Clone();
    items_ = other.items_.Clone();
    medias_ = other.medias_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public XControlData Clone() {
    return new XControlData(this);
  }

  public const int ControlIDFieldNumber = 1;
  private int controlID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int ControlID {
    get { return controlID_; }
    set {
      controlID_ = value;
    }
  }

  public const int ValueFieldNumber = 2;
  private string value_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string Value {
    get { return value_; }
    set {
      // A null value throws here, so Value is never null, and the Length checks in the other
      // methods can rely on that.
      value_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int FilesFieldNumber = 3;
  private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XFile> _repeated_files_codec
      = pb::FieldCodec.ForMessage(26, global::Dalrinor.Protobuf.XFile.Parser);
  private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XFile> files_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XFile>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<global::Dalrinor.Protobuf.XFile> Files {
    get { return files_; }
  }

  public const int ItemsFieldNumber = 4;
  private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XItem> _repeated_items_codec
      = pb::FieldCodec.ForMessage(34, global::Dalrinor.Protobuf.XItem.Parser);
  private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XItem> items_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XItem>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<global::Dalrinor.Protobuf.XItem> Items {
    get { return items_; }
  }

  public const int MediasFieldNumber = 5;
  private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XMediaFile> _repeated_medias_codec
      = pb::FieldCodec.ForMessage(42, global::Dalrinor.Protobuf.XMediaFile.Parser);
  private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile> medias_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile> Medias {
    get { return medias_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as XControlData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(XControlData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (ControlID != other.ControlID) return false;
    if (Value != other.Value) return false;
    // RepeatedField equality compares the lists element by element and in order, so the same
    // entries in a different order count as unequal.
    if(!files_.Equals(other.files_)) return false;
    if(!items_.Equals(other.items_)) return false;
    if(!medias_.Equals(other.medias_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // Zero and empty scalars are left out of the hash, so a message holding only defaults hashes
    // like a new one. This keeps the hash consistent with Equals.
    if (ControlID != 0) hash ^= ControlID.GetHashCode();
    if (Value.Length != 0) hash ^= Value.GetHashCode();
    hash ^= files_.GetHashCode();
    hash ^= items_.GetHashCode();
    hash ^= medias_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (ControlID != 0) {
      // Tag 8 is field 1 with the varint wire type. Tag 18 below is field 2 with the
      // length-delimited wire type.
      output.WriteRawTag(8);
      output.WriteInt32(ControlID);
    }
    if (Value.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Value);
    }
    files_.WriteTo(output, _repeated_files_codec);
    items_.WriteTo(output, _repeated_items_codec);
    medias_.WriteTo(output, _repeated_medias_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (ControlID != 0) {
      // Each scalar costs one tag byte plus its payload. For example, ControlID 5 takes 1 + 1 = 2
      // bytes, and a negative ID takes 1 + 10 bytes. A Value of "ab" takes 1 + (1 length byte + 2)
      // = 4 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ControlID);
    }
    if (Value.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Value);
    }
    size += files_.CalculateSize(_repeated_files_codec);
    size += items_.CalculateSize(_repeated_items_codec);
    size += medias_.CalculateSize(_repeated_medias_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(XControlData other) {
    if (other == null) {
      return;
    }
    // Only non-default scalars overwrite the current ones, so a merge can never reset ControlID to
    // 0 or Value to empty. The lists are appended to, not replaced.
    if (other.ControlID != 0) {
      ControlID = other.ControlID;
    }
    if (other.Value.Length != 0) {
      Value = other.Value;
    }
    files_.Add(other.files_);
    items_.Add(other.items_);
    medias_.Add(other.medias_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. If a scalar tag repeats, the
    // last value read wins.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unknown tags are skipped and not kept, so they are absent when the message is written
          // out again.
          input.SkipLastField();
          break;
        case 8: {
          ControlID = input.ReadInt32();
          break;
        }
        case 18: {
          Value = input.ReadString();
          break;
        }
        case 26: {
          // Each occurrence of tag 26 carries one length-delimited file entry, which is appended
          // in stream order.
          files_.AddEntriesFrom(input, _repeated_files_codec);
          break;
        }
        case 34: {
          items_.AddEntriesFrom(input, _repeated_items_codec);
          break;
        }
        case 42: {
          medias_.AddEntriesFrom(input, _repeated_medias_codec);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
