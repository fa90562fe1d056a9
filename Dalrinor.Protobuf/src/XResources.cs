/*
 * Holds one language's text resources as a proto3 message: a language code, a name and an ordered
 * list of XKeyValuePair entries. Its descriptor comes from XFormVersionReflection rather than
 * SharedReflection. The list is exposed as a read-only property and is changed in place. WriteTo
 * and MergeFrom(CodedInputStream) treat the list as repeated field 2, writing or appending one
 * entry per occurrence.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Message for the text resources of one language.
  /// </summary>
  public sealed class XResources : pb::IMessage<XResources> {
    private static readonly pb::MessageParser<XResources> _parser = new pb::MessageParser<XResources>(() => new XResources());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XResources> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 5 in XFormVersionReflection's descriptor must point at this message, or reflection
      // and JSON formatting would describe the wrong fields.
      get { return global::Dalrinor.Protobuf.XFormVersionReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XResources() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XResources(XResources other) : this() {
      languageID_ = other.languageID_;
      name_ = other.name_;
      // The list is cloned, not shared, so adding to or removing from the copy's ResourceValues
      // leaves the original's list untouched.
      resourceValues_ = other.resourceValues_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XResources Clone() {
      return new XResources(this);
    }

    /// <summary>Field number for the "LanguageID" field.</summary>
    public const int LanguageIDFieldNumber = 1;
    private string languageID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string LanguageID {
      get { return languageID_; }
      set {
        languageID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 3;
    /// <summary>
    /// Declared before ResourceValues but numbered 3, so on the wire it follows the list: WriteTo
    /// emits fields 1, 2 and 3 in number order.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ResourceValues" field.</summary>
    public const int ResourceValuesFieldNumber = 2;
    /// <summary>
    /// Codec for the repeated messages. Tag 18 is field 2 with wire type 2 (2*8+2); each entry is
    /// length-prefixed and parsed with XKeyValuePair.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XKeyValuePair> _repeated_resourceValues_codec
        = pb::FieldCodec.ForMessage(18, global::Dalrinor.Protobuf.XKeyValuePair.Parser);
    /// <summary>
    /// The list is readonly and created up front, so ResourceValues is never null and callers edit
    /// its contents rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XKeyValuePair> resourceValues_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XKeyValuePair>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XKeyValuePair> ResourceValues {
      get { return resourceValues_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as XResources);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XResources other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (LanguageID != other.LanguageID) return false;
      if (Name != other.Name) return false;
      // RepeatedField equality compares entries pairwise in order, so the same pairs in a
      // different order make two resource sets unequal.
      if(!resourceValues_.Equals(other.resourceValues_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (LanguageID.Length != 0) hash ^= LanguageID.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      // The list's hash is always mixed in, even when the list is empty, unlike the string fields,
      // which count only when non-empty.
      hash ^= resourceValues_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (LanguageID.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(LanguageID);
      }
      // Writes one tag-18 record per entry and none for an empty list. It sits between fields 1
      // and 3, which keeps the output in field-number order.
      resourceValues_.WriteTo(output, _repeated_resourceValues_codec);
      if (Name.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Name);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (LanguageID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LanguageID);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      // The codec-based size already includes each entry's tag and length prefix, so no extra 1 is
      // added here.
      size += resourceValues_.CalculateSize(_repeated_resourceValues_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XResources other) {
      if (other == null) {
        return;
      }
      if (other.LanguageID.Length != 0) {
        LanguageID = other.LanguageID;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      // Appends the other list's entries instead of replacing them, so merging the same source
      // twice leaves every pair in the list twice.
      resourceValues_.Add(other.resourceValues_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            LanguageID = input.ReadString();
            break;
          }
          case 18: {
            // Each tag-18 record adds one entry, so entries accumulate across the stream, rather
            // than the last one winning as it does for LanguageID and Name.
            resourceValues_.AddEntriesFrom(input, _repeated_resourceValues_codec);
            break;
          }
          case 26: {
            Name = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
