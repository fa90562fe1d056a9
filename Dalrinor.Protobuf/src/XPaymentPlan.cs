/*
 * Holds one payment plan record as a proto3 message of nine scalar fields and converts it to and
 * from the protobuf binary format. WriteTo and CalculateSize walk the fields in the same order
 * under the same skip-if-default tests, so the size computed first always matches the bytes
 * written. MergeFrom(CodedInputStream) reverses WriteTo by dispatching on each tag. Clone, Equals
 * and GetHashCode treat the nine fields as the whole state, and the static parser builds a fresh
 * instance before merging input into it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// Message for one payment plan of a customer.
  /// </summary>
  public sealed class XPaymentPlan : pb::IMessage<XPaymentPlan> {
    /// <summary>
    /// One parser shared by all callers; its factory creates an empty instance for each parse,
    /// which Parser.ParseFrom then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<XPaymentPlan> _parser = new pb::MessageParser<XPaymentPlan>(() => new XPaymentPlan());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XPaymentPlan> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the reflection descriptor by position, so index 39 has to stay in step with where
      // this message sits in SharedReflection's file descriptor.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[39]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XPaymentPlan() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XPaymentPlan(XPaymentPlan other) : this() {
      // A field-by-field copy is a full copy here, because every field is a number or an immutable
      // string.
      paymentPlanID_ = other.paymentPlanID_;
      customerID_ = other.customerID_;
      name_ = other.name_;
      description_ = other.description_;
      extID_ = other.extID_;
      priceID_ = other.priceID_;
      quantity_ = other.quantity_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XPaymentPlan Clone() {
      return new XPaymentPlan(this);
    }

    /// <summary>Field number for the "PaymentPlanID" field.</summary>
    public const int PaymentPlanIDFieldNumber = 1;
    private int paymentPlanID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int PaymentPlanID {
      get { return paymentPlanID_; }
      set {
        paymentPlanID_ = value;
      }
    }

    /// <summary>Field number for the "CustomerID" field.</summary>
    public const int CustomerIDFieldNumber = 2;
    private int customerID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CustomerID {
      get { return customerID_; }
      set {
        customerID_ = value;
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 3;
    /// <summary>
    /// Strings start as the empty string and every setter rejects null through CheckNotNull, so the
    /// Length tests in WriteTo, CalculateSize and MergeFrom never meet a null.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 4;
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ExtID" field.</summary>
    public const int ExtIDFieldNumber = 5;
    private string extID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ExtID {
      get { return extID_; }
      set {
        extID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "PriceID" field.</summary>
    public const int PriceIDFieldNumber = 6;
    private int priceID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int PriceID {
      get { return priceID_; }
      set {
        priceID_ = value;
      }
    }

    /// <summary>Field number for the "Quantity" field.</summary>
    public const int QuantityFieldNumber = 7;
    private int quantity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int Quantity {
      get { return quantity_; }
      set {
        quantity_ = value;
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 8;
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 9;
    /// <summary>
    /// Held as a 64-bit integer and sent with WriteInt64, so unlike the int fields it keeps its
    /// full range on the wire.
    /// </summary>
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
      return Equals(other as XPaymentPlan);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XPaymentPlan other) {
      // A null argument is never equal, and that includes a failed cast in Equals(object). The
      // same reference returns true before any field is compared.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PaymentPlanID != other.PaymentPlanID) return false;
      if (CustomerID != other.CustomerID) return false;
      // String fields use the C# string equality operator, which compares characters ordinally, so
      // two plans whose text differs only in case are unequal.
      if (Name != other.Name) return false;
      if (Description != other.Description) return false;
      if (ExtID != other.ExtID) return false;
      if (PriceID != other.PriceID) return false;
      if (Quantity != other.Quantity) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Seeds the hash with 1 and XORs in only the fields that differ from their defaults. A fresh
      // instance therefore hashes to 1, and two instances that are Equal always get the same hash.
      int hash = 1;
      if (PaymentPlanID != 0) hash ^= PaymentPlanID.GetHashCode();
      if (CustomerID != 0) hash ^= CustomerID.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (ExtID.Length != 0) hash ^= ExtID.GetHashCode();
      if (PriceID != 0) hash ^= PriceID.GetHashCode();
      if (Quantity != 0) hash ^= Quantity.GetHashCode();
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
      // Fields at their default of 0 or the empty string are left out, so after a round trip an
      // explicit zero and a never-set field read back alike. Each raw tag is the field number
      // shifted left by three, ORed with the wire type: PaymentPlanID is 1<<3|0 = 8, and Name is
      // 3<<3|2 = 26 for length-delimited text.
      if (PaymentPlanID != 0) {
        output.WriteRawTag(8);
        // WriteInt32 writes a negative value sign-extended to ten bytes, so negative IDs take far
        // more space than small positive ones.
        output.WriteInt32(PaymentPlanID);
      }
      if (CustomerID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(CustomerID);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Name);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Description);
      }
      if (ExtID.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(ExtID);
      }
      if (PriceID != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(PriceID);
      }
      if (Quantity != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Quantity);
      }
      if (LastEditBy.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        output.WriteRawTag(72);
        output.WriteInt64(LastEditDate);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Must apply exactly the tests WriteTo applies, or a caller that sizes a buffer first would
      // get a length that disagrees with what is written. Every field number here is below 16, so
      // each tag takes one byte, hence the 1 +. For example, PaymentPlanID = 300 needs a two-byte
      // varint, so it adds 3.
      int size = 0;
      if (PaymentPlanID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PaymentPlanID);
      }
      if (CustomerID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CustomerID);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (ExtID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ExtID);
      }
      if (PriceID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PriceID);
      }
      if (Quantity != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Quantity);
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
    public void MergeFrom(XPaymentPlan other) {
      // Merging from null leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can fill in or replace fields but can never
      // reset one back to 0 or the empty string.
      if (other.PaymentPlanID != 0) {
        PaymentPlanID = other.PaymentPlanID;
      }
      if (other.CustomerID != 0) {
        CustomerID = other.CustomerID;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      if (other.ExtID.Length != 0) {
        ExtID = other.ExtID;
      }
      if (other.PriceID != 0) {
        PriceID = other.PriceID;
      }
      if (other.Quantity != 0) {
        Quantity = other.Quantity;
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
      // ReadTag returns 0 once the input is exhausted, which ends the loop. A field that occurs
      // more than once is simply assigned again, so the last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Tags not listed below are skipped and dropped rather than kept, so they vanish when
          // the message is written again. This includes a known field number that arrives with an
          // unexpected wire type.
          default:
            input.SkipLastField();
            break;
          case 8: {
            PaymentPlanID = input.ReadInt32();
            break;
          }
          case 16: {
            CustomerID = input.ReadInt32();
            break;
          }
          case 26: {
            Name = input.ReadString();
            break;
          }
          case 34: {
            Description = input.ReadString();
            break;
          }
          case 42: {
            ExtID = input.ReadString();
            break;
          }
          case 48: {
            PriceID = input.ReadInt32();
            break;
          }
          case 56: {
            Quantity = input.ReadInt32();
            break;
          }
          case 66: {
            LastEditBy = input.ReadString();
            break;
          }
          case 72: {
            // Tag 72 is field 9 with the varint wire type, matching the 9<<3|0 that WriteTo emits.
            LastEditDate = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
