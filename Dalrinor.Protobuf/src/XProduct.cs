/*
 * Carries one product record of nine scalar fields and moves it between memory and the protobuf
 * binary encoding. Serialising runs CalculateSize and WriteTo over the fields in field-number
 * order with identical default checks. Parsing runs the tag loop in MergeFrom(CodedInputStream) on
 * an empty instance supplied by the static parser. Copying, merging, equality and hashing all
 * cover the same nine fields, which are the only state the type keeps.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Message for one product.
  /// </summary>
  public sealed class XProduct : pb::IMessage<XProduct> {
    /// <summary>
    /// One parser shared by all callers; each parse starts from a brand-new XProduct rather than
    /// reusing an instance.
    /// </summary>
    private static readonly pb::MessageParser<XProduct> _parser = new pb::MessageParser<XProduct>(() => new XProduct());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XProduct> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Fetched by position 40 from SharedReflection, so the index must match where this message
      // sits in that descriptor.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[40]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XProduct() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XProduct(XProduct other) : this() {
      // Plain assignment is enough for the copy, because ints, a long and immutable strings cannot
      // be shared mutably between two instances.
      productID_ = other.productID_;
      prodID_ = other.prodID_;
      extID_ = other.extID_;
      name_ = other.name_;
      description_ = other.description_;
      tableID_ = other.tableID_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      localeID_ = other.localeID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XProduct Clone() {
      return new XProduct(this);
    }

    /// <summary>Field number for the "ProductID" field.</summary>
    public const int ProductIDFieldNumber = 1;
    private int productID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int ProductID {
      get { return productID_; }
      set {
        productID_ = value;
      }
    }

    /// <summary>Field number for the "ProdID" field.</summary>
    public const int ProdIDFieldNumber = 2;
    /// <summary>
    /// ProdID is a string field distinct from the int ProductID. Like every string here, it
    /// defaults to empty and its setter throws on null through CheckNotNull.
    /// </summary>
    private string prodID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ProdID {
      get { return prodID_; }
      set {
        prodID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ExtID" field.</summary>
    public const int ExtIDFieldNumber = 3;
    private string extID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ExtID {
      get { return extID_; }
      set {
        extID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 4;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 5;
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TableID" field.</summary>
    public const int TableIDFieldNumber = 6;
    private int tableID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int TableID {
      get { return tableID_; }
      set {
        tableID_ = value;
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 7;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 8;
    /// <summary>
    /// A 64-bit value written as a varint, so it takes one to ten bytes depending on its magnitude
    /// and sign.
    /// </summary>
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>Field number for the "LocaleID" field.</summary>
    public const int LocaleIDFieldNumber = 9;
    /// <summary>
    /// Field 9 comes last, so it is written and read after LastEditDate, under tag 72.
    /// </summary>
    private int localeID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int LocaleID {
      get { return localeID_; }
      set {
        localeID_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as XProduct);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XProduct other) {
      // Fails fast on null, which also covers Equals(object) being passed something that is not an
      // XProduct, then returns true for the same reference.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares all nine fields in declaration order and stops at the first difference; strings
      // compare by ordinal value, not by reference.
      if (ProductID != other.ProductID) return false;
      if (ProdID != other.ProdID) return false;
      if (ExtID != other.ExtID) return false;
      if (Name != other.Name) return false;
      if (Description != other.Description) return false;
      if (TableID != other.TableID) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      if (LocaleID != other.LocaleID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Only non-default fields feed the XOR, which keeps the hash consistent with Equals: equal
      // products skip and include the same terms. An all-default product hashes to 1.
      int hash = 1;
      if (ProductID != 0) hash ^= ProductID.GetHashCode();
      if (ProdID.Length != 0) hash ^= ProdID.GetHashCode();
      if (ExtID.Length != 0) hash ^= ExtID.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (TableID != 0) hash ^= TableID.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      if (LocaleID != 0) hash ^= LocaleID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Renders the message as JSON through the library's diagnostic formatter, which is suited to
      // logs rather than to parsing back.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Skips every field still at 0 or empty, so a product with all defaults writes no bytes at
      // all. Tags pack field number and wire type as number*8+type: ProdID is 2*8+2 = 18, TableID
      // is 6*8+0 = 48, and LastEditDate is 8*8+0 = 64.
      if (ProductID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ProductID);
      }
      if (ProdID.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ProdID);
      }
      if (ExtID.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ExtID);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Name);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Description);
      }
      if (TableID != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(TableID);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(64);
        output.WriteInt64(LastEditDate);
      }
      if (LocaleID != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(LocaleID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Mirrors WriteTo term for term; the leading 1 is the single tag byte that any field number
      // under 16 needs. For instance, Name = "Desk" adds 1 tag byte + 1 length byte + 4 bytes of
      // text = 6.
      int size = 0;
      if (ProductID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ProductID);
      }
      if (ProdID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProdID);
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
      if (TableID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TableID);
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
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XProduct other) {
      // Merging from null does nothing.
      if (other == null) {
        return;
      }
      // Each field is copied only when the source holds a non-default value, so zeros and empty
      // strings in the source never clear data already here.
      if (other.ProductID != 0) {
        ProductID = other.ProductID;
      }
      if (other.ProdID.Length != 0) {
        ProdID = other.ProdID;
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
      if (other.TableID != 0) {
        TableID = other.TableID;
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
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag yields 0 at the end of input. Repeated occurrences of a field
      // overwrite one another, leaving the last value read.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any tag outside the nine expected field and wire-type pairs is skipped and stored
          // nowhere, so it is lost if this product is written out again.
          default:
            input.SkipLastField();
            break;
          case 8: {
            ProductID = input.ReadInt32();
            break;
          }
          case 18: {
            ProdID = input.ReadString();
            break;
          }
          case 26: {
            ExtID = input.ReadString();
            break;
          }
          case 34: {
            Name = input.ReadString();
            break;
          }
          case 42: {
            Description = input.ReadString();
            break;
          }
          case 48: {
            TableID = input.ReadInt32();
            break;
          }
          case 58: {
            LastEditBy = input.ReadString();
            break;
          }
          case 64: {
            // Read with ReadInt64 to match the 64-bit WriteInt64 used for field 8.
            LastEditDate = input.ReadInt64();
            break;
          }
          case 72: {
            // LocaleID is field 9 with the varint wire type, giving tag 9*8+0 = 72, the last tag
            // WriteTo emits.
            LocaleID = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
