/*
 * Defines a protobuf message with fifteen scalar fields (int32, int64 and string) that can be
 * copied, compared, hashed, written to and parsed from the protobuf wire format. Values live in
 * private fields behind properties, and the string setters refuse null, so every other member can
 * read .Length without a null check. WriteTo and CalculateSize must test the same fields in the
 * same way, because callers size a buffer or a length prefix from CalculateSize before calling
 * WriteTo. Parsing goes through Parser, which creates an empty instance and hands it to
 * MergeFrom(CodedInputStream), while MergeFrom(XPrice) copies in only the non-default values of
 * another instance.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Implementing IMessage&lt;XPrice&gt; is what lets the library's parser, JSON formatter and
  /// coded streams work with this type; instances are mutable.
  /// </summary>
  public sealed class XPrice : pb::IMessage<XPrice>
  {
    /// <summary>
    /// The parser's factory returns a fresh empty XPrice for each parse, so parsing always starts
    /// from all-default fields and then applies MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<XPrice> _parser = new pb::MessageParser<XPrice>(() => new XPrice());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XPrice> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Finds this message's descriptor by its position in the shared file descriptor's message
      // list; the index must match where this message sits in that list, or reflection and JSON
      // formatting would use another message's schema.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[41]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XPrice() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XPrice(XPrice other) : this() {
      // Copying each field is enough for a full independent copy, because every field is an int, a
      // long or an immutable string; the source is not changed.
      priceID_ = other.priceID_;
      prcID_ = other.prcID_;
      productID_ = other.productID_;
      extID_ = other.extID_;
      name_ = other.name_;
      description_ = other.description_;
      subType_ = other.subType_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      localeID_ = other.localeID_;
      initialCount_ = other.initialCount_;
      minCount_ = other.minCount_;
      maxCount_ = other.maxCount_;
      incCount_ = other.incCount_;
      billingType_ = other.billingType_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XPrice Clone() {
      return new XPrice(this);
    }

    /// <summary>Field number for the "PriceID" field.</summary>
    public const int PriceIDFieldNumber = 1;
    private int priceID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PriceID {
      get { return priceID_; }
      set {
        priceID_ = value;
      }
    }

    /// <summary>Field number for the "PrcID" field.</summary>
    public const int PrcIDFieldNumber = 2;
    /// <summary>
    /// String fields start as empty strings rather than null; this is the proto3 default and the
    /// value that WriteTo and CalculateSize skip.
    /// </summary>
    private string prcID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PrcID {
      get { return prcID_; }
      set {
        // CheckNotNull throws on null, so setting the empty string is the only way to clear this
        // field; every string setter has the same guard.
        prcID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ProductID" field.</summary>
    public const int ProductIDFieldNumber = 3;
    private int productID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ProductID {
      get { return productID_; }
      set {
        productID_ = value;
      }
    }

    /// <summary>Field number for the "ExtID" field.</summary>
    public const int ExtIDFieldNumber = 4;
    private string extID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ExtID {
      get { return extID_; }
      set {
        extID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 5;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 6;
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "SubType" field.</summary>
    public const int SubTypeFieldNumber = 7;
    private string subType_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SubType {
      get { return subType_; }
      set {
        subType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 8;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 9;
    /// <summary>
    /// Encoded as a varint under tag 72; zero counts as unset and is never written.
    /// </summary>
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>Field number for the "LocaleID" field.</summary>
    public const int LocaleIDFieldNumber = 10;
    private int localeID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LocaleID {
      get { return localeID_; }
      set {
        localeID_ = value;
      }
    }

    /// <summary>Field number for the "InitialCount" field.</summary>
    public const int InitialCountFieldNumber = 11;
    private int initialCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int InitialCount {
      get { return initialCount_; }
      set {
        initialCount_ = value;
      }
    }

    /// <summary>Field number for the "MinCount" field.</summary>
    public const int MinCountFieldNumber = 12;
    private int minCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MinCount {
      get { return minCount_; }
      set {
        minCount_ = value;
      }
    }

    /// <summary>Field number for the "MaxCount" field.</summary>
    public const int MaxCountFieldNumber = 13;
    private int maxCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxCount {
      get { return maxCount_; }
      set {
        maxCount_ = value;
      }
    }

    /// <summary>Field number for the "IncCount" field.</summary>
    public const int IncCountFieldNumber = 14;
    private int incCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int IncCount {
      get { return incCount_; }
      set {
        incCount_ = value;
      }
    }

    /// <summary>Field number for the "BillingType" field.</summary>
    public const int BillingTypeFieldNumber = 15;
    private int billingType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BillingType {
      get { return billingType_; }
      set {
        billingType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null argument, or one that is not an XPrice, becomes null through the as cast and so
      // compares unequal.
      return Equals(other as XPrice);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XPrice other) {
      // Null is never equal, and the same reference returns true before any field is compared.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PriceID != other.PriceID) return false;
      // Strings are compared with the string operator, which is ordinal and case-sensitive, so "A"
      // and "a" count as different.
      if (PrcID != other.PrcID) return false;
      if (ProductID != other.ProductID) return false;
      if (ExtID != other.ExtID) return false;
      if (Name != other.Name) return false;
      if (Description != other.Description) return false;
      if (SubType != other.SubType) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      if (LocaleID != other.LocaleID) return false;
      if (InitialCount != other.InitialCount) return false;
      if (MinCount != other.MinCount) return false;
      if (MaxCount != other.MaxCount) return false;
      if (IncCount != other.IncCount) return false;
      if (BillingType != other.BillingType) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field; defaults are left out so that
      // two instances that are equal under Equals always hash the same, and a fresh instance
      // hashes to 1.
      int hash = 1;
      if (PriceID != 0) hash ^= PriceID.GetHashCode();
      if (PrcID.Length != 0) hash ^= PrcID.GetHashCode();
      if (ProductID != 0) hash ^= ProductID.GetHashCode();
      if (ExtID.Length != 0) hash ^= ExtID.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (SubType.Length != 0) hash ^= SubType.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      if (LocaleID != 0) hash ^= LocaleID.GetHashCode();
      if (InitialCount != 0) hash ^= InitialCount.GetHashCode();
      if (MinCount != 0) hash ^= MinCount.GetHashCode();
      if (MaxCount != 0) hash ^= MaxCount.GetHashCode();
      if (IncCount != 0) hash ^= IncCount.GetHashCode();
      if (BillingType != 0) hash ^= BillingType.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns the JSON form from the library's diagnostic formatter, meant for logging and
      // debugging rather than for parsing back.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag is the field number shifted left three bits, with the wire type in the low bits:
      // field 1 as a varint gives (1 << 3) | 0 = 8. Fields at their default are left out, so an
      // all-default message writes zero bytes. For example, PriceID = 300 writes 8 followed by the
      // varint bytes 0xAC 0x02.
      if (PriceID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(PriceID);
      }
      if (PrcID.Length != 0) {
        // Tag 18 is (2 << 3) | 2, the length-delimited wire type; WriteString writes the UTF-8
        // byte count as a varint, then the bytes themselves.
        output.WriteRawTag(18);
        output.WriteString(PrcID);
      }
      if (ProductID != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ProductID);
      }
      if (ExtID.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(ExtID);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Name);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Description);
      }
      if (SubType.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(SubType);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(LastEditBy);
      }
      // Tag 72 is (9 << 3) | 0; the long is written as a varint, so a negative value takes the
      // full ten bytes.
      if (LastEditDate != 0L) {
        output.WriteRawTag(72);
        output.WriteInt64(LastEditDate);
      }
      if (LocaleID != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(LocaleID);
      }
      if (InitialCount != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(InitialCount);
      }
      if (MinCount != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(MinCount);
      }
      if (MaxCount != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(MaxCount);
      }
      if (IncCount != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(IncCount);
      }
      if (BillingType != 0) {
        // Tag 120 is (15 << 3) | 0; field 15 is the highest field number whose tag still fits in
        // one byte, which is why CalculateSize counts every tag as 1.
        output.WriteRawTag(120);
        output.WriteInt32(BillingType);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Follows WriteTo field by field. Every condition here must match the one there, or the size
      // given to an outer length prefix would not agree with the bytes actually written.
      int size = 0;
      if (PriceID != 0) {
        // The 1 covers the one-byte tag and ComputeInt32Size gives the varint length. So PriceID =
        // 300 adds 1 + 2 = 3, and a negative value adds 1 + 10, because negative int32 values are
        // sign-extended to 64 bits on the wire.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PriceID);
      }
      if (PrcID.Length != 0) {
        // ComputeStringSize counts the varint length prefix plus the UTF-8 byte count, not the
        // character count; a string of 200 UTF-8 bytes adds 1 + 2 + 200 = 203.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PrcID);
      }
      if (ProductID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ProductID);
      }
      if (ExtID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ExtID);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (SubType.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SubType);
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      if (LocaleID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LocaleID);
      }
      if (InitialCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(InitialCount);
      }
      if (MinCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinCount);
      }
      if (MaxCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxCount);
      }
      if (IncCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IncCount);
      }
      if (BillingType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BillingType);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XPrice other) {
      // A null source does nothing rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-default values are copied over, so a merge can never reset a field to 0 or to an
      // empty string; a target with PriceID 5, merged with a source whose PriceID is 0, keeps 5.
      if (other.PriceID != 0) {
        PriceID = other.PriceID;
      }
      // Assigning through the property runs the null check again, even though the source's strings
      // are already non-null.
      if (other.PrcID.Length != 0) {
        PrcID = other.PrcID;
      }
      if (other.ProductID != 0) {
        ProductID = other.ProductID;
      }
      if (other.ExtID.Length != 0) {
        ExtID = other.ExtID;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      if (other.SubType.Length != 0) {
        SubType = other.SubType;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
      if (other.LocaleID != 0) {
        LocaleID = other.LocaleID;
      }
      if (other.InitialCount != 0) {
        InitialCount = other.InitialCount;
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
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Fields may arrive in any
      // order, and a field that appears twice is overwritten, so the last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Unknown tags are skipped and dropped, including a known field number that arrives with
          // an unexpected wire type, so they are lost when the message is written out again.
          default:
            input.SkipLastField();
            break;
          // Each case matches the whole tag that WriteTo emits, so the field number and the wire
          // type are checked together.
          case 8: {
            PriceID = input.ReadInt32();
            break;
          }
          case 18: {
            PrcID = input.ReadString();
            break;
          }
          case 24: {
            ProductID = input.ReadInt32();
            break;
          }
          case 34: {
            ExtID = input.ReadString();
            break;
          }
          case 42: {
            Name = input.ReadString();
            break;
          }
          case 50: {
            Description = input.ReadString();
            break;
          }
          case 58: {
            SubType = input.ReadString();
            break;
          }
          case 66: {
            LastEditBy = input.ReadString();
            break;
          }
          case 72: {
            // Fields set before this call keep their values unless the input carries them; unlike
            // MergeFrom(XPrice), an explicit zero on the wire does overwrite.
            LastEditDate = input.ReadInt64();
            break;
          }
          case 80: {
            LocaleID = input.ReadInt32();
            break;
          }
          case 88: {
            InitialCount = input.ReadInt32();
            break;
          }
          case 96: {
            MinCount = input.ReadInt32();
            break;
          }
          case 104: {
            MaxCount = input.ReadInt32();
            break;
          }
          case 112: {
            IncCount = input.ReadInt32();
            break;
          }
          // Nothing is checked after the loop, so fields that never arrived simply keep their
          // earlier or default values.
          case 120: {
            BillingType = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
