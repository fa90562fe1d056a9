/*
 * Defines a protocol buffers message with five string fields and one 32-bit integer field, and
 * connects it to the Google.Protobuf runtime through a parser, a reflection descriptor, equality,
 * hashing, size calculation, serialization and two merge paths. Each field follows proto3 rules:
 * an empty string or zero counts as unset. Such a value is left out of the encoded bytes, the hash
 * and merges, and cannot be told apart from a field never set. CalculateSize and WriteTo walk the
 * fields in the same order with the same tests, so the computed length matches the bytes written.
 * MergeFrom(CodedInputStream) reads those same tags back.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Holds QRCode data
  /// </summary>
  public sealed class QRCode : pb::IMessage<QRCode> {
    /// <summary>
    /// The parser builds each message by calling this factory for a fresh empty instance and
    /// merging the input into it, so every parse starts from the all-default state.
    /// </summary>
    private static readonly pb::MessageParser<QRCode> _parser = new pb::MessageParser<QRCode>(() => new QRCode());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<QRCode> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position in the shared file descriptor's message list; the index has to stay
      // in step with where this message sits there, or reflection and JSON formatting would
      // describe a different message.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[26]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public QRCode() {
    }

    /// <summary>
    /// Copies field by field; every field is a string or an int and .NET strings are immutable, so
    /// the clone shares no mutable state with the original.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public QRCode(QRCode other) : this() {
      userID_ = other.userID_;
      userKey_ = other.userKey_;
      customerID_ = other.customerID_;
      primaryURL_ = other.primaryURL_;
      backupURL_ = other.backupURL_;
      recordID_ = other.recordID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public QRCode Clone() {
      return new QRCode(this);
    }

    /// <summary>
    /// String fields start as empty strings, never null, and every setter rejects null, so the
    /// Length tests elsewhere can read them without a null check.
    /// </summary>
    private string userID_ = "";
    /// <summary>
    /// Field number for the "UserID" field.
    /// </summary>
    public const int UserIDFieldNumber = 1;
    /// <summary>
    /// Gets or sets the user identifier.
    /// </summary>
    /// <value>The user identifier.</value>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserID {
      get { return userID_; }
      set {
        // CheckNotNull throws ArgumentNullException for null; an empty string is accepted and
        // simply makes the field count as unset.
        userID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string userKey_ = "";
    /// <summary>
    /// Field number for the "UserKey" field.
    /// </summary>
    public const int UserKeyFieldNumber = 2;
    /// <summary>
    /// Gets or sets the user key.
    /// </summary>
    /// <value>The user key.</value>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UserKey {
      get { return userKey_; }
      set {
        userKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string customerID_ = "";
    /// <summary>
    /// Field number for the "CustomerID" field.
    /// </summary>
    public const int CustomerIDFieldNumber = 3;
    /// <summary>
    /// Gets or sets the customer identifier.
    /// </summary>
    /// <value>The customer identifier.</value>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CustomerID {
      get { return customerID_; }
      set {
        customerID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string primaryURL_ = "";
    /// <summary>
    /// Field number for the "PrimaryURL" field.
    /// </summary>
    public const int PrimaryURLFieldNumber = 4;
    /// <summary>
    /// Gets or sets the primary URL.
    /// </summary>
    /// <value>The primary URL.</value>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PrimaryURL {
      get { return primaryURL_; }
      set {
        primaryURL_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string backupURL_ = "";
    /// <summary>
    /// Field number for the "BackupURL" field.
    /// </summary>
    public const int BackupURLFieldNumber = 5;
    /// <summary>
    /// Gets or sets the backup URL.
    /// </summary>
    /// <value>The backup URL.</value>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string BackupURL {
      get { return backupURL_; }
      set {
        backupURL_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Zero is both the default and the unset value, so a RecordID of 0 is never written out and
    /// reads back the same as an absent field.
    /// </summary>
    private int recordID_;
    /// <summary>
    /// Field number for the "RecordID" field.
    /// </summary>
    public const int RecordIDFieldNumber = 6;
    /// <summary>
    /// Gets or sets the record identifier.
    /// </summary>
    /// <value>The record identifier.</value>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RecordID {
      get { return recordID_; }
      set {
        recordID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as QRCode);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(QRCode other) {
      // Null never equals a message; the reference check only short-cuts the field-by-field
      // comparison below.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality compares contents ordinally, so two separate instances with the same
      // text in every field are equal.
      if (UserID != other.UserID) return false;
      if (UserKey != other.UserKey) return false;
      if (CustomerID != other.CustomerID) return false;
      if (PrimaryURL != other.PrimaryURL) return false;
      if (BackupURL != other.BackupURL) return false;
      if (RecordID != other.RecordID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, which keeps equal messages at equal
      // hashes. XOR ignores order, so swapping the same value between two string fields gives the
      // same hash; Equals still separates them.
      int hash = 1;
      if (UserID.Length != 0) hash ^= UserID.GetHashCode();
      if (UserKey.Length != 0) hash ^= UserKey.GetHashCode();
      if (CustomerID.Length != 0) hash ^= CustomerID.GetHashCode();
      if (PrimaryURL.Length != 0) hash ^= PrimaryURL.GetHashCode();
      if (BackupURL.Length != 0) hash ^= BackupURL.GetHashCode();
      if (RecordID != 0) hash ^= RecordID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Gives JSON text for logging and debugging, not the binary wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag byte is the field number shifted left three bits ORed with the wire type: UserID
      // is (1 << 3) | 2 = 10, where 2 marks a length-delimited value. WriteString then writes the
      // UTF-8 byte count followed by the bytes.
      if (UserID.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(UserID);
      }
      if (UserKey.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(UserKey);
      }
      if (CustomerID.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(CustomerID);
      }
      if (PrimaryURL.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(PrimaryURL);
      }
      if (BackupURL.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(BackupURL);
      }
      // Tag 48 is (6 << 3) | 0, the varint wire type; a negative RecordID is sign-extended to 64
      // bits and takes ten bytes.
      if (RecordID != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(RecordID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each present field adds one tag byte, which is enough because every field number is below
      // 16, plus its encoded value. Example: UserID "abc" adds 1 + (1 length byte + 3 bytes) = 5.
      // Any change here must mirror WriteTo.
      int size = 0;
      if (UserID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserID);
      }
      if (UserKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserKey);
      }
      if (CustomerID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CustomerID);
      }
      if (PrimaryURL.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PrimaryURL);
      }
      if (BackupURL.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BackupURL);
      }
      if (RecordID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(QRCode other) {
      // A null source is a no-op, not an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never clear a field back to empty or
      // zero; where both sides are set, the other message wins.
      if (other.UserID.Length != 0) {
        UserID = other.UserID;
      }
      if (other.UserKey.Length != 0) {
        UserKey = other.UserKey;
      }
      if (other.CustomerID.Length != 0) {
        CustomerID = other.CustomerID;
      }
      if (other.PrimaryURL.Length != 0) {
        PrimaryURL = other.PrimaryURL;
      }
      if (other.BackupURL.Length != 0) {
        BackupURL = other.BackupURL;
      }
      if (other.RecordID != 0) {
        RecordID = other.RecordID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; a field that appears more
      // than once keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags this message does not know are skipped and discarded, so they are not carried
            // into a later WriteTo.
            input.SkipLastField();
            break;
          case 10: {
            UserID = input.ReadString();
            break;
          }
          case 18: {
            UserKey = input.ReadString();
            break;
          }
          case 26: {
            CustomerID = input.ReadString();
            break;
          }
          case 34: {
            PrimaryURL = input.ReadString();
            break;
          }
          case 42: {
            BackupURL = input.ReadString();
            break;
          }
          case 48: {
            RecordID = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
