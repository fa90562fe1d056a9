/*
 * Holds one coupon as a Google.Protobuf message with twelve scalar fields and converts it to and
 * from the binary wire format. Parser builds an empty XCoupon and fills it through
 * MergeFrom(CodedInputStream). WriteTo and CalculateSize walk the same fields under the same rule,
 * so the size reported matches the bytes written. Writing, sizing, hashing and merging all skip a
 * field that holds its default of 0, false or the empty string, so after serialization an unset
 * field looks the same as one set to its default. The string properties reject null, so every
 * method can read their Length without a check.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Message for one coupon.
  /// </summary>
  public sealed class XCoupon : pb::IMessage<XCoupon> {
    /// <summary>
    /// A single parser is shared by all callers. Its factory makes a fresh empty XCoupon for every
    /// parse, and MergeFrom(CodedInputStream) then fills it.
    /// </summary>
    private static readonly pb::MessageParser<XCoupon> _parser = new pb::MessageParser<XCoupon>(() => new XCoupon());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XCoupon> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // The index picks this message out of the message list of SharedReflection.Descriptor, so it
      // has to stay in step with the order of that list.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[51]; }
    }

    /// <summary>
    /// This explicit interface member lets code that holds only an IMessage reach the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XCoupon() {
    }

    /// <summary>
    /// Copies every backing field directly and skips the setters. The source's fields already
    /// passed those null checks or still hold their empty-string start values. The copy shares the
    /// string references, which is harmless because .NET strings cannot change.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XCoupon(XCoupon other) : this() {
      couponID_ = other.couponID_;
      token_ = other.token_;
      name_ = other.name_;
      singleUse_ = other.singleUse_;
      couponState_ = other.couponState_;
      expiry_ = other.expiry_;
      redemptionLimit_ = other.redemptionLimit_;
      redemptionCount_ = other.redemptionCount_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      userID_ = other.userID_;
      recordID_ = other.recordID_;
    }

    /// <summary>
    /// Returns an independent copy built by the copy constructor. Every field is a value type or a
    /// string, so changing the clone never touches the original.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XCoupon Clone() {
      return new XCoupon(this);
    }

    /// <summary>Field number for the "CouponID" field.</summary>
    public const int CouponIDFieldNumber = 1;
    private int couponID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CouponID {
      get { return couponID_; }
      set {
        couponID_ = value;
      }
    }

    /// <summary>Field number for the "Token" field.</summary>
    public const int TokenFieldNumber = 2;
    /// <summary>
    /// Starts as the empty string and the setter rejects null, so Token is never null. WriteTo,
    /// CalculateSize, GetHashCode and MergeFrom rely on this when they read Token.Length.
    /// </summary>
    private string token_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Token {
      get { return token_; }
      set {
        // CheckNotNull throws ArgumentNullException for null. To clear the field, assign the empty
        // string, which is also the value that WriteTo leaves out.
        token_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 3;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "SingleUse" field.</summary>
    public const int SingleUseFieldNumber = 4;
    private bool singleUse_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool SingleUse {
      get { return singleUse_; }
      set {
        singleUse_ = value;
      }
    }

    /// <summary>Field number for the "CouponState" field.</summary>
    public const int CouponStateFieldNumber = 5;
    /// <summary>
    /// A plain int with no enum type attached, so any number round-trips unchanged. Only 0 counts
    /// as unset and is left out on writing.
    /// </summary>
    private int couponState_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CouponState {
      get { return couponState_; }
      set {
        couponState_ = value;
      }
    }

    /// <summary>Field number for the "Expiry" field.</summary>
    public const int ExpiryFieldNumber = 6;
    /// <summary>
    /// Kept as a 64-bit integer and written with WriteInt64. Nothing here gives it a unit, and 0 is
    /// treated as unset.
    /// </summary>
    private long expiry_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long Expiry {
      get { return expiry_; }
      set {
        expiry_ = value;
      }
    }

    /// <summary>Field number for the "RedemptionLimit" field.</summary>
    public const int RedemptionLimitFieldNumber = 7;
    /// <summary>
    /// RedemptionLimit, RedemptionCount and SingleUse are stored independently. Nothing in this
    /// class checks one against another, so any such rule belongs to the callers.
    /// </summary>
    private int redemptionLimit_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int RedemptionLimit {
      get { return redemptionLimit_; }
      set {
        redemptionLimit_ = value;
      }
    }

    /// <summary>Field number for the "RedemptionCount" field.</summary>
    public const int RedemptionCountFieldNumber = 8;
    private int redemptionCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int RedemptionCount {
      get { return redemptionCount_; }
      set {
        redemptionCount_ = value;
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 9;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 10;
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>Field number for the "UserID" field.</summary>
    public const int UserIDFieldNumber = 11;
    private string userID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string UserID {
      get { return userID_; }
      set {
        userID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RecordID" field.</summary>
    public const int RecordIDFieldNumber = 12;
    private int recordID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int RecordID {
      get { return recordID_; }
      set {
        recordID_ = value;
      }
    }

    /// <summary>
    /// The as-cast turns any argument that is not an XCoupon into null, and the typed overload
    /// answers null with false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as XCoupon);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XCoupon other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // A reference to itself is equal without comparing the fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares all twelve fields, the strings by value with ordinal ==, and returns at the first
      // difference.
      if (CouponID != other.CouponID) return false;
      if (Token != other.Token) return false;
      if (Name != other.Name) return false;
      if (SingleUse != other.SingleUse) return false;
      if (CouponState != other.CouponState) return false;
      if (Expiry != other.Expiry) return false;
      if (RedemptionLimit != other.RedemptionLimit) return false;
      if (RedemptionCount != other.RedemptionCount) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      if (UserID != other.UserID) return false;
      if (RecordID != other.RecordID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field, so an instance with every
      // field at its default hashes to 1. Equal instances skip the same fields, which keeps the
      // hash consistent with Equals. XOR ignores which field a value came from: CouponID 5 with
      // RecordID 0 and CouponID 0 with RecordID 5 both give 1 ^ 5 = 4, and only Equals tells them
      // apart.
      int hash = 1;
      if (CouponID != 0) hash ^= CouponID.GetHashCode();
      if (Token.Length != 0) hash ^= Token.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (SingleUse != false) hash ^= SingleUse.GetHashCode();
      if (CouponState != 0) hash ^= CouponState.GetHashCode();
      if (Expiry != 0L) hash ^= Expiry.GetHashCode();
      if (RedemptionLimit != 0) hash ^= RedemptionLimit.GetHashCode();
      if (RedemptionCount != 0) hash ^= RedemptionCount.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      if (UserID.Length != 0) hash ^= UserID.GetHashCode();
      if (RecordID != 0) hash ^= RecordID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes the fields in field-number order, each as a one-byte tag followed by its value, and
      // leaves out any field at its default. The tag is the field number times 8 plus the wire
      // type. For example, Token is field 2 with length-delimited type 2, giving 2*8+2 = 18, and
      // CouponID is field 1 with varint type 0, giving 8.
      if (CouponID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(CouponID);
      }
      if (Token.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Token);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Name);
      }
      if (SingleUse != false) {
        output.WriteRawTag(32);
        output.WriteBool(SingleUse);
      }
      if (CouponState != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(CouponState);
      }
      // Field 6 with varint type 0 gives 6*8+0 = 48. WriteInt64 sends the raw two's-complement
      // value, so a negative Expiry costs 10 bytes.
      if (Expiry != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(Expiry);
      }
      if (RedemptionLimit != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(RedemptionLimit);
      }
      if (RedemptionCount != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(RedemptionCount);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(80);
        output.WriteInt64(LastEditDate);
      }
      if (UserID.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(UserID);
      }
      if (RecordID != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(RecordID);
      }
    }

    /// <summary>
    /// Must match WriteTo field for field, because the library sizes its output buffers from this
    /// result. Each present field costs one tag byte, since all field numbers are below 16, plus
    /// its encoded value. For example, CouponID 300 encodes as the varint bytes AC 02 and adds 1 +
    /// 2 = 3.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (CouponID != 0) {
        // A negative int32 is sign-extended to a 10-byte varint, so CouponID -1 adds 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CouponID);
      }
      if (Token.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Token);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (SingleUse != false) {
        // A bool always encodes as one byte, so no compute call is needed: one tag byte plus one
        // value byte.
        size += 1 + 1;
      }
      if (CouponState != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CouponState);
      }
      if (Expiry != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Expiry);
      }
      if (RedemptionLimit != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedemptionLimit);
      }
      if (RedemptionCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RedemptionCount);
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      if (UserID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserID);
      }
      if (RecordID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XCoupon other) {
      // Merging from null changes nothing.
      if (other == null) {
        return;
      }
      // Only non-default values in other overwrite this instance. A field that other holds at 0,
      // false or the empty string leaves the current value in place, so a merge can never reset a
      // field back to its default.
      if (other.CouponID != 0) {
        CouponID = other.CouponID;
      }
      if (other.Token.Length != 0) {
        Token = other.Token;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.SingleUse != false) {
        SingleUse = other.SingleUse;
      }
      if (other.CouponState != 0) {
        CouponState = other.CouponState;
      }
      if (other.Expiry != 0L) {
        Expiry = other.Expiry;
      }
      if (other.RedemptionLimit != 0) {
        RedemptionLimit = other.RedemptionLimit;
      }
      if (other.RedemptionCount != 0) {
        RedemptionCount = other.RedemptionCount;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
      if (other.UserID.Length != 0) {
        UserID = other.UserID;
      }
      if (other.RecordID != 0) {
        RecordID = other.RecordID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or at the current length limit, which ends the
      // loop. If the same field appears twice, the later value overwrites the earlier one.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // The switch matches the whole tag, so an unknown field number is skipped, and so is a
          // known number that arrives with a different wire type. Skipped data is not kept and
          // does not reappear in WriteTo.
          default:
            input.SkipLastField();
            break;
          case 8: {
            CouponID = input.ReadInt32();
            break;
          }
          case 18: {
            // ReadString returns the decoded text, empty for a zero-length field, so the setter's
            // null check passes.
            Token = input.ReadString();
            break;
          }
          case 26: {
            Name = input.ReadString();
            break;
          }
          case 32: {
            SingleUse = input.ReadBool();
            break;
          }
          case 40: {
            CouponState = input.ReadInt32();
            break;
          }
          case 48: {
            Expiry = input.ReadInt64();
            break;
          }
          case 56: {
            RedemptionLimit = input.ReadInt32();
            break;
          }
          case 64: {
            RedemptionCount = input.ReadInt32();
            break;
          }
          case 74: {
            LastEditBy = input.ReadString();
            break;
          }
          case 80: {
            LastEditDate = input.ReadInt64();
            break;
          }
          case 90: {
            UserID = input.ReadString();
            break;
          }
          case 96: {
            RecordID = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
