/*
 * Holds a locale record of ten fields (an int32 identifier, an int64 edit value and eight strings)
 * and reads and writes it in the protobuf binary format. CalculateSize sizes the output and
 * WriteTo fills it. MergeFrom(CodedInputStream) parses it back and is normally reached through the
 * static Parser. Values of zero or the empty string count as unset under proto3 rules: they are
 * skipped on output, left out of the hash and never copied by MergeFrom(XLocale). A new field has
 * to be added to all of these members, to Equals and to the copy constructor together, or they
 * disagree.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class XLocale : pb::IMessage<XLocale> {
  /// <summary>
  /// One parser instance serves all callers; each parse starts from a new empty XLocale built by
  /// this factory.
  /// </summary>
  private static readonly pb::MessageParser<XLocale> _parser = new pb::MessageParser<XLocale>(() => new XLocale());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<XLocale> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Resolved by position in the shared file descriptor, so it is only correct while that
    // descriptor keeps its message types in the same order.
    get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[45]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XLocale() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XLocale(XLocale other) : this() {
    // All ten fields are ints, a long or immutable strings, so this field-by-field copy gives a
    // clone independent of the source.
    localeID_ = other.localeID_;
    name_ = other.name_;
    description_ = other.description_;
    taxID_ = other.taxID_;
    currency_ = other.currency_;
    lastEditBy_ = other.lastEditBy_;
    lastEditDate_ = other.lastEditDate_;
    countryCode_ = other.countryCode_;
    taxType_ = other.taxType_;
    taxLocale_ = other.taxLocale_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public XLocale Clone() {
    return new XLocale(this);
  }

  /// <summary>Field number for the "localeID" field.</summary>
  public const int LocaleIDFieldNumber = 1;
  private int localeID_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int LocaleID {
    get { return localeID_; }
    set {
      localeID_ = value;
    }
  }

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 2;
  /// <summary>
  /// Starts empty rather than null, so a freshly constructed or parsed message has a non-null
  /// string here even when the field never appeared in the input.
  /// </summary>
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Name {
    get { return name_; }
    set {
      // CheckNotNull throws ArgumentNullException for null; to clear the field, assign the empty
      // string, which WriteTo then omits.
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "description" field.</summary>
  public const int DescriptionFieldNumber = 3;
  private string description_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Description {
    get { return description_; }
    set {
      description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "taxID" field.</summary>
  public const int TaxIDFieldNumber = 4;
  private string taxID_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string TaxID {
    get { return taxID_; }
    set {
      taxID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "currency" field.</summary>
  public const int CurrencyFieldNumber = 5;
  private string currency_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Currency {
    get { return currency_; }
    set {
      currency_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "lastEditBy" field.</summary>
  public const int LastEditByFieldNumber = 6;
  private string lastEditBy_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string LastEditBy {
    get { return lastEditBy_; }
    set {
      lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "lastEditDate" field.</summary>
  public const int LastEditDateFieldNumber = 7;
  /// <summary>
  /// Encoded as a plain int64 varint, not zigzag, so a negative value costs ten bytes on the wire.
  /// </summary>
  private long lastEditDate_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long LastEditDate {
    get { return lastEditDate_; }
    set {
      lastEditDate_ = value;
    }
  }

  /// <summary>Field number for the "countryCode" field.</summary>
  public const int CountryCodeFieldNumber = 8;
  private string countryCode_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CountryCode {
    get { return countryCode_; }
    set {
      countryCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "taxType" field.</summary>
  public const int TaxTypeFieldNumber = 9;
  private string taxType_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string TaxType {
    get { return taxType_; }
    set {
      taxType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "taxLocale" field.</summary>
  public const int TaxLocaleFieldNumber = 10;
  private string taxLocale_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string TaxLocale {
    get { return taxLocale_; }
    set {
      taxLocale_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // Anything that is not an XLocale, and null itself, turns into null through the as cast and so
    // compares unequal.
    return Equals(other as XLocale);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(XLocale other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared in field-number order and the first difference returns false; default
    // values take part like any other.
    if (LocaleID != other.LocaleID) return false;
    if (Name != other.Name) return false;
    if (Description != other.Description) return false;
    if (TaxID != other.TaxID) return false;
    if (Currency != other.Currency) return false;
    if (LastEditBy != other.LastEditBy) return false;
    if (LastEditDate != other.LastEditDate) return false;
    if (CountryCode != other.CountryCode) return false;
    if (TaxType != other.TaxType) return false;
    if (TaxLocale != other.TaxLocale) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Each non-default field XORs its own hash into the seed 1. Equal strings in two fields, for
    // example Name and Description both set to EU, XOR the same value twice and cancel, leaving
    // the hash as if both were empty; Equals still tells such messages apart.
    int hash = 1;
    if (LocaleID != 0) hash ^= LocaleID.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (Description.Length != 0) hash ^= Description.GetHashCode();
    if (TaxID.Length != 0) hash ^= TaxID.GetHashCode();
    if (Currency.Length != 0) hash ^= Currency.GetHashCode();
    if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
    if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
    if (CountryCode.Length != 0) hash ^= CountryCode.GetHashCode();
    if (TaxType.Length != 0) hash ^= TaxType.GetHashCode();
    if (TaxLocale.Length != 0) hash ^= TaxLocale.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (LocaleID != 0) {
      // Tags follow the field number shifted left three bits plus the wire type: 26 is field 3
      // length-delimited (3<<3|2), 56 is field 7 varint (7<<3|0), 82 is field 10 length-delimited
      // (10<<3|2). MergeFrom switches on these same values, so a change here must be made there
      // too.
      output.WriteRawTag(8);
      output.WriteInt32(LocaleID);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Name);
    }
    if (Description.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(Description);
    }
    if (TaxID.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(TaxID);
    }
    if (Currency.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(Currency);
    }
    if (LastEditBy.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(LastEditBy);
    }
    if (LastEditDate != 0L) {
      output.WriteRawTag(56);
      output.WriteInt64(LastEditDate);
    }
    // This condition must match the one in CalculateSize, or the bytes written would differ in
    // length from the size computed beforehand.
    if (CountryCode.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(CountryCode);
    }
    if (TaxType.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(TaxType);
    }
    if (TaxLocale.Length != 0) {
      output.WriteRawTag(82);
      output.WriteString(TaxLocale);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Each term is one tag byte, since all ten field numbers are below 16, plus the encoded value.
    // A string adds a varint length prefix and its UTF-8 bytes, so Currency EUR costs 1 + 1 + 3 =
    // 5 bytes, and LocaleID 5 costs 1 + 1 = 2.
    int size = 0;
    if (LocaleID != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(LocaleID);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (Description.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
    }
    if (TaxID.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TaxID);
    }
    if (Currency.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Currency);
    }
    if (LastEditBy.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
    }
    if (LastEditDate != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
    }
    if (CountryCode.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CountryCode);
    }
    if (TaxType.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TaxType);
    }
    if (TaxLocale.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TaxLocale);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(XLocale other) {
    if (other == null) {
      return;
    }
    // Only non-default values are taken from other, so a field already set here survives when
    // other leaves it empty; merging cannot clear a field.
    if (other.LocaleID != 0) {
      LocaleID = other.LocaleID;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.Description.Length != 0) {
      Description = other.Description;
    }
    if (other.TaxID.Length != 0) {
      TaxID = other.TaxID;
    }
    if (other.Currency.Length != 0) {
      Currency = other.Currency;
    }
    if (other.LastEditBy.Length != 0) {
      LastEditBy = other.LastEditBy;
    }
    if (other.LastEditDate != 0L) {
      LastEditDate = other.LastEditDate;
    }
    if (other.CountryCode.Length != 0) {
      CountryCode = other.CountryCode;
    }
    if (other.TaxType.Length != 0) {
      TaxType = other.TaxType;
    }
    if (other.TaxLocale.Length != 0) {
      TaxLocale = other.TaxLocale;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 once the input is exhausted, ending the loop; a field seen twice keeps the
    // value read last.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unknown tags, including those of fields added by a newer schema, are skipped and not
          // stored, so they are lost when this message is written again.
          input.SkipLastField();
          break;
        case 8: {
          LocaleID = input.ReadInt32();
          break;
        }
        case 18: {
          Name = input.ReadString();
          break;
        }
        case 26: {
          Description = input.ReadString();
          break;
        }
        case 34: {
          TaxID = input.ReadString();
          break;
        }
        case 42: {
          Currency = input.ReadString();
          break;
        }
        case 50: {
          LastEditBy = input.ReadString();
          break;
        }
        case 56: {
          LastEditDate = input.ReadInt64();
          break;
        }
        case 66: {
          CountryCode = input.ReadString();
          break;
        }
        case 74: {
          TaxType = input.ReadString();
          break;
        }
        case 82: {
          // A tag of 82 lands here wherever it occurs in the stream, because reading accepts
          // fields in any order even though WriteTo emits them in ascending order.
          TaxLocale = input.ReadString();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
