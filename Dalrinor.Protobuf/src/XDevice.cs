/*
 * Holds a record of device attributes as a protocol buffers message with 26 scalar fields, and
 * converts it to and from the protobuf binary wire format. Each field sits in a private backing
 * field behind a property. String setters refuse null, so every string is at least empty and the
 * encoding methods can read Length without checking for null. WriteTo and CalculateSize walk the
 * fields in the same ascending order and skip any field still at its default of zero or empty, so
 * the two must change together. Parsing goes through Parser, which builds an empty instance and
 * fills it with MergeFrom(CodedInputStream); MergeFrom(XDevice), Clone and Equals work on
 * instances that already exist.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  ///Holder for device attributes
  /// </summary>
  public sealed class XDevice : pb::IMessage<XDevice> {
    /// <summary>
    /// Shared parser for this type. Its factory gives each parse a fresh empty XDevice, which the
    /// library then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<XDevice> _parser = new pb::MessageParser<XDevice>(() => new XDevice());
    /// <summary>
    /// The attribute on each member tells the debugger to step over that member by default.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XDevice> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor at position 29 in the shared reflection descriptor's
      // message list, so the index must stay in step with where this message sits in that list.
      // Reflection-based tools, such as the JSON formatter used by ToString, read field names and
      // numbers from it.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[29]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member that forwards to the static Descriptor, so code holding only an
      // IMessage sees the same descriptor.
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field at its initializer: empty strings and zeros, which are also the values
    /// the encoder treats as absent.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XDevice() {
    }

    /// <summary>
    /// Copies each of the 26 backing fields directly and skips the setters' null checks, which
    /// holds up because the source's strings are already non-null. Every field is a value type or
    /// an immutable string, so the copy shares no mutable state with the original.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XDevice(XDevice other) : this() {
      deviceID_ = other.deviceID_;
      deviceTypeID_ = other.deviceTypeID_;
      encryptionKey_ = other.encryptionKey_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      transactionID_ = other.transactionID_;
      name_ = other.name_;
      description_ = other.description_;
      lastContact_ = other.lastContact_;
      mode_ = other.mode_;
      latitude_ = other.latitude_;
      longitude_ = other.longitude_;
      friendlyName_ = other.friendlyName_;
      controlState_ = other.controlState_;
      statusString_ = other.statusString_;
      status_ = other.status_;
      clientVersion_ = other.clientVersion_;
      outstandingCount_ = other.outstandingCount_;
      supportedSizes_ = other.supportedSizes_;
      clientType_ = other.clientType_;
      clientOS_ = other.clientOS_;
      clientOSVersion_ = other.clientOSVersion_;
      pushNotificationsToken_ = other.pushNotificationsToken_;
      persistentControlState_ = other.persistentControlState_;
      activationCode_ = other.activationCode_;
      activationToken_ = other.activationToken_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XDevice Clone() {
      // Returns a full, independent copy through the copy constructor; later changes to the clone
      // never reach this instance.
      return new XDevice(this);
    }

    /// <summary>Field number for the "DeviceID" field.</summary>
    public const int DeviceIDFieldNumber = 1;
    /// <summary>
    /// String fields start as "" rather than null, and every setter keeps that rule. GetHashCode,
    /// WriteTo, CalculateSize and both MergeFrom methods rely on it when they read Length.
    /// </summary>
    private string deviceID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DeviceID {
      get { return deviceID_; }
      set {
        // CheckNotNull throws ArgumentNullException for null and otherwise returns the value, so
        // assigning null to any string property fails at once instead of failing later during
        // encoding.
        deviceID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DeviceTypeID" field.</summary>
    public const int DeviceTypeIDFieldNumber = 2;
    /// <summary>
    /// Numeric fields default to zero. A zero value is never written, so after a round trip it
    /// cannot be told apart from a field that was never set.
    /// </summary>
    private int deviceTypeID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DeviceTypeID {
      get { return deviceTypeID_; }
      set {
        deviceTypeID_ = value;
      }
    }

    /// <summary>Field number for the "EncryptionKey" field.</summary>
    public const int EncryptionKeyFieldNumber = 3;
    private string encryptionKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string EncryptionKey {
      get { return encryptionKey_; }
      set {
        encryptionKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 4;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 5;
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>Field number for the "TransactionID" field.</summary>
    public const int TransactionIDFieldNumber = 6;
    private int transactionID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TransactionID {
      get { return transactionID_; }
      set {
        transactionID_ = value;
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 7;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 8;
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastContact" field.</summary>
    public const int LastContactFieldNumber = 9;
    private long lastContact_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastContact {
      get { return lastContact_; }
      set {
        lastContact_ = value;
      }
    }

    /// <summary>Field number for the "Mode" field.</summary>
    public const int ModeFieldNumber = 10;
    private int mode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Mode {
      get { return mode_; }
      set {
        mode_ = value;
      }
    }

    /// <summary>Field number for the "Latitude" field.</summary>
    public const int LatitudeFieldNumber = 11;
    /// <summary>
    /// Latitude and Longitude are doubles written as 8-byte fixed values, so their encoded size
    /// does not depend on the value.
    /// </summary>
    private double latitude_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Latitude {
      get { return latitude_; }
      set {
        latitude_ = value;
      }
    }

    /// <summary>Field number for the "Longitude" field.</summary>
    public const int LongitudeFieldNumber = 12;
    private double longitude_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Longitude {
      get { return longitude_; }
      set {
        longitude_ = value;
      }
    }

    /// <summary>Field number for the "FriendlyName" field.</summary>
    public const int FriendlyNameFieldNumber = 13;
    private string friendlyName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FriendlyName {
      get { return friendlyName_; }
      set {
        friendlyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ControlState" field.</summary>
    public const int ControlStateFieldNumber = 14;
    private int controlState_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ControlState {
      get { return controlState_; }
      set {
        controlState_ = value;
      }
    }

    /// <summary>Field number for the "StatusString" field.</summary>
    public const int StatusStringFieldNumber = 15;
    private string statusString_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string StatusString {
      get { return statusString_; }
      set {
        statusString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Status" field.</summary>
    public const int StatusFieldNumber = 16;
    private int status_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "ClientVersion" field.</summary>
    public const int ClientVersionFieldNumber = 17;
    private string clientVersion_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClientVersion {
      get { return clientVersion_; }
      set {
        clientVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "OutstandingCount" field.</summary>
    public const int OutstandingCountFieldNumber = 18;
    private int outstandingCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int OutstandingCount {
      get { return outstandingCount_; }
      set {
        outstandingCount_ = value;
      }
    }

    /// <summary>Field number for the "SupportedSizes" field.</summary>
    public const int SupportedSizesFieldNumber = 19;
    private string supportedSizes_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SupportedSizes {
      get { return supportedSizes_; }
      set {
        supportedSizes_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ClientType" field.</summary>
    public const int ClientTypeFieldNumber = 20;
    private int clientType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ClientType {
      get { return clientType_; }
      set {
        clientType_ = value;
      }
    }

    /// <summary>Field number for the "ClientOS" field.</summary>
    public const int ClientOSFieldNumber = 21;
    private string clientOS_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClientOS {
      get { return clientOS_; }
      set {
        clientOS_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ClientOSVersion" field.</summary>
    public const int ClientOSVersionFieldNumber = 22;
    private string clientOSVersion_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClientOSVersion {
      get { return clientOSVersion_; }
      set {
        clientOSVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "PushNotificationsToken" field.</summary>
    public const int PushNotificationsTokenFieldNumber = 23;
    private string pushNotificationsToken_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PushNotificationsToken {
      get { return pushNotificationsToken_; }
      set {
        pushNotificationsToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "PersistentControlState" field.</summary>
    public const int PersistentControlStateFieldNumber = 24;
    private int persistentControlState_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PersistentControlState {
      get { return persistentControlState_; }
      set {
        persistentControlState_ = value;
      }
    }

    /// <summary>Field number for the "ActivationCode" field.</summary>
    public const int ActivationCodeFieldNumber = 25;
    private string activationCode_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ActivationCode {
      get { return activationCode_; }
      set {
        activationCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ActivationToken" field.</summary>
    public const int ActivationTokenFieldNumber = 26;
    private string activationToken_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ActivationToken {
      get { return activationToken_; }
      set {
        activationToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Any object that is not an XDevice, including null, becomes null through the as cast and so
      // compares unequal.
      return Equals(other as XDevice);
    }

    /// <summary>
    /// Value equality over all 26 fields: two separately built or separately parsed instances with
    /// the same field values are equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XDevice other) {
      // Null is never equal. This check comes first so the field comparisons below never
      // dereference null.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance returns true at once without comparing any fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares fields in field-number order and stops at the first difference; the string !=
      // operator compares contents, not references.
      if (DeviceID != other.DeviceID) return false;
      if (DeviceTypeID != other.DeviceTypeID) return false;
      if (EncryptionKey != other.EncryptionKey) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      if (TransactionID != other.TransactionID) return false;
      if (Name != other.Name) return false;
      if (Description != other.Description) return false;
      if (LastContact != other.LastContact) return false;
      if (Mode != other.Mode) return false;
      // Doubles are compared with the != operator, so a stored 0.0 and -0.0 count as equal here.
      if (Latitude != other.Latitude) return false;
      if (Longitude != other.Longitude) return false;
      if (FriendlyName != other.FriendlyName) return false;
      if (ControlState != other.ControlState) return false;
      if (StatusString != other.StatusString) return false;
      if (Status != other.Status) return false;
      if (ClientVersion != other.ClientVersion) return false;
      if (OutstandingCount != other.OutstandingCount) return false;
      if (SupportedSizes != other.SupportedSizes) return false;
      if (ClientType != other.ClientType) return false;
      if (ClientOS != other.ClientOS) return false;
      if (ClientOSVersion != other.ClientOSVersion) return false;
      if (PushNotificationsToken != other.PushNotificationsToken) return false;
      if (PersistentControlState != other.PersistentControlState) return false;
      if (ActivationCode != other.ActivationCode) return false;
      if (ActivationToken != other.ActivationToken) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default, so fields
      // left at zero or empty add nothing and equal messages hash alike, as Equals requires. For
      // example, a message with only DeviceTypeID = 5 set hashes to 1 ^ 5 = 4, because an int
      // hashes to its own value.
      int hash = 1;
      // String fields count as set when Length is non-zero; the setters keep them non-null, so
      // reading Length cannot throw.
      if (DeviceID.Length != 0) hash ^= DeviceID.GetHashCode();
      if (DeviceTypeID != 0) hash ^= DeviceTypeID.GetHashCode();
      if (EncryptionKey.Length != 0) hash ^= EncryptionKey.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      if (TransactionID != 0) hash ^= TransactionID.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (LastContact != 0L) hash ^= LastContact.GetHashCode();
      if (Mode != 0) hash ^= Mode.GetHashCode();
      if (Latitude != 0D) hash ^= Latitude.GetHashCode();
      if (Longitude != 0D) hash ^= Longitude.GetHashCode();
      if (FriendlyName.Length != 0) hash ^= FriendlyName.GetHashCode();
      if (ControlState != 0) hash ^= ControlState.GetHashCode();
      if (StatusString.Length != 0) hash ^= StatusString.GetHashCode();
      if (Status != 0) hash ^= Status.GetHashCode();
      if (ClientVersion.Length != 0) hash ^= ClientVersion.GetHashCode();
      if (OutstandingCount != 0) hash ^= OutstandingCount.GetHashCode();
      if (SupportedSizes.Length != 0) hash ^= SupportedSizes.GetHashCode();
      if (ClientType != 0) hash ^= ClientType.GetHashCode();
      if (ClientOS.Length != 0) hash ^= ClientOS.GetHashCode();
      if (ClientOSVersion.Length != 0) hash ^= ClientOSVersion.GetHashCode();
      if (PushNotificationsToken.Length != 0) hash ^= PushNotificationsToken.GetHashCode();
      if (PersistentControlState != 0) hash ^= PersistentControlState.GetHashCode();
      if (ActivationCode.Length != 0) hash ^= ActivationCode.GetHashCode();
      if (ActivationToken.Length != 0) hash ^= ActivationToken.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text through the library's diagnostic formatter, which takes
      // field names from Descriptor.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes each non-default field as a tag followed by its value, in ascending field number. A
    /// tag is the field number shifted left three bits, ORed with the wire type: 0 for varint
    /// integers, 1 for 8-byte doubles, 2 for length-prefixed strings.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty string is left out entirely; a reader sees it as the default "" anyway.
      if (DeviceID.Length != 0) {
        // 10 is field 1 with wire type 2, a length-prefixed string: (1 << 3) | 2.
        output.WriteRawTag(10);
        output.WriteString(DeviceID);
      }
      if (DeviceTypeID != 0) {
        // 16 is field 2 with wire type 0, a varint: (2 << 3) | 0.
        output.WriteRawTag(16);
        output.WriteInt32(DeviceTypeID);
      }
      if (EncryptionKey.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(EncryptionKey);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(LastEditDate);
      }
      if (TransactionID != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(TransactionID);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Name);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Description);
      }
      if (LastContact != 0L) {
        output.WriteRawTag(72);
        output.WriteInt64(LastContact);
      }
      if (Mode != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(Mode);
      }
      if (Latitude != 0D) {
        // 89 is (11 << 3) | 1, the 8-byte fixed wire type that doubles use.
        output.WriteRawTag(89);
        output.WriteDouble(Latitude);
      }
      if (Longitude != 0D) {
        output.WriteRawTag(97);
        output.WriteDouble(Longitude);
      }
      if (FriendlyName.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(FriendlyName);
      }
      if (ControlState != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(ControlState);
      }
      if (StatusString.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(StatusString);
      }
      if (Status != 0) {
        // From field 16 on, the tag reaches 128 and needs two varint bytes. 128 = (16 << 3) | 0 is
        // sent as 128, 1: first the low seven bits with the continuation bit set, then the
        // remaining high bits.
        output.WriteRawTag(128, 1);
        output.WriteInt32(Status);
      }
      if (ClientVersion.Length != 0) {
        output.WriteRawTag(138, 1);
        output.WriteString(ClientVersion);
      }
      if (OutstandingCount != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(OutstandingCount);
      }
      if (SupportedSizes.Length != 0) {
        output.WriteRawTag(154, 1);
        output.WriteString(SupportedSizes);
      }
      if (ClientType != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(ClientType);
      }
      if (ClientOS.Length != 0) {
        output.WriteRawTag(170, 1);
        output.WriteString(ClientOS);
      }
      if (ClientOSVersion.Length != 0) {
        output.WriteRawTag(178, 1);
        output.WriteString(ClientOSVersion);
      }
      if (PushNotificationsToken.Length != 0) {
        output.WriteRawTag(186, 1);
        output.WriteString(PushNotificationsToken);
      }
      if (PersistentControlState != 0) {
        output.WriteRawTag(192, 1);
        output.WriteInt32(PersistentControlState);
      }
      if (ActivationCode.Length != 0) {
        output.WriteRawTag(202, 1);
        output.WriteString(ActivationCode);
      }
      if (ActivationToken.Length != 0) {
        // 210, 1 decodes to 82 + 128 = 210, which is (26 << 3) | 2, field 26 as a string. These
        // byte pairs must agree with the case labels in MergeFrom(CodedInputStream).
        output.WriteRawTag(210, 1);
        output.WriteString(ActivationToken);
      }
    }

    /// <summary>
    /// Returns the exact byte count WriteTo will produce by adding, for each non-default field, its
    /// tag length and its encoded value length. Callers that size a buffer before writing rely on
    /// the two methods matching field for field.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (DeviceID.Length != 0) {
        // Adds one tag byte plus the string's length prefix and UTF-8 bytes; a DeviceID of "abc"
        // adds 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceID);
      }
      if (DeviceTypeID != 0) {
        // Int32 values are varints. A negative value is sign-extended to 64 bits and takes 10
        // bytes, so DeviceTypeID = -1 adds 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DeviceTypeID);
      }
      if (EncryptionKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(EncryptionKey);
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      if (TransactionID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TransactionID);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (LastContact != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastContact);
      }
      if (Mode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Mode);
      }
      if (Latitude != 0D) {
        // A double always adds one tag byte plus 8 fixed bytes, matching the WriteDouble call in
        // WriteTo.
        size += 1 + 8;
      }
      if (Longitude != 0D) {
        size += 1 + 8;
      }
      if (FriendlyName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FriendlyName);
      }
      if (ControlState != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ControlState);
      }
      if (StatusString.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(StatusString);
      }
      if (Status != 0) {
        // Fields 16 to 26 have two-byte tags, hence 2 instead of 1; Status = 1 adds 2 + 1 = 3.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Status);
      }
      if (ClientVersion.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ClientVersion);
      }
      if (OutstandingCount != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(OutstandingCount);
      }
      if (SupportedSizes.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(SupportedSizes);
      }
      if (ClientType != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ClientType);
      }
      if (ClientOS.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ClientOS);
      }
      if (ClientOSVersion.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ClientOSVersion);
      }
      if (PushNotificationsToken.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(PushNotificationsToken);
      }
      if (PersistentControlState != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(PersistentControlState);
      }
      if (ActivationCode.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ActivationCode);
      }
      if (ActivationToken.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ActivationToken);
      }
      // The result is zero when every field is at its default, and such a message encodes to no
      // bytes at all.
      return size;
    }

    /// <summary>
    /// Overlays another message onto this one. Each field of other that is non-empty or non-zero
    /// replaces this instance's value, and each default field of other leaves the current value
    /// alone, so this merge can never clear a field back to zero or empty.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XDevice other) {
      // A null source is ignored and raises no error.
      if (other == null) {
        return;
      }
      if (other.DeviceID.Length != 0) {
        // Assignment runs through the property setter, whose null check always passes here because
        // other's strings are never null.
        DeviceID = other.DeviceID;
      }
      if (other.DeviceTypeID != 0) {
        DeviceTypeID = other.DeviceTypeID;
      }
      if (other.EncryptionKey.Length != 0) {
        EncryptionKey = other.EncryptionKey;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
      if (other.TransactionID != 0) {
        TransactionID = other.TransactionID;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      if (other.LastContact != 0L) {
        LastContact = other.LastContact;
      }
      if (other.Mode != 0) {
        Mode = other.Mode;
      }
      // A source coordinate of exactly 0.0, or -0.0, counts as unset and leaves the current value
      // in place.
      if (other.Latitude != 0D) {
        Latitude = other.Latitude;
      }
      if (other.Longitude != 0D) {
        Longitude = other.Longitude;
      }
      if (other.FriendlyName.Length != 0) {
        FriendlyName = other.FriendlyName;
      }
      if (other.ControlState != 0) {
        ControlState = other.ControlState;
      }
      if (other.StatusString.Length != 0) {
        StatusString = other.StatusString;
      }
      if (other.Status != 0) {
        Status = other.Status;
      }
      if (other.ClientVersion.Length != 0) {
        ClientVersion = other.ClientVersion;
      }
      if (other.OutstandingCount != 0) {
        OutstandingCount = other.OutstandingCount;
      }
      if (other.SupportedSizes.Length != 0) {
        SupportedSizes = other.SupportedSizes;
      }
      if (other.ClientType != 0) {
        ClientType = other.ClientType;
      }
      if (other.ClientOS.Length != 0) {
        ClientOS = other.ClientOS;
      }
      if (other.ClientOSVersion.Length != 0) {
        ClientOSVersion = other.ClientOSVersion;
      }
      if (other.PushNotificationsToken.Length != 0) {
        PushNotificationsToken = other.PushNotificationsToken;
      }
      if (other.PersistentControlState != 0) {
        PersistentControlState = other.PersistentControlState;
      }
      if (other.ActivationCode.Length != 0) {
        ActivationCode = other.ActivationCode;
      }
      if (other.ActivationToken.Length != 0) {
        ActivationToken = other.ActivationToken;
      }
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input, and dispatches on the full tag
    /// value, so a field's number and wire type must both match a case. Fields are assigned in the
    /// order they arrive, and a repeated field overwrites its earlier value, so the last occurrence
    /// wins. Unlike MergeFrom(XDevice), an explicitly encoded empty string or zero does overwrite
    /// the current value here.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Unknown tags, and known field numbers arriving with a different wire type, are skipped
          // and not kept, so they are lost if this message is written again.
          default:
            input.SkipLastField();
            break;
          // Tag values mirror those written in WriteTo; here 10 is field 1 as a length-prefixed
          // string.
          case 10: {
            DeviceID = input.ReadString();
            break;
          }
          case 16: {
            DeviceTypeID = input.ReadInt32();
            break;
          }
          case 26: {
            EncryptionKey = input.ReadString();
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
          case 48: {
            TransactionID = input.ReadInt32();
            break;
          }
          case 58: {
            Name = input.ReadString();
            break;
          }
          case 66: {
            Description = input.ReadString();
            break;
          }
          case 72: {
            LastContact = input.ReadInt64();
            break;
          }
          case 80: {
            Mode = input.ReadInt32();
            break;
          }
          // 89 selects field 11, read as an 8-byte double.
          case 89: {
            Latitude = input.ReadDouble();
            break;
          }
          case 97: {
            Longitude = input.ReadDouble();
            break;
          }
          case 106: {
            FriendlyName = input.ReadString();
            break;
          }
          case 112: {
            ControlState = input.ReadInt32();
            break;
          }
          case 122: {
            StatusString = input.ReadString();
            break;
          }
          // 128 is the whole decoded tag of field 16, which arrived as the two bytes 128, 1.
          // ReadTag returns the tag as one number, so the case needs no second byte.
          case 128: {
            Status = input.ReadInt32();
            break;
          }
          case 138: {
            ClientVersion = input.ReadString();
            break;
          }
          case 144: {
            OutstandingCount = input.ReadInt32();
            break;
          }
          case 154: {
            SupportedSizes = input.ReadString();
            break;
          }
          case 160: {
            ClientType = input.ReadInt32();
            break;
          }
          case 170: {
            ClientOS = input.ReadString();
            break;
          }
          case 178: {
            ClientOSVersion = input.ReadString();
            break;
          }
          case 186: {
            PushNotificationsToken = input.ReadString();
            break;
          }
          case 192: {
            PersistentControlState = input.ReadInt32();
            break;
          }
          case 202: {
            ActivationCode = input.ReadString();
            break;
          }
          // Last case, field 26. A new field needs a matching case here, a write in WriteTo, a
          // size term in CalculateSize, and entries in Equals, GetHashCode, MergeFrom(XDevice) and
          // the copy constructor.
          case 210: {
            ActivationToken = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
