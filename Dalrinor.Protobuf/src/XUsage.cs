/*
 * Holds one usage record of nineteen scalar fields (integer IDs and counts, text such as name and
 * description, and a 64-bit edit time) and converts it to and from the protobuf binary wire
 * format. Instances come from the constructor, Parser or Clone; callers set fields through
 * properties and serialize with WriteTo, and CalculateSize predicts how many bytes WriteTo will
 * produce. Parsing runs MergeFrom(CodedInputStream) on a fresh instance. Writing, hashing and
 * merging treat 0 and the empty string as not set, so a default field and an absent one look the
 * same. Equals, GetHashCode, WriteTo, CalculateSize and both MergeFrom overloads each list the
 * same fields, so a field added to one must be added to all of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// XUsage 用法
  /// </summary>
  public sealed class XUsage : pb::IMessage<XUsage> {
    /// <summary>
    /// One parser instance serves every parse; its factory makes an empty XUsage, which the library
    /// then fills from the input through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<XUsage> _parser = new pb::MessageParser<XUsage>(() => new XUsage());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XUsage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 42 selects this message's descriptor from the shared file descriptor's message list.
      // Reflection and the JSON formatting used by ToString read field names and numbers from that
      // descriptor.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[42]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUsage() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUsage(XUsage other) : this() {
      // Copies every field by value. The strings are immutable, so sharing their references still
      // leaves the copy independent of the original.
      usageID_ = other.usageID_;
      customerID_ = other.customerID_;
      tableID_ = other.tableID_;
      usageType_ = other.usageType_;
      usageSubType_ = other.usageSubType_;
      currentCount_ = other.currentCount_;
      paidCount_ = other.paidCount_;
      extPaymentPlanID_ = other.extPaymentPlanID_;
      extPriceID_ = other.extPriceID_;
      usageState_ = other.usageState_;
      name_ = other.name_;
      description_ = other.description_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      minCount_ = other.minCount_;
      maxCount_ = other.maxCount_;
      incCount_ = other.incCount_;
      billingType_ = other.billingType_;
      basketCount_ = other.basketCount_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUsage Clone() {
      // Returns an independent copy through the copy constructor, so later changes to the clone
      // never alter this instance.
      return new XUsage(this);
    }

    /// <summary>Field number for the "UsageID" field.</summary>
    public const int UsageIDFieldNumber = 1;
    /// <summary>
    /// Each field number here fixes that value's tag on the wire. Changing a number breaks reading
    /// data that was written with the earlier number.
    /// </summary>
    private int usageID_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int UsageID {
      get { return usageID_; }
      set {
        usageID_ = value;
      }
    }

    /// <summary>Field number for the "CustomerID" field.</summary>
    public const int CustomerIDFieldNumber = 2;
    private int customerID_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CustomerID {
      get { return customerID_; }
      set {
        customerID_ = value;
      }
    }

    /// <summary>Field number for the "TableID" field.</summary>
    public const int TableIDFieldNumber = 3;
    private int tableID_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TableID {
      get { return tableID_; }
      set {
        tableID_ = value;
      }
    }

    /// <summary>Field number for the "UsageType" field.</summary>
    public const int UsageTypeFieldNumber = 4;
    private int usageType_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int UsageType {
      get { return usageType_; }
      set {
        usageType_ = value;
      }
    }

    /// <summary>Field number for the "UsageSubType" field.</summary>
    public const int UsageSubTypeFieldNumber = 5;
    /// <summary>
    /// Text fields start as the empty string rather than null, so the Length checks in the methods
    /// below never meet null.
    /// </summary>
    private string usageSubType_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UsageSubType {
      get { return usageSubType_; }
      set {
        // CheckNotNull throws on null, so a caller clears this field by assigning the empty
        // string.
        usageSubType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CurrentCount" field.</summary>
    public const int CurrentCountFieldNumber = 6;
    private int currentCount_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentCount {
      get { return currentCount_; }
      set {
        currentCount_ = value;
      }
    }

    /// <summary>Field number for the "PaidCount" field.</summary>
    public const int PaidCountFieldNumber = 7;
    private int paidCount_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PaidCount {
      get { return paidCount_; }
      set {
        paidCount_ = value;
      }
    }

    /// <summary>Field number for the "ExtPaymentPlanID" field.</summary>
    public const int ExtPaymentPlanIDFieldNumber = 8;
    private string extPaymentPlanID_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ExtPaymentPlanID {
      get { return extPaymentPlanID_; }
      set {
        extPaymentPlanID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ExtPriceID" field.</summary>
    public const int ExtPriceIDFieldNumber = 9;
    private string extPriceID_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ExtPriceID {
      get { return extPriceID_; }
      set {
        extPriceID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "UsageState" field.</summary>
    public const int UsageStateFieldNumber = 10;
    private int usageState_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int UsageState {
      get { return usageState_; }
      set {
        usageState_ = value;
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 11;
    private string name_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 12;
    private string description_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 13;
    private string lastEditBy_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 14;
    /// <summary>
    /// This 64-bit value goes on the wire as int64 under tag 112, which is field 14 as a varint.
    /// </summary>
    private long lastEditDate_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>Field number for the "MinCount" field.</summary>
    public const int MinCountFieldNumber = 15;
    private int minCount_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MinCount {
      get { return minCount_; }
      set {
        minCount_ = value;
      }
    }

    /// <summary>Field number for the "MaxCount" field.</summary>
    public const int MaxCountFieldNumber = 16;
    /// <summary>
    /// Fields 16 to 19 have numbers above 15, so their tags take two bytes on the wire, as WriteTo
    /// and CalculateSize reflect.
    /// </summary>
    private int maxCount_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxCount {
      get { return maxCount_; }
      set {
        maxCount_ = value;
      }
    }

    /// <summary>Field number for the "IncCount" field.</summary>
    public const int IncCountFieldNumber = 17;
    private int incCount_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int IncCount {
      get { return incCount_; }
      set {
        incCount_ = value;
      }
    }

    /// <summary>Field number for the "BillingType" field.</summary>
    public const int BillingTypeFieldNumber = 18;
    private int billingType_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BillingType {
      get { return billingType_; }
      set {
        billingType_ = value;
      }
    }

    /// <summary>Field number for the "BasketCount" field.</summary>
    public const int BasketCountFieldNumber = 19;
    private int basketCount_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BasketCount {
      get { return basketCount_; }
      set {
        basketCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns a null or non-XUsage argument into null, which then compares unequal.
      return Equals(other as XUsage);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XUsage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance compares equal without checking any fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares all nineteen fields by value. Strings use ordinal equality, so a difference only
      // in letter case makes two records unequal.
      if (UsageID != other.UsageID) return false;
      if (CustomerID != other.CustomerID) return false;
      if (TableID != other.TableID) return false;
      if (UsageType != other.UsageType) return false;
      if (UsageSubType != other.UsageSubType) return false;
      if (CurrentCount != other.CurrentCount) return false;
      if (PaidCount != other.PaidCount) return false;
      if (ExtPaymentPlanID != other.ExtPaymentPlanID) return false;
      if (ExtPriceID != other.ExtPriceID) return false;
      if (UsageState != other.UsageState) return false;
      if (Name != other.Name) return false;
      if (Description != other.Description) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      if (MinCount != other.MinCount) return false;
      if (MaxCount != other.MaxCount) return false;
      if (IncCount != other.IncCount) return false;
      if (BillingType != other.BillingType) return false;
      if (BasketCount != other.BasketCount) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default. Skipping
      // defaults keeps equal objects hashing alike. Example: with only UsageID = 3 set, the hash
      // is 1 ^ 3 = 2, because an int hashes to itself.
      int hash = 1;
      if (UsageID != 0) hash ^= UsageID.GetHashCode();
      if (CustomerID != 0) hash ^= CustomerID.GetHashCode();
      if (TableID != 0) hash ^= TableID.GetHashCode();
      if (UsageType != 0) hash ^= UsageType.GetHashCode();
      if (UsageSubType.Length != 0) hash ^= UsageSubType.GetHashCode();
      if (CurrentCount != 0) hash ^= CurrentCount.GetHashCode();
      if (PaidCount != 0) hash ^= PaidCount.GetHashCode();
      if (ExtPaymentPlanID.Length != 0) hash ^= ExtPaymentPlanID.GetHashCode();
      if (ExtPriceID.Length != 0) hash ^= ExtPriceID.GetHashCode();
      if (UsageState != 0) hash ^= UsageState.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      if (MinCount != 0) hash ^= MinCount.GetHashCode();
      if (MaxCount != 0) hash ^= MaxCount.GetHashCode();
      if (IncCount != 0) hash ^= IncCount.GetHashCode();
      if (BillingType != 0) hash ^= BillingType.GetHashCode();
      if (BasketCount != 0) hash ^= BasketCount.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text through the library's diagnostic formatter, which is
      // useful for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in ascending field-number order, each as a tag followed by its value,
      // and only when the value is non-default. An all-default message therefore writes zero
      // bytes.
      if (UsageID != 0) {
        // A tag byte is the field number times 8 plus the wire type. Here 8 is field 1 with wire
        // type 0, a varint.
        output.WriteRawTag(8);
        output.WriteInt32(UsageID);
      }
      if (CustomerID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(CustomerID);
      }
      if (TableID != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(TableID);
      }
      if (UsageType != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(UsageType);
      }
      // Tag 42 is field 5 with wire type 2, length-delimited. WriteString emits the UTF-8 byte
      // length first and then the bytes.
      if (UsageSubType.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(UsageSubType);
      }
      if (CurrentCount != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(CurrentCount);
      }
      if (PaidCount != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(PaidCount);
      }
      if (ExtPaymentPlanID.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(ExtPaymentPlanID);
      }
      if (ExtPriceID.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(ExtPriceID);
      }
      if (UsageState != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(UsageState);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(Name);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(Description);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(LastEditBy);
      }
      // Tag 112 is field 14, a varint; WriteInt64 uses up to 10 bytes for the long value.
      if (LastEditDate != 0L) {
        output.WriteRawTag(112);
        output.WriteInt64(LastEditDate);
      }
      if (MinCount != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(MinCount);
      }
      if (MaxCount != 0) {
        // Field 16 gives tag 128, which needs two varint bytes, 128 and 1. Fields 17 to 19 work
        // the same way below, giving tags 136, 144 and 152.
        output.WriteRawTag(128, 1);
        output.WriteInt32(MaxCount);
      }
      if (IncCount != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(IncCount);
      }
      if (BillingType != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(BillingType);
      }
      if (BasketCount != 0) {
        output.WriteRawTag(152, 1);
        output.WriteInt32(BasketCount);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // For each field, this must add exactly what WriteTo writes, or a buffer sized from the
      // result comes out too short or too long. Each term is the tag size plus the value size.
      int size = 0;
      if (UsageID != 0) {
        // Example: UsageID = 300 costs 1 tag byte plus 2 varint bytes, 3 in all. A negative int32
        // is sign-extended and costs 10 value bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(UsageID);
      }
      if (CustomerID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CustomerID);
      }
      if (TableID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TableID);
      }
      if (UsageType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(UsageType);
      }
      if (UsageSubType.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UsageSubType);
      }
      if (CurrentCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentCount);
      }
      if (PaidCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PaidCount);
      }
      if (ExtPaymentPlanID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ExtPaymentPlanID);
      }
      if (ExtPriceID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ExtPriceID);
      }
      if (UsageState != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(UsageState);
      }
      if (Name.Length != 0) {
        // ComputeStringSize counts both the length prefix and the UTF-8 bytes. Example: Name "abc"
        // costs 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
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
      if (MinCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinCount);
      }
      if (MaxCount != 0) {
        // Fields 16 to 19 count 2 tag bytes to match the two-byte tags that WriteTo emits.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(MaxCount);
      }
      if (IncCount != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(IncCount);
      }
      if (BillingType != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(BillingType);
      }
      if (BasketCount != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(BasketCount);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XUsage other) {
      // A null source leaves this message unchanged rather than throwing.
      if (other == null) {
        return;
      }
      // A field is copied only when the source's value is non-default, so merging can overwrite a
      // value but can never reset one to 0 or the empty string. Example: this PaidCount 4 merged
      // with other PaidCount 0 stays 4.
      if (other.UsageID != 0) {
        UsageID = other.UsageID;
      }
      if (other.CustomerID != 0) {
        CustomerID = other.CustomerID;
      }
      if (other.TableID != 0) {
        TableID = other.TableID;
      }
      if (other.UsageType != 0) {
        UsageType = other.UsageType;
      }
      // The copy goes through the property setter, whose null check always passes because the
      // source's text is never null.
      if (other.UsageSubType.Length != 0) {
        UsageSubType = other.UsageSubType;
      }
      if (other.CurrentCount != 0) {
        CurrentCount = other.CurrentCount;
      }
      if (other.PaidCount != 0) {
        PaidCount = other.PaidCount;
      }
      if (other.ExtPaymentPlanID.Length != 0) {
        ExtPaymentPlanID = other.ExtPaymentPlanID;
      }
      if (other.ExtPriceID.Length != 0) {
        ExtPriceID = other.ExtPriceID;
      }
      if (other.UsageState != 0) {
        UsageState = other.UsageState;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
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
      if (other.MinCount != 0) {
        MinCount = other.MinCount;
      }
      if (other.MaxCount != 0) {
        MaxCount = other.MaxCount;
      }
      if (other.IncCount != 0) {
        IncCount = other.IncCount;
      }
      if (other.BillingType != 0) {
        BillingType = other.BillingType;
      }
      if (other.BasketCount != 0) {
        BasketCount = other.BasketCount;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag yields 0 at the end of the input, which ends the loop. A field that appears again
      // overwrites the earlier value, so the last occurrence wins, and fields that never appear
      // keep their current values.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Tags not listed here are skipped so the rest of the input can still be read. This
          // includes a known field number sent with a different wire type.
          default:
            input.SkipLastField();
            break;
          case 8: {
            UsageID = input.ReadInt32();
            break;
          }
          case 16: {
            CustomerID = input.ReadInt32();
            break;
          }
          case 24: {
            TableID = input.ReadInt32();
            break;
          }
          case 32: {
            UsageType = input.ReadInt32();
            break;
          }
          // Case 42 reads a length-prefixed UTF-8 string for field 5. The same pattern holds for
          // the other string cases, 66, 74, 90, 98 and 106.
          case 42: {
            UsageSubType = input.ReadString();
            break;
          }
          case 48: {
            CurrentCount = input.ReadInt32();
            break;
          }
          case 56: {
            PaidCount = input.ReadInt32();
            break;
          }
          case 66: {
            ExtPaymentPlanID = input.ReadString();
            break;
          }
          case 74: {
            ExtPriceID = input.ReadString();
            break;
          }
          case 80: {
            UsageState = input.ReadInt32();
            break;
          }
          case 90: {
            Name = input.ReadString();
            break;
          }
          case 98: {
            Description = input.ReadString();
            break;
          }
          case 106: {
            LastEditBy = input.ReadString();
            break;
          }
          case 112: {
            LastEditDate = input.ReadInt64();
            break;
          }
          case 120: {
            MinCount = input.ReadInt32();
            break;
          }
          // 128 is the decoded varint of the two bytes 128 and 1 that WriteTo emits for MaxCount,
          // not a single raw byte.
          case 128: {
            MaxCount = input.ReadInt32();
            break;
          }
          case 136: {
            IncCount = input.ReadInt32();
            break;
          }
          case 144: {
            BillingType = input.ReadInt32();
            break;
          }
          case 152: {
            BasketCount = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
