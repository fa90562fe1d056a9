/*
 * Defines two protobuf message classes, one for an appointment and one for an appointment type,
 * each holding only scalar fields that are read and written in the protobuf binary wire format.
 * Serialization goes through WriteTo, with CalculateSize giving the exact byte count of the same
 * output, and parsing goes through the static Parser, which creates an empty instance and fills it
 * with MergeFrom(CodedInputStream). Across WriteTo, CalculateSize, GetHashCode and
 * MergeFrom(message), a field holding its default (0, empty string or false) is treated as unset
 * and skipped. Reflection descriptors for both classes come from SharedReflection, selected by
 * position in its message list.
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
  /// Holds fifteen scalar fields numbered 1 to 15, each with a FieldNumber constant, a private
  /// backing field and a public property; every member below handles them in the same field-number
  /// order.
  /// </summary>
  public sealed class XAppointment : pb::IMessage<XAppointment> {
    /// <summary>
    /// The parser's factory returns a fresh all-default instance, which the parser then fills from
    /// input, so parsing empty input gives a message whose fields are all defaults.
    /// </summary>
    private static readonly pb::MessageParser<XAppointment> _parser = new pb::MessageParser<XAppointment>(() => new XAppointment());

    /// <summary>
    /// Field numbers are each field's identity on the wire: the tags in WriteTo and MergeFrom are
    /// derived from them, so data written with one number is read back only by a case using the
    /// same number.
    /// </summary>
    public const int AppointmentIDFieldNumber = 1;
    private int appointmentID_;
    public int AppointmentID {
      get { return appointmentID_; }
      set {
        appointmentID_ = value;
      }
    }

    public const int TempAppointmentIDFieldNumber = 2;
    /// <summary>
    /// String fields start as "" rather than null, and the setters reject null, so the code
    /// elsewhere can test Length without a null check; an empty string counts as unset and is never
    /// written.
    /// </summary>
    private string tempAppointmentID_ = "";
    public string TempAppointmentID {
      get { return tempAppointmentID_; }
      set {
        // CheckNotNull throws ArgumentNullException for null and otherwise returns the value, so a
        // null assignment leaves the old value in place.
        tempAppointmentID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int AppointmentTypeIDFieldNumber = 3;
    private int appointmentTypeID_;
    public int AppointmentTypeID {
      get { return appointmentTypeID_; }
      set {
        appointmentTypeID_ = value;
      }
    }

    public const int LocationIDFieldNumber = 4;
    private int locationID_;
    public int LocationID {
      get { return locationID_; }
      set {
        locationID_ = value;
      }
    }

    public const int SubjectFieldNumber = 5;
    private string subject_ = "";
    public string Subject {
      get { return subject_; }
      set {
        subject_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int StartFieldNumber = 6;
    /// <summary>
    /// Start, End and LastEditDate are 64-bit values written as varints, so a small positive value
    /// takes one or two bytes while a negative one takes ten.
    /// </summary>
    private long start_;
    public long Start {
      get { return start_; }
      set {
        start_ = value;
      }
    }

    public const int EndFieldNumber = 7;
    private long end_;
    public long End {
      get { return end_; }
      set {
        end_ = value;
      }
    }

    public const int RecurrenceRuleFieldNumber = 8;
    private string recurrenceRule_ = "";
    public string RecurrenceRule {
      get { return recurrenceRule_; }
      set {
        recurrenceRule_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int RecurrenceParentIDFieldNumber = 9;
    private int recurrenceParentID_;
    public int RecurrenceParentID {
      get { return recurrenceParentID_; }
      set {
        recurrenceParentID_ = value;
      }
    }

    public const int DescriptionFieldNumber = 10;
    private string description_ = "";
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ColorFieldNumber = 11;
    private string color_ = "";
    public string Color {
      get { return color_; }
      set {
        color_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int OutlookIDFieldNumber = 12;
    private string outlookID_ = "";
    public string OutlookID {
      get { return outlookID_; }
      set {
        outlookID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int FormIDFieldNumber = 13;
    private string formID_ = "";
    public string FormID {
      get { return formID_; }
      set {
        formID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int LastEditByFieldNumber = 14;
    private string lastEditBy_ = "";
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int LastEditDateFieldNumber = 15;
    private long lastEditDate_;
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>
    /// The parser for the messages defined in this file.
    /// </summary>
    public static pb::MessageParser<XAppointment> Parser { get { return _parser; } }

    /// <summary>
    /// Descriptor for this message
    /// </summary>
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by its position in the shared descriptor's message list;
      // JsonFormatter and other reflection users get field names and types through it.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[8]; }
    }

    /// <summary>
    /// Explicit interface implementation so code holding only an IMessage reaches the same static
    /// descriptor.
    /// </summary>
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    
      /// <summary>
      /// Constructs a new <see cref="XAppointment"/> message.
      /// </summary>
      public XAppointment() {
      }

      /// <summary>
      /// Constructs a new <see cref="XAppointment"/> message from a source message.
      /// </summary>
      public XAppointment(XAppointment other) : this() {
        // Copies every backing field directly, bypassing the setters; the strings are shared by
        // reference, which cannot leak later changes because .NET strings are immutable. Clone
        // depends on this constructor.
        appointmentID_ = other.appointmentID_;
        tempAppointmentID_ = other.tempAppointmentID_;
        appointmentTypeID_ = other.appointmentTypeID_;
        locationID_ = other.locationID_;
        subject_ = other.subject_;
        start_ = other.start_;
        end_ = other.end_;
        recurrenceRule_ = other.recurrenceRule_;
        recurrenceParentID_ = other.recurrenceParentID_;
        description_ = other.description_;
        color_ = other.color_;
        outlookID_ = other.outlookID_;
        formID_ = other.formID_;
        lastEditBy_ = other.lastEditBy_;
        lastEditDate_ = other.lastEditDate_;
      }
      public XAppointment Clone() {
        return new XAppointment(this);
      }


      /// <summary>
      /// The as cast turns null or an object of another type into null, which the typed Equals
      /// answers with false.
      /// </summary>
      public override bool Equals(object other) {
        return Equals(other as XAppointment);
      }

      public bool Equals(XAppointment other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
      // The same instance is equal to itself, so the field comparisons are skipped.
      if (ReferenceEquals(other, this)) {
        return true;
      }
          // Every field must match for equality; the string comparisons use the != operator, which
          // compares contents ordinally rather than references.
          if (AppointmentID != other.AppointmentID) return false;
          if (TempAppointmentID != other.TempAppointmentID) return false;
          if (AppointmentTypeID != other.AppointmentTypeID) return false;
          if (LocationID != other.LocationID) return false;
          if (Subject != other.Subject) return false;
          if (Start != other.Start) return false;
          if (End != other.End) return false;
          if (RecurrenceRule != other.RecurrenceRule) return false;
          if (RecurrenceParentID != other.RecurrenceParentID) return false;
          if (Description != other.Description) return false;
          if (Color != other.Color) return false;
          if (OutlookID != other.OutlookID) return false;
          if (FormID != other.FormID) return false;
          if (LastEditBy != other.LastEditBy) return false;
          if (LastEditDate != other.LastEditDate) return false;
        return true;
      }

      public override int GetHashCode() {
        // Starts at 1 and XORs in the hashes of non-default fields only, so an all-default message
        // hashes to 1; equal messages have the same non-default fields and therefore the same
        // hash, as Equals requires.
        int hash = 1;
        if (AppointmentID != 0) hash ^= AppointmentID.GetHashCode();
        if (TempAppointmentID.Length != 0) hash ^= TempAppointmentID.GetHashCode();
        if (AppointmentTypeID != 0) hash ^= AppointmentTypeID.GetHashCode();
        if (LocationID != 0) hash ^= LocationID.GetHashCode();
        if (Subject.Length != 0) hash ^= Subject.GetHashCode();
        if (Start != 0L) hash ^= Start.GetHashCode();
        if (End != 0L) hash ^= End.GetHashCode();
        if (RecurrenceRule.Length != 0) hash ^= RecurrenceRule.GetHashCode();
        if (RecurrenceParentID != 0) hash ^= RecurrenceParentID.GetHashCode();
        if (Description.Length != 0) hash ^= Description.GetHashCode();
        if (Color.Length != 0) hash ^= Color.GetHashCode();
        if (OutlookID.Length != 0) hash ^= OutlookID.GetHashCode();
        if (FormID.Length != 0) hash ^= FormID.GetHashCode();
        if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
        if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
        return hash;
      }

      /// <summary>
      /// Returns JSON text built through the descriptor for debugging output.
      /// </summary>
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      /// <summary>
      /// Writes each non-default field in field-number order as a tag byte followed by its value.
      /// For example AppointmentID 5 with all else default produces the two bytes 8 and 5, and an
      /// all-default message writes nothing.
      /// </summary>
      public void WriteTo(pb::CodedOutputStream output) {
        if (AppointmentID != 0) {
          // Tag 8 is field number 1 shifted left three bits with wire type 0, the varint type used
          // by every integer and bool field here.
          output.WriteRawTag(8);
          output.WriteInt32(AppointmentID);
        }
        if (TempAppointmentID.Length != 0) {
          // Tag 18 is field 2 shifted left three bits with wire type 2, length-delimited;
          // WriteString emits the UTF-8 byte length as a varint and then the bytes.
          output.WriteRawTag(18);
          output.WriteString(TempAppointmentID);
        }
        if (AppointmentTypeID != 0) {
          output.WriteRawTag(24);
          output.WriteInt32(AppointmentTypeID);
        }
        if (LocationID != 0) {
          output.WriteRawTag(32);
          output.WriteInt32(LocationID);
        }
        if (Subject.Length != 0) {
          output.WriteRawTag(42);
          output.WriteString(Subject);
        }
        if (Start != 0L) {
          output.WriteRawTag(48);
          output.WriteInt64(Start);
        }
        if (End != 0L) {
          output.WriteRawTag(56);
          output.WriteInt64(End);
        }
        if (RecurrenceRule.Length != 0) {
          output.WriteRawTag(66);
          output.WriteString(RecurrenceRule);
        }
        if (RecurrenceParentID != 0) {
          output.WriteRawTag(72);
          output.WriteInt32(RecurrenceParentID);
        }
        if (Description.Length != 0) {
          output.WriteRawTag(82);
          output.WriteString(Description);
        }
        if (Color.Length != 0) {
          output.WriteRawTag(90);
          output.WriteString(Color);
        }
        if (OutlookID.Length != 0) {
          output.WriteRawTag(98);
          output.WriteString(OutlookID);
        }
        if (FormID.Length != 0) {
          output.WriteRawTag(106);
          output.WriteString(FormID);
        }
        if (LastEditBy.Length != 0) {
          output.WriteRawTag(114);
          output.WriteString(LastEditBy);
        }
        if (LastEditDate != 0L) {
          // Tag 120 is field 15 with wire type 0; as the largest tag here it is still below 128,
          // so every tag in this class fits in one varint byte.
          output.WriteRawTag(120);
          output.WriteInt64(LastEditDate);
        }
      }

      /// <summary>
      /// Must follow WriteTo's conditions exactly so the returned count matches the bytes written;
      /// each leading 1 is the one-byte tag. For example Subject "Hi" adds 1 + 1 length byte + 2
      /// UTF-8 bytes = 4.
      /// </summary>
      public int CalculateSize() {
        int size = 0;
        if (AppointmentID != 0) {
          // ComputeInt32Size counts varint bytes: 300 needs 2, giving 3 with its tag, while a
          // negative int32 is sign-extended and needs 10.
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(AppointmentID);
        }
        if (TempAppointmentID.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(TempAppointmentID);
        }
        if (AppointmentTypeID != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(AppointmentTypeID);
        }
        if (LocationID != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(LocationID);
        }
        if (Subject.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Subject);
        }
        if (Start != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(Start);
        }
        if (End != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(End);
        }
        if (RecurrenceRule.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(RecurrenceRule);
        }
        if (RecurrenceParentID != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecurrenceParentID);
        }
        if (Description.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
        }
        if (Color.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Color);
        }
        if (OutlookID.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(OutlookID);
        }
        if (FormID.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(FormID);
        }
        if (LastEditBy.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
        }
        if (LastEditDate != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
        }
        return size;
      }

      /// <summary>
      /// Copies into this message only the fields that are non-default in other, leaving the rest
      /// untouched.
      /// </summary>
      public void MergeFrom(XAppointment other) {
        // A null source leaves this message unchanged instead of throwing.
        if (other == null) {
          return;
        }
            // For example, if this AppointmentID is 7 and other's is 0 it stays 7, and if other's
            // is 9 it becomes 9; a merge can never reset a field back to its default.
            if (other.AppointmentID != 0) {
              AppointmentID = other.AppointmentID;
            }
            if (other.TempAppointmentID.Length != 0) {
              TempAppointmentID = other.TempAppointmentID;
            }
            if (other.AppointmentTypeID != 0) {
              AppointmentTypeID = other.AppointmentTypeID;
            }
            if (other.LocationID != 0) {
              LocationID = other.LocationID;
            }
            if (other.Subject.Length != 0) {
              Subject = other.Subject;
            }
            if (other.Start != 0L) {
              Start = other.Start;
            }
            if (other.End != 0L) {
              End = other.End;
            }
            if (other.RecurrenceRule.Length != 0) {
              RecurrenceRule = other.RecurrenceRule;
            }
            if (other.RecurrenceParentID != 0) {
              RecurrenceParentID = other.RecurrenceParentID;
            }
            if (other.Description.Length != 0) {
              Description = other.Description;
            }
            if (other.Color.Length != 0) {
              Color = other.Color;
            }
            if (other.OutlookID.Length != 0) {
              OutlookID = other.OutlookID;
            }
            if (other.FormID.Length != 0) {
              FormID = other.FormID;
            }
            if (other.LastEditBy.Length != 0) {
              LastEditBy = other.LastEditBy;
            }
            if (other.LastEditDate != 0L) {
              LastEditDate = other.LastEditDate;
            }
      }

      /// <summary>
      /// Reads tag and value pairs until the input is exhausted, assigning each recognised field
      /// through its property; the static Parser calls this on a new instance.
      /// </summary>
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        // ReadTag returns 0 once the input, or the current length limit, is used up, which ends
        // the loop.
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            // Unknown tags are skipped and their data is not kept, so writing the message again
            // drops them; a known field arriving with another wire type has a different tag (field
            // 1 as length-delimited is 10) and is skipped here too.
            default:
              input.SkipLastField();
              break;
            // Unlike MergeFrom(XAppointment), a value read here is assigned even when it is zero,
            // and when a field appears twice the later occurrence overwrites the earlier one.
            case 8: {
              AppointmentID = input.ReadInt32();
              break;
            }
            case 18: {
              // ReadString decodes a length-prefixed UTF-8 string, which then passes through the
              // non-null setter.
              TempAppointmentID = input.ReadString();
              break;
            }
            case 24: {
              AppointmentTypeID = input.ReadInt32();
              break;
            }
            case 32: {
              LocationID = input.ReadInt32();
              break;
            }
            case 42: {
              Subject = input.ReadString();
              break;
            }
            case 48: {
              Start = input.ReadInt64();
              break;
            }
            case 56: {
              End = input.ReadInt64();
              break;
            }
            case 66: {
              RecurrenceRule = input.ReadString();
              break;
            }
            case 72: {
              RecurrenceParentID = input.ReadInt32();
              break;
            }
            case 82: {
              Description = input.ReadString();
              break;
            }
            case 90: {
              Color = input.ReadString();
              break;
            }
            case 98: {
              OutlookID = input.ReadString();
              break;
            }
            case 106: {
              FormID = input.ReadString();
              break;
            }
            case 114: {
              LastEditBy = input.ReadString();
              break;
            }
            case 120: {
              LastEditDate = input.ReadInt64();
              break;
            }
          }
        }
      }

  }

  /// <summary>
  /// Holds five scalar fields numbered 1 to 5, including one bool, and applies the same
  /// default-skipping rules to write, size, hash and merge as XAppointment.
  /// </summary>
  public sealed class XAppointmentType : pb::IMessage<XAppointmentType> {
    /// <summary>
    /// The parser starts from an empty instance and fills it through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<XAppointmentType> _parser = new pb::MessageParser<XAppointmentType>(() => new XAppointmentType());

    public const int AppointmentTypeIDFieldNumber = 1;
    private int appointmentTypeID_;
    public int AppointmentTypeID {
      get { return appointmentTypeID_; }
      set {
        appointmentTypeID_ = value;
      }
    }

    public const int DescriptionFieldNumber = 2;
    private string description_ = "";
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int IsActiveFieldNumber = 3;
    private bool isActive_;
    public bool IsActive {
      get { return isActive_; }
      set {
        isActive_ = value;
      }
    }

    public const int LastEditByFieldNumber = 4;
    private string lastEditBy_ = "";
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int LastEditDateFieldNumber = 5;
    private long lastEditDate_;
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>
    /// The parser for the messages defined in this file.
    /// </summary>
    public static pb::MessageParser<XAppointmentType> Parser { get { return _parser; } }

    /// <summary>
    /// Descriptor for this message
    /// </summary>
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by its position in the shared descriptor's message list,
      // next to XAppointment's.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[9]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    
      /// <summary>
      /// Constructs a new <see cref="XAppointmentType"/> message.
      /// </summary>
      public XAppointmentType() {
      }

      /// <summary>
      /// Constructs a new <see cref="XAppointmentType"/> message from a source message.
      /// </summary>
      public XAppointmentType(XAppointmentType other) : this() {
        // Copies all five backing fields directly; string references are shared, which is harmless
        // since strings are immutable.
        appointmentTypeID_ = other.appointmentTypeID_;
        description_ = other.description_;
        isActive_ = other.isActive_;
        lastEditBy_ = other.lastEditBy_;
        lastEditDate_ = other.lastEditDate_;
      }
      public XAppointmentType Clone() {
        return new XAppointmentType(this);
      }


      public override bool Equals(object other) {
        return Equals(other as XAppointmentType);
      }

      /// <summary>
      /// Returns false for null, true for the same instance, and otherwise true only if all five
      /// fields match.
      /// </summary>
      public bool Equals(XAppointmentType other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
      if (ReferenceEquals(other, this)) {
        return true;
      }
          if (AppointmentTypeID != other.AppointmentTypeID) return false;
          if (Description != other.Description) return false;
          if (IsActive != other.IsActive) return false;
          if (LastEditBy != other.LastEditBy) return false;
          if (LastEditDate != other.LastEditDate) return false;
        return true;
      }

      /// <summary>
      /// Starts at 1 and XORs in only non-default fields, matching the rule in
      /// XAppointment.GetHashCode.
      /// </summary>
      public override int GetHashCode() {
        int hash = 1;
        if (AppointmentTypeID != 0) hash ^= AppointmentTypeID.GetHashCode();
        if (Description.Length != 0) hash ^= Description.GetHashCode();
        // IsActive adds to the hash only when true, since false is its default.
        if (IsActive != false) hash ^= IsActive.GetHashCode();
        if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
        if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
        return hash;
      }

      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      /// <summary>
      /// Writes non-default fields in field-number order, each as a one-byte tag followed by its
      /// value.
      /// </summary>
      public void WriteTo(pb::CodedOutputStream output) {
        if (AppointmentTypeID != 0) {
          output.WriteRawTag(8);
          output.WriteInt32(AppointmentTypeID);
        }
        if (Description.Length != 0) {
          output.WriteRawTag(18);
          output.WriteString(Description);
        }
        // Tag 24 is field 3 with wire type 0; the bool is written only when true, as the single
        // varint byte 1.
        if (IsActive != false) {
          output.WriteRawTag(24);
          output.WriteBool(IsActive);
        }
        if (LastEditBy.Length != 0) {
          output.WriteRawTag(34);
          output.WriteString(LastEditBy);
        }
        if (LastEditDate != 0L) {
          output.WriteRawTag(40);
          output.WriteInt64(LastEditDate);
        }
      }

      /// <summary>
      /// Follows WriteTo's conditions so the count matches the bytes written.
      /// </summary>
      public int CalculateSize() {
        int size = 0;
        if (AppointmentTypeID != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(AppointmentTypeID);
        }
        if (Description.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
        }
        if (IsActive != false) {
          // A true bool always takes two bytes, the tag and the value byte 1, so no size lookup is
          // needed.
          size += 1 + 1;
        }
        if (LastEditBy.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
        }
        if (LastEditDate != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
        }
        return size;
      }

      /// <summary>
      /// Copies only non-default fields from other; for example a false IsActive in other cannot
      /// turn a true IsActive here back to false.
      /// </summary>
      public void MergeFrom(XAppointmentType other) {
        if (other == null) {
          return;
        }
            if (other.AppointmentTypeID != 0) {
              AppointmentTypeID = other.AppointmentTypeID;
            }
            if (other.Description.Length != 0) {
              Description = other.Description;
            }
            if (other.IsActive != false) {
              IsActive = other.IsActive;
            }
            if (other.LastEditBy.Length != 0) {
              LastEditBy = other.LastEditBy;
            }
            if (other.LastEditDate != 0L) {
              LastEditDate = other.LastEditDate;
            }
      }

      /// <summary>
      /// Reads tags until ReadTag returns 0, assigning known fields even when zero and letting
      /// later occurrences win.
      /// </summary>
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            // Unknown tags, or known fields with an unexpected wire type, are skipped and not
            // kept.
            default:
              input.SkipLastField();
              break;
            case 8: {
              AppointmentTypeID = input.ReadInt32();
              break;
            }
            case 18: {
              Description = input.ReadString();
              break;
            }
            // Tag 24 is field 3 read as a varint bool.
            case 24: {
              IsActive = input.ReadBool();
              break;
            }
            case 34: {
              LastEditBy = input.ReadString();
              break;
            }
            // Tag 40 is field 5 with wire type 0, read as a 64-bit varint.
            case 40: {
              LastEditDate = input.ReadInt64();
              break;
            }
          }
        }
      }

  }

  #endregion

}

#endregion Designer generated code
