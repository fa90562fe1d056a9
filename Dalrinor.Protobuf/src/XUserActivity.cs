/*
 * Holds a FormID string, a RecordID integer, a TempRecordID string and an ordered list of
 * XUserActivityEvent entries, and converts them to and from the protobuf binary wire format.
 * Parser creates an empty instance and fills it through MergeFrom(CodedInputStream), which appends
 * events through _repeated_events_codec; WriteTo uses the same codec when writing. Callers size
 * buffers with CalculateSize before calling WriteTo, so the two must change together. Scalar
 * fields left at their defaults (empty string, zero) are never written, so after a round trip they
 * read back as those same defaults.
 */
#pragma warning disable CS1591, CS0612, CS3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  public sealed class XUserActivity : pb::IMessage<XUserActivity> {
    /// <summary>
    /// The factory gives each parse a fresh empty message, which is then filled by
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<XUserActivity> _parser = new pb::MessageParser<XUserActivity>(() => new XUserActivity());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XUserActivity> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this type's descriptor by position from SharedReflection; ToString's JSON output
      // goes through it.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[34]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserActivity() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserActivity(XUserActivity other) : this() {
      formID_ = other.formID_;
      recordID_ = other.recordID_;
      tempRecordID_ = other.tempRecordID_;
      // The strings can be shared because they are immutable, but the list is cloned, so adding to
      // or removing from the copy's Events leaves the original's list unchanged.
      events_ = other.events_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUserActivity Clone() {
      return new XUserActivity(this);
    }

    /// <summary>Field number for the "FormID" field.</summary>
    public const int FormIDFieldNumber = 1;
    private string formID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FormID {
      get { return formID_; }
      set {
        // Rejecting null keeps FormID non-null, so the Length checks in WriteTo, CalculateSize,
        // GetHashCode and MergeFrom cannot throw.
        formID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RecordID" field.</summary>
    public const int RecordIDFieldNumber = 2;
    private int recordID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RecordID {
      get { return recordID_; }
      set {
        recordID_ = value;
      }
    }

    /// <summary>Field number for the "TempRecordID" field.</summary>
    public const int TempRecordIDFieldNumber = 3;
    private string tempRecordID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TempRecordID {
      get { return tempRecordID_; }
      set {
        tempRecordID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Events" field.</summary>
    public const int EventsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with wire type 2 (length-delimited): (4 &lt;&lt; 3) | 2 = 34, the same
    /// value MergeFrom matches for events.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XUserActivityEvent> _repeated_events_codec
        = pb::FieldCodec.ForMessage(34, global::Dalrinor.Protobuf.XUserActivityEvent.Parser);
    /// <summary>
    /// There is no setter, so callers change the contents in place, and MergeFrom appends to this
    /// list instead of replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XUserActivityEvent> events_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XUserActivityEvent>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XUserActivityEvent> Events {
      get { return events_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XUserActivity);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XUserActivity other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (FormID != other.FormID) return false;
      if (RecordID != other.RecordID) return false;
      if (TempRecordID != other.TempRecordID) return false;
      // The lists are compared element by element in order, so the same events in a different
      // order make the messages unequal.
      if(!events_.Equals(other.events_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (FormID.Length != 0) hash ^= FormID.GetHashCode();
      if (RecordID != 0) hash ^= RecordID.GetHashCode();
      if (TempRecordID.Length != 0) hash ^= TempRecordID.GetHashCode();
      hash ^= events_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 10 is (1 << 3) | 2, field 1 as a length-delimited string. An empty FormID writes
      // nothing, which a reader cannot tell apart from an absent field.
      if (FormID.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(FormID);
      }
      if (RecordID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(RecordID);
      }
      if (TempRecordID.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(TempRecordID);
      }
      // Each event is written as its own tag-34 entry followed by its length and bytes; an empty
      // list writes nothing.
      events_.WriteTo(output, _repeated_events_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (FormID.Length != 0) {
        // The 1 is the one-byte tag, and ComputeStringSize includes the length prefix, so FormID
        // "abc" costs 1 + (1 + 3) = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FormID);
      }
      if (RecordID != 0) {
        // RecordID 300 needs a two-byte varint, giving 1 + 2 = 3 bytes; a negative value takes ten
        // bytes because int32 is sign-extended on the wire.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordID);
      }
      if (TempRecordID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TempRecordID);
      }
      size += events_.CalculateSize(_repeated_events_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XUserActivity other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to empty or zero.
      if (other.FormID.Length != 0) {
        FormID = other.FormID;
      }
      if (other.RecordID != 0) {
        RecordID = other.RecordID;
      }
      if (other.TempRecordID.Length != 0) {
        TempRecordID = other.TempRecordID;
      }
      // Events from other are added after the existing ones.
      events_.Add(other.events_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; if a scalar tag repeats,
      // the later value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags this class does not know are skipped and dropped, so they are absent if the
            // message is written again.
            input.SkipLastField();
            break;
          case 10: {
            FormID = input.ReadString();
            break;
          }
          case 16: {
            RecordID = input.ReadInt32();
            break;
          }
          case 26: {
            TempRecordID = input.ReadString();
            break;
          }
          case 34: {
            // Each tag-34 entry parses one event and appends it, so events keep the order in which
            // they appear in the input.
            events_.AddEntriesFrom(input, _repeated_events_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
