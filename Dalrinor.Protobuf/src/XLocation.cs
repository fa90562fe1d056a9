/*
 * Holds one location record as a protocol buffers message with an int ID, two strings, a bool and
 * a long, and converts it to and from the protobuf binary format. Parser creates an empty
 * XLocation that MergeFrom(CodedInputStream) fills tag by tag. WriteTo and CalculateSize walk the
 * fields in the same order with the same default tests, so the size they report matches the bytes
 * written. Defaults (0, false, empty string) are treated as absent everywhere: they are not
 * written, not merged and not hashed.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Message for one location entry.
  /// </summary>
  public sealed class XLocation : pb::IMessage<XLocation> {
    private static readonly pb::MessageParser<XLocation> _parser = new pb::MessageParser<XLocation>(() => new XLocation());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XLocation> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 14 in the shared descriptor's message list must stay aligned with this message's
      // position there.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[14]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XLocation() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XLocation(XLocation other) : this() {
      // All fields are value types or immutable strings, so a plain field copy makes an
      // independent instance.
      locationID_ = other.locationID_;
      description_ = other.description_;
      isActive_ = other.isActive_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XLocation Clone() {
      return new XLocation(this);
    }

    /// <summary>Field number for the "LocationID" field.</summary>
    public const int LocationIDFieldNumber = 1;
    private int locationID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int LocationID {
      get { return locationID_; }
      set {
        locationID_ = value;
      }
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 2;
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IsActive" field.</summary>
    public const int IsActiveFieldNumber = 3;
    /// <summary>
    /// False is the default, so an inactive location sends nothing for this field, and a reader
    /// cannot tell "false" from "never set".
    /// </summary>
    private bool isActive_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool IsActive {
      get { return isActive_; }
      set {
        isActive_ = value;
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 4;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 5;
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
      return Equals(other as XLocation);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XLocation other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares every field, including IsActive, by value.
      if (LocationID != other.LocationID) return false;
      if (Description != other.Description) return false;
      if (IsActive != other.IsActive) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (LocationID != 0) hash ^= LocationID.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      // IsActive contributes only when true, which keeps the hash in line with the
      // default-skipping used elsewhere.
      if (IsActive != false) hash ^= IsActive.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (LocationID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(LocationID);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Description);
      }
      if (IsActive != false) {
        // Tag 24 is field 3 as a varint (3 << 3 | 0); a bool is written as the single byte 1.
        output.WriteRawTag(24);
        output.WriteBool(IsActive);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(40);
        // Tag 40 is field 5 as a varint; LastEditDate is written as a signed 64-bit varint, so a
        // negative value costs 10 bytes.
        output.WriteInt64(LastEditDate);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (LocationID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LocationID);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (IsActive != false) {
        // A true bool always takes exactly one tag byte plus one value byte, so no size call is
        // needed. For example, LocationID = 5 and IsActive = true total (1 + 1) + (1 + 1) = 4
        // bytes.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XLocation other) {
      // A null source leaves this instance unchanged.
      if (other == null) {
        return;
      }
      if (other.LocationID != 0) {
        LocationID = other.LocationID;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      // Only true is copied, so merging cannot turn an active location inactive; IsActive must be
      // set to false directly.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag reports 0, meaning the input or the current message limit is
      // exhausted.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognised tags are skipped and not preserved, so they are missing when the
            // message is written again.
            input.SkipLastField();
            break;
          case 8: {
            LocationID = input.ReadInt32();
            break;
          }
          case 18: {
            Description = input.ReadString();
            break;
          }
          case 24: {
            // ReadBool treats any non-zero varint as true.
            IsActive = input.ReadBool();
            break;
          }
          case 34: {
            LastEditBy = input.ReadString();
            break;
          }
          case 40: {
            LastEditDate = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
