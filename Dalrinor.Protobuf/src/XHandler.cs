/*
 * Holds one handler record as a protocol buffers message with seven scalar fields (two ints, four
 * strings, one long) and converts it to and from the protobuf binary format. WriteTo and
 * CalculateSize must agree byte for byte, since the library sizes the output buffer with
 * CalculateSize before calling WriteTo. Both skip any field left at its default of 0 or the empty
 * string. Parsing goes through Parser, which builds an empty instance and fills it with
 * MergeFrom(CodedInputStream). The raw tags hard-coded in WriteTo and in the reader's switch must
 * stay in step with the field-number constants.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Message for one handler entry.
  /// </summary>
  public sealed class XHandler : pb::IMessage<XHandler> {
    /// <summary>
    /// One shared parser whose factory supplies a fresh, empty XHandler; parsing then fills that
    /// instance through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<XHandler> _parser = new pb::MessageParser<XHandler>(() => new XHandler());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XHandler> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the message up at position 13 in the shared descriptor's message list, so this index
      // must match where the message sits in that descriptor.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XHandler() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XHandler(XHandler other) : this() {
      // Copies the fields directly and bypasses the setters' null checks. Strings are immutable,
      // so sharing the references still leaves the copy independent of the source.
      handlerID_ = other.handlerID_;
      name_ = other.name_;
      parentHandler_ = other.parentHandler_;
      responsiblePerson_ = other.responsiblePerson_;
      description_ = other.description_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XHandler Clone() {
      return new XHandler(this);
    }

    /// <summary>Field number for the "HandlerID" field.</summary>
    public const int HandlerIDFieldNumber = 1;
    /// <summary>
    /// Zero is both the default and the "not set" state: a zero HandlerID is never written to the
    /// stream and never merged.
    /// </summary>
    private int handlerID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int HandlerID {
      get { return handlerID_; }
      set {
        handlerID_ = value;
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Name {
      get { return name_; }
      set {
        // Throws ArgumentNullException on null. An unset string is the empty string instead, and
        // every Length != 0 test below relies on this field never being null.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ParentHandler" field.</summary>
    public const int ParentHandlerFieldNumber = 3;
    private int parentHandler_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int ParentHandler {
      get { return parentHandler_; }
      set {
        parentHandler_ = value;
      }
    }

    /// <summary>Field number for the "ResponsiblePerson" field.</summary>
    public const int ResponsiblePersonFieldNumber = 4;
    private string responsiblePerson_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ResponsiblePerson {
      get { return responsiblePerson_; }
      set {
        responsiblePerson_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 5;
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 6;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 7;
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      // An argument that is not an XHandler becomes null through the as-cast, so it compares
      // unequal.
      return Equals(other as XHandler);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XHandler other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares field by field; string != compares contents ordinally, not references.
      if (HandlerID != other.HandlerID) return false;
      if (Name != other.Name) return false;
      if (ParentHandler != other.ParentHandler) return false;
      if (ResponsiblePerson != other.ResponsiblePerson) return false;
      if (Description != other.Description) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. Skipping defaults keeps the
      // hash consistent with Equals, because equal messages have the same non-default fields.
      int hash = 1;
      if (HandlerID != 0) hash ^= HandlerID.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (ParentHandler != 0) hash ^= ParentHandler.GetHashCode();
      if (ResponsiblePerson.Length != 0) hash ^= ResponsiblePerson.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging; this is not the serialized form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes fields in ascending field-number order and only when they differ from the default,
      // so an untouched XHandler writes zero bytes.
      if (HandlerID != 0) {
        // A raw tag is (field number << 3) | wire type: 8 is field 1 as a varint (type 0), 18 is
        // field 2 length-delimited (type 2), and so on up to 56 for field 7 as a varint.
        output.WriteRawTag(8);
        output.WriteInt32(HandlerID);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (ParentHandler != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ParentHandler);
      }
      if (ResponsiblePerson.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(ResponsiblePerson);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Description);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(56);
        output.WriteInt64(LastEditDate);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Mirrors WriteTo. Each field adds one tag byte, since every field number is below 16, plus
      // its payload. For example, HandlerID = 300 adds 1 + 2 = 3 bytes, and Name = "abc" adds 1 +
      // 1 length byte + 3 = 5. A negative int32 costs a 10-byte varint.
      int size = 0;
      if (HandlerID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HandlerID);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (ParentHandler != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ParentHandler);
      }
      if (ResponsiblePerson.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ResponsiblePerson);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XHandler other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never clear a field back to 0 or the
      // empty string. To reset a field, assign it directly.
      if (other.HandlerID != 0) {
        HandlerID = other.HandlerID;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.ParentHandler != 0) {
        ParentHandler = other.ParentHandler;
      }
      if (other.ResponsiblePerson.Length != 0) {
        ResponsiblePerson = other.ResponsiblePerson;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, or at the limit of an enclosing message, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Skips unknown tags without keeping them, including a known field number sent with
            // another wire type. Writing the message back out therefore drops them.
            input.SkipLastField();
            break;
          case 8: {
            // If a field occurs more than once, each read overwrites the last, so the final
            // occurrence wins.
            HandlerID = input.ReadInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            ParentHandler = input.ReadInt32();
            break;
          }
          case 34: {
            ResponsiblePerson = input.ReadString();
            break;
          }
          case 42: {
            Description = input.ReadString();
            break;
          }
          case 50: {
            LastEditBy = input.ReadString();
            break;
          }
          case 56: {
            LastEditDate = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
