/*
 * Defines a protocol buffers message holding a latitude, a longitude and a status as strings plus
 * a 64-bit integer, with the Google.Protobuf plumbing for parsing, reflection, equality, hashing,
 * size calculation, writing and merging. The coordinates are kept as text, so no numeric range or
 * format is checked here, and any non-null string is accepted. Empty strings and zero count as
 * unset and are skipped when writing, hashing and merging. WriteTo and CalculateSize must test the
 * fields in the same order.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Used to transmit device location to the server protobuf serializable object
  /// </summary>
  public sealed class XDeviceLocation : pb::IMessage<XDeviceLocation> {
    private static readonly pb::MessageParser<XDeviceLocation> _parser = new pb::MessageParser<XDeviceLocation>(() => new XDeviceLocation());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XDeviceLocation> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index into the shared descriptor's message list; it has to match where this message sits
      // in that list.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[28]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XDeviceLocation() {
    }

    /// <summary>
    /// Field-by-field copy; strings are immutable and the long is a value type, so the copy stands
    /// on its own.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XDeviceLocation(XDeviceLocation other) : this() {
      latitude_ = other.latitude_;
      longitude_ = other.longitude_;
      status_ = other.status_;
      dateRecorded_ = other.dateRecorded_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XDeviceLocation Clone() {
      return new XDeviceLocation(this);
    }

    /// <summary>
    /// Latitude is stored as text, so comparisons and hashing treat "1.0" and "1.00" as different
    /// values.
    /// </summary>
    private string latitude_ = "";
    /// <summary>
    /// Field number for the "latitude" field.
    /// </summary>
    public const int LatitudeFieldNumber = 1;
    /// <summary>
    /// Gets or sets the latitude.
    /// </summary>
    /// <value>The latitude.</value>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Latitude {
      get { return latitude_; }
      set {
        latitude_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string longitude_ = "";
    /// <summary>
    /// Field number for the "longitude" field.
    /// </summary>
    public const int LongitudeFieldNumber = 2;
    /// <summary>
    /// Gets or sets the longitude.
    /// </summary>
    /// <value>The longitude.</value>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Longitude {
      get { return longitude_; }
      set {
        longitude_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string status_ = "";
    /// <summary>
    /// Field number for the "status" field.
    /// </summary>
    public const int StatusFieldNumber = 3;
    /// <summary>
    /// Gets or sets the status.
    /// </summary>
    /// <value>The status.</value>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Status {
      get { return status_; }
      set {
        status_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// A 64-bit integer whose zero value doubles as unset, so a recorded value of 0 is neither
    /// written nor distinguishable from an absent field.
    /// </summary>
    private long dateRecorded_;
    /// <summary>
    /// Field number for the "DateRecorded" field.
    /// </summary>
    public const int DateRecordedFieldNumber = 4;
    /// <summary>
    /// Gets or sets the date recorded.
    /// </summary>
    /// <value>The date recorded.</value>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long DateRecorded {
      get { return dateRecorded_; }
      set {
        dateRecorded_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XDeviceLocation);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XDeviceLocation other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String comparisons are ordinal and exact; equal coordinates written with different text
      // are unequal.
      if (Latitude != other.Latitude) return false;
      if (Longitude != other.Longitude) return false;
      if (Status != other.Status) return false;
      if (DateRecorded != other.DateRecorded) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so equal messages give equal hashes.
      int hash = 1;
      if (Latitude.Length != 0) hash ^= Latitude.GetHashCode();
      if (Longitude.Length != 0) hash ^= Longitude.GetHashCode();
      if (Status.Length != 0) hash ^= Status.GetHashCode();
      // Int64.GetHashCode folds the two 32-bit halves together, so distinct values can share a
      // hash; Equals still tells them apart.
      if (DateRecorded != 0L) hash ^= DateRecorded.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tags 10, 18 and 26 are field numbers 1 to 3 with wire type 2, a length prefix followed by
      // UTF-8 bytes.
      if (Latitude.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Latitude);
      }
      if (Longitude.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Longitude);
      }
      if (Status.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Status);
      }
      if (DateRecorded != 0L) {
        // Tag 32 is (4 << 3) | 0; WriteInt64 uses a plain varint, so a negative value always costs
        // ten bytes while small positive values cost one or two.
        output.WriteRawTag(32);
        output.WriteInt64(DateRecorded);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // One tag byte per present field plus its encoded value. Example: DateRecorded 300 needs a
      // two-byte varint, adding 1 + 2 = 3. Keep this in step with WriteTo.
      int size = 0;
      if (Latitude.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Latitude);
      }
      if (Longitude.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Longitude);
      }
      if (Status.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Status);
      }
      if (DateRecorded != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(DateRecorded);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XDeviceLocation other) {
      // A null source is ignored; otherwise only non-empty strings and a non-zero DateRecorded
      // overwrite, so a merge cannot clear a field.
      if (other == null) {
        return;
      }
      if (other.Latitude.Length != 0) {
        Latitude = other.Latitude;
      }
      if (other.Longitude.Length != 0) {
        Longitude = other.Longitude;
      }
      if (other.Status.Length != 0) {
        Status = other.Status;
      }
      if (other.DateRecorded != 0L) {
        DateRecorded = other.DateRecorded;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input; unknown tags are skipped and dropped, and a repeated
      // field keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            Latitude = input.ReadString();
            break;
          }
          case 18: {
            Longitude = input.ReadString();
            break;
          }
          case 26: {
            Status = input.ReadString();
            break;
          }
          case 32: {
            // ReadInt64 decodes the varint written by WriteInt64, so negative values round-trip
            // through the ten-byte form.
            DateRecorded = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
