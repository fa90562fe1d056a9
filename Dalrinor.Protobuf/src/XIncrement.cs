/*
 * Holds IncrementID, FormID, ControlID and Seed as a protobuf message and converts them to and
 * from the protobuf wire format. Parser creates an empty instance and fills it through
 * MergeFrom(CodedInputStream). WriteTo and CalculateSize visit the same fields in field-number
 * order and both skip any field at its default of 0 or empty string, so the size reported matches
 * the bytes written. Equals, GetHashCode, Clone and MergeFrom(XIncrement) cover the same four
 * fields. A field left at its default cannot be told apart from one set to that default.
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
  ///Increment paradigm
  /// </summary>
  public sealed class XIncrement : pb::IMessage<XIncrement> {
    private static readonly pb::MessageParser<XIncrement> _parser = new pb::MessageParser<XIncrement>(() => new XIncrement());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XIncrement> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 21 in the shared descriptor's message list; it has to match this message's position
      // there, or reflection and JSON formatting would use another message's field layout.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[21]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XIncrement() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XIncrement(XIncrement other) : this() {
      // A plain field copy; sharing the FormID string is harmless because .NET strings are
      // immutable, so Clone gives an independent message.
      incrementID_ = other.incrementID_;
      formID_ = other.formID_;
      controlID_ = other.controlID_;
      seed_ = other.seed_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XIncrement Clone() {
      return new XIncrement(this);
    }

    public const int IncrementIDFieldNumber = 1;
    private int incrementID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int IncrementID {
      get { return incrementID_; }
      set {
        incrementID_ = value;
      }
    }

    public const int FormIDFieldNumber = 2;
    private string formID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FormID {
      get { return formID_; }
      set {
        // Null throws here, so formID_ is never null and the Length checks below need no null
        // test; assign an empty string to clear it.
        formID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ControlIDFieldNumber = 3;
    private int controlID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ControlID {
      get { return controlID_; }
      set {
        controlID_ = value;
      }
    }

    public const int SeedFieldNumber = 4;
    private int seed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Seed {
      get { return seed_; }
      set {
        seed_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XIncrement);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XIncrement other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (IncrementID != other.IncrementID) return false;
      if (FormID != other.FormID) return false;
      if (ControlID != other.ControlID) return false;
      if (Seed != other.Seed) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so messages that Equals accepts hash
      // alike; IncrementID 3 with the rest at default gives 1 ^ 3 = 2.
      int hash = 1;
      if (IncrementID != 0) hash ^= IncrementID.GetHashCode();
      if (FormID.Length != 0) hash ^= FormID.GetHashCode();
      if (ControlID != 0) hash ^= ControlID.GetHashCode();
      if (Seed != 0) hash ^= Seed.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (IncrementID != 0) {
        // Tag 8 is field 1 shifted left three bits with wire type 0 (varint); likewise 18 = 2<<3|2
        // for the length-delimited string, 24 = 3<<3|0 and 32 = 4<<3|0.
        output.WriteRawTag(8);
        output.WriteInt32(IncrementID);
      }
      if (FormID.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(FormID);
      }
      if (ControlID != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ControlID);
      }
      if (Seed != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Seed);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (IncrementID != 0) {
        // One tag byte, enough for any field number below 16, plus the varint; a negative Int32
        // such as -1 takes ten bytes, so it adds 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IncrementID);
      }
      if (FormID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FormID);
      }
      if (ControlID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ControlID);
      }
      if (Seed != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Seed);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XIncrement other) {
      if (other == null) {
        return;
      }
      // Only non-default source values overwrite, so other can never reset a field to 0 or empty:
      // merging {IncrementID 0, Seed 7} into {IncrementID 5} leaves IncrementID 5 and sets Seed 7.
      if (other.IncrementID != 0) {
        IncrementID = other.IncrementID;
      }
      if (other.FormID.Length != 0) {
        FormID = other.FormID;
      }
      if (other.ControlID != 0) {
        ControlID = other.ControlID;
      }
      if (other.Seed != 0) {
        Seed = other.Seed;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop; a field that appears twice keeps
      // the last value read.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags, including a known field number sent with a different wire type, are
            // skipped and not stored, so they are dropped if the message is written out again.
            input.SkipLastField();
            break;
          case 8: {
            IncrementID = input.ReadInt32();
            break;
          }
          case 18: {
            FormID = input.ReadString();
            break;
          }
          case 24: {
            ControlID = input.ReadInt32();
            break;
          }
          case 32: {
            Seed = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
