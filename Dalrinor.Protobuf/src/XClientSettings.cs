/*
 * Defines a protocol buffers message carrying a security-mode enum, three strings and a 32-bit
 * integer, with the Google.Protobuf plumbing for parsing, reflection, equality, hashing, size
 * calculation, writing and merging. Under proto3 rules a zero enum, an empty string or a zero
 * integer counts as unset and is not written, hashed or merged. WriteTo and CalculateSize test the
 * fields in the same order, so the size matches the bytes produced. MergeFrom(CodedInputStream)
 * maps the same tags back to the fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Used to transmit the client settings to load on the client side.
  /// </summary>
  public sealed class XClientSettings : pb::IMessage<XClientSettings> {
    private static readonly pb::MessageParser<XClientSettings> _parser = new pb::MessageParser<XClientSettings>(() => new XClientSettings());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XClientSettings> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index into the shared descriptor's message list; it must match this message's position
      // there, or reflection picks up a different schema.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[27]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XClientSettings() {
    }

    /// <summary>
    /// Copies each field; the strings are immutable and the enum and int are value types, so the
    /// copy is independent of the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XClientSettings(XClientSettings other) : this() {
      mode_ = other.mode_;
      qRCode_ = other.qRCode_;
      pin_ = other.pin_;
      filterName_ = other.filterName_;
      filterGroup_ = other.filterGroup_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XClientSettings Clone() {
      return new XClientSettings(this);
    }

    /// <summary>
    /// The enum starts at its zero value, which is also what counts as unset everywhere below.
    /// </summary>
    private XSecurityMode mode_ = 0;
    /// <summary>
    /// Field number for the "Mode" field.
    /// </summary>
    public const int ModeFieldNumber = 1;
    /// <summary>
    /// Gets or sets the security mode.
    /// </summary>
    /// <value>The mode.</value>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XSecurityMode Mode {
      get { return mode_; }
      set {
        mode_ = value;
      }
    }

    /// <summary>
    /// Only a string here, not a nested QRCode message; inside this class the simple name QRCode
    /// refers to this property, not to the message type of the same name.
    /// </summary>
    private string qRCode_ = "";
    /// <summary>
    /// Field number for the "QRCode" field.
    /// </summary>
    public const int QRCodeFieldNumber = 2;
    /// <summary>
    /// Gets or sets the QR code string.
    /// </summary>
    /// <value>The QR code.</value>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string QRCode {
      get { return qRCode_; }
      set {
        // Null throws ArgumentNullException; an empty string is allowed and means unset.
        qRCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string pin_ = "";
    /// <summary>
    /// Field number for the "Pin" field.
    /// </summary>
    public const int PinFieldNumber = 3;
    /// <summary>
    /// Gets or sets the pin.
    /// </summary>
    /// <value>The pin.</value>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Pin {
      get { return pin_; }
      set {
        pin_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string filterName_ = "";
    /// <summary>
    /// Field number for the "FilterName" field.
    /// </summary>
    public const int FilterNameFieldNumber = 4;
    /// <summary>
    /// Gets or sets the name of the filter.
    /// </summary>
    /// <value>The name of the filter.</value>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FilterName {
      get { return filterName_; }
      set {
        filterName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private int filterGroup_;
    /// <summary>
    /// Field number for the "FilterGroup" field.
    /// </summary>
    public const int FilterGroupFieldNumber = 5;
    /// <summary>
    /// Gets or sets the filter group.
    /// </summary>
    /// <value>The Filter Group.</value>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FilterGroup {
      get { return filterGroup_; }
      set {
        filterGroup_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XClientSettings);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XClientSettings other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Enum values compare by their underlying int, so a numeric mode with no named member still
      // compares correctly.
      if (Mode != other.Mode) return false;
      if (QRCode != other.QRCode) return false;
      if (Pin != other.Pin) return false;
      if (FilterName != other.FilterName) return false;
      if (FilterGroup != other.FilterGroup) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Hash starts at 1 and XORs in only non-default fields, so equal messages hash alike; fields
      // holding equal values can cancel each other.
      if (Mode != 0) hash ^= Mode.GetHashCode();
      if (QRCode.Length != 0) hash ^= QRCode.GetHashCode();
      if (Pin.Length != 0) hash ^= Pin.GetHashCode();
      if (FilterName.Length != 0) hash ^= FilterName.GetHashCode();
      if (FilterGroup != 0) hash ^= FilterGroup.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is (1 << 3) | 0: the mode goes out as a varint of its int value, so a mode whose
      // value is 2 writes the bytes 8, 2.
      if (Mode != 0) {
        output.WriteRawTag(8);
        output.WriteEnum((int) Mode);
      }
      if (QRCode.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(QRCode);
      }
      if (Pin.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Pin);
      }
      if (FilterName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(FilterName);
      }
      if (FilterGroup != 0) {
        // Tag 40 is (5 << 3) | 0, a varint; a negative FilterGroup costs ten bytes.
        output.WriteRawTag(40);
        output.WriteInt32(FilterGroup);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // One tag byte per present field plus its value size. Example: Pin "1234" adds 1 + (1 + 4) =
      // 6 and FilterGroup 300 adds 1 + 2 = 3. It must follow WriteTo exactly.
      int size = 0;
      if (Mode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Mode);
      }
      if (QRCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(QRCode);
      }
      if (Pin.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Pin);
      }
      if (FilterName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FilterName);
      }
      if (FilterGroup != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FilterGroup);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XClientSettings other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only set fields overwrite, so merging cannot reset Mode to zero or a string to empty.
      if (other.Mode != 0) {
        Mode = other.Mode;
      }
      if (other.QRCode.Length != 0) {
        QRCode = other.QRCode;
      }
      if (other.Pin.Length != 0) {
        Pin = other.Pin;
      }
      if (other.FilterName.Length != 0) {
        FilterName = other.FilterName;
      }
      if (other.FilterGroup != 0) {
        FilterGroup = other.FilterGroup;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at end of input; a repeated tag overwrites the earlier
      // value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and discarded, so they are lost on re-serialization.
            input.SkipLastField();
            break;
          case 8: {
            // Writes the backing field directly; the cast accepts any int, so a mode number with
            // no named member is kept and written back out unchanged.
            mode_ = (XSecurityMode) input.ReadEnum();
            break;
          }
          case 18: {
            QRCode = input.ReadString();
            break;
          }
          case 26: {
            Pin = input.ReadString();
            break;
          }
          case 34: {
            FilterName = input.ReadString();
            break;
          }
          case 40: {
            FilterGroup = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
