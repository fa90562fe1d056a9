/*
 * Holds one EXIF entry as three strings, Directory, Name and Description, in a Google.Protobuf
 * message, and converts it to and from the binary wire format. All three fields are
 * length-delimited. Each one is skipped by writing, sizing, hashing and merging when it is empty,
 * so an empty string and an absent field are the same on the wire. The setters reject null, so
 * Length can always be read.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Message for one EXIF entry of a media file.
  /// </summary>
  public sealed class XExifItem : pb::IMessage<XExifItem> {
    /// <summary>
    /// A single parser, shared by all callers, creates an empty XExifItem for every parse.
    /// </summary>
    private static readonly pb::MessageParser<XExifItem> _parser = new pb::MessageParser<XExifItem>(() => new XExifItem());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XExifItem> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // The index picks this message's entry in SharedReflection.Descriptor and has to follow that
      // list's order.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[49]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XExifItem() {
    }

    /// <summary>
    /// Copies the three string references, which is enough for an independent copy because strings
    /// cannot change.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XExifItem(XExifItem other) : this() {
      directory_ = other.directory_;
      name_ = other.name_;
      description_ = other.description_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XExifItem Clone() {
      return new XExifItem(this);
    }

    /// <summary>Field number for the "Directory" field.</summary>
    public const int DirectoryFieldNumber = 1;
    /// <summary>
    /// Starts empty and the setter refuses null, so Directory is always a real string.
    /// </summary>
    private string directory_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Directory {
      get { return directory_; }
      set {
        // Assigning null throws ArgumentNullException. Use the empty string to clear the field.
        directory_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 3;
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as XExifItem);
    }

    /// <summary>
    /// Two items are equal when all three strings match by ordinal comparison. A null argument is
    /// never equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XExifItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Directory != other.Directory) return false;
      if (Name != other.Name) return false;
      if (Description != other.Description) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // XORs string hashes into a start value of 1. The same text in two fields cancels out:
      // Directory "A" with Name "A" hashes to 1, like an all-empty item, and Equals still
      // separates them.
      int hash = 1;
      if (Directory.Length != 0) hash ^= Directory.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Each field uses wire type 2, so the tags are 1*8+2 = 10, 2*8+2 = 18 and 3*8+2 = 26. Empty
    /// strings are left out.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Directory.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Directory);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Description);
      }
    }

    /// <summary>
    /// ComputeStringSize counts a varint length prefix plus the UTF-8 bytes. For example, Name
    /// "ISO" adds 1 tag + 1 length + 3 bytes = 5.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Directory.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Directory);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      return size;
    }

    /// <summary>
    /// Non-empty strings in other replace the current values. Empty ones leave them alone, and a
    /// null source changes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XExifItem other) {
      if (other == null) {
        return;
      }
      if (other.Directory.Length != 0) {
        Directory = other.Directory;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until 0. Unknown tags are skipped and not kept, and a repeated field keeps its
      // last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            Directory = input.ReadString();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 26: {
            Description = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
