/*
 * Holds one usage item with five scalar fields: its own ID, a UsageID, a count, and the last-edit
 * author and time. It converts the item to and from the protobuf binary wire format, in the same
 * way as XUsage. Items come from the constructor, Clone or Parser; callers set properties and then
 * call WriteTo, and CalculateSize gives the byte count WriteTo will produce. Writing, hashing and
 * merging skip fields equal to 0 or the empty string, so default and absent fields cannot be told
 * apart.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  /// <summary>
  /// XUsageItem 用法条目
  /// </summary>
  public sealed class XUsageItem : pb::IMessage<XUsageItem> {
    private static readonly pb::MessageParser<XUsageItem> _parser = new pb::MessageParser<XUsageItem>(() => new XUsageItem());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XUsageItem> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 43 selects this message's descriptor from the same shared list that XUsage reads at
      // index 42.
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[43]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUsageItem() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUsageItem(XUsageItem other) : this() {
      // The fields are ints, a long and an immutable string, so the copy shares nothing mutable
      // with the original.
      usageItemID_ = other.usageItemID_;
      usageID_ = other.usageID_;
      count_ = other.count_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XUsageItem Clone() {
      return new XUsageItem(this);
    }

    /// <summary>Field number for the "UsageItemID" field.</summary>
    public const int UsageItemIDFieldNumber = 1;
    private int usageItemID_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int UsageItemID {
      get { return usageItemID_; }
      set {
        usageItemID_ = value;
      }
    }

    /// <summary>Field number for the "UsageID" field.</summary>
    public const int UsageIDFieldNumber = 2;
    private int usageID_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int UsageID {
      get { return usageID_; }
      set {
        usageID_ = value;
      }
    }

    /// <summary>Field number for the "Count" field.</summary>
    public const int CountFieldNumber = 3;
    private int count_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 4;
    private string lastEditBy_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        // CheckNotNull throws on null, so a caller clears this field with the empty string.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null or non-XUsageItem argument becomes null through the cast and so compares unequal.
      return Equals(other as XUsageItem);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XUsageItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares all five fields by value; LastEditBy uses ordinal string comparison.
      if (UsageItemID != other.UsageItemID) return false;
      if (UsageID != other.UsageID) return false;
      if (Count != other.Count) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Example: with UsageItemID 1 and Count 1 set, the hash is 1 ^ 1 ^ 1 = 1, the same as an
      // empty item, so equal hashes do not imply equal items.
      int hash = 1;
      if (UsageItemID != 0) hash ^= UsageItemID.GetHashCode();
      if (UsageID != 0) hash ^= UsageID.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields go out in field-number order and only when non-default. Every field number is below
      // 16, so each tag fits in one byte.
      if (UsageItemID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(UsageItemID);
      }
      if (UsageID != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(UsageID);
      }
      if (Count != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Count);
      }
      if (LastEditBy.Length != 0) {
        // Tag 34 is field 4 with wire type 2. The string is written as a UTF-8 length prefix
        // followed by its bytes.
        output.WriteRawTag(34);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        // Tag 40 is field 5, a varint. WriteInt64 takes up to 10 bytes for the long value.
        output.WriteRawTag(40);
        output.WriteInt64(LastEditDate);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo term by term, adding 1 tag byte plus the value size. Example: Count 3 and
      // LastEditBy "ab" give (1 + 1) + (1 + 1 + 2) = 6.
      int size = 0;
      if (UsageItemID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(UsageItemID);
      }
      if (UsageID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(UsageID);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      if (LastEditBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XUsageItem other) {
      // A null source leaves this item unchanged.
      if (other == null) {
        return;
      }
      // Only non-default source values are copied, so a Count of 0 in other never clears this
      // item's Count.
      if (other.UsageItemID != 0) {
        UsageItemID = other.UsageItemID;
      }
      if (other.UsageID != 0) {
        UsageID = other.UsageID;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      if (other.LastEditBy.Length != 0) {
        LastEditBy = other.LastEditBy;
      }
      if (other.LastEditDate != 0L) {
        LastEditDate = other.LastEditDate;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0 at the end of the input, and a repeated field keeps
      // its last value.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Unlisted tags, or a listed field number with a different wire type, are skipped so
          // reading can continue.
          default:
            input.SkipLastField();
            break;
          case 8: {
            UsageItemID = input.ReadInt32();
            break;
          }
          case 16: {
            UsageID = input.ReadInt32();
            break;
          }
          case 24: {
            Count = input.ReadInt32();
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
        }
      }
    }
  }
}

#endregion Designer generated code
