/*
 * Holds one item as a protobuf message, made of three string fields (Value, Text, FilterValue) and
 * two int32 fields (ID, FilterID), and converts it to and from the protobuf wire format. The
 * static Parser creates an empty instance and fills it through MergeFrom(CodedInputStream).
 * WriteTo emits the non-default fields in field-number order, and CalculateSize must predict those
 * bytes exactly using the same conditions. Because "" and 0 are never written, a parsed item
 * cannot show whether they were set. Equals, GetHashCode and MergeFrom(XItem) follow the same
 * field list and default rules.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Dalrinor.Protobuf
{
    public sealed class XItem : pb::IMessage<XItem>
    {
        /// <summary>
        /// One parser is shared by all callers, and its factory gives each parse a fresh XItem.
        /// </summary>
        private static readonly pb::MessageParser<XItem> _parser = new pb::MessageParser<XItem>(() => new XItem());
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pb::MessageParser<XItem> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pbr::MessageDescriptor Descriptor
        {
            // Finds the schema by its position in the shared file descriptor, so this index has to
            // match that descriptor's message order.
            get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[25]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public XItem()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public XItem(XItem other) : this()
        {
            // All fields are value types or immutable strings, so copying the references yields an
            // independent clone.
            value_ = other.value_;
            text_ = other.text_;
            iD_ = other.iD_;
            filterID_ = other.filterID_;
            filterValue_ = other.filterValue_;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public XItem Clone()
        {
            return new XItem(this);
        }

        /// <summary>Field number for the "Value" field.</summary>
        public const int ValueFieldNumber = 1;
        /// <summary>
        /// Starts as "" rather than null, so the Length checks in serialization and hashing never
        /// see null.
        /// </summary>
        private string value_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Value
        {
            get { return value_; }
            // The lowercase value is the setter's incoming argument, not the Value property.
            // CheckNotNull throws ArgumentNullException when it is null.
            set { value_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "Text" field.</summary>
        public const int TextFieldNumber = 2;
        private string text_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Text
        {
            get { return text_; }
            set { text_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "ID" field.</summary>
        public const int IDFieldNumber = 3;
        private int iD_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int ID
        {
            get { return iD_; }
            set { iD_ = value; }
        }

        /// <summary>Field number for the "FilterID" field.</summary>
        public const int FilterIDFieldNumber = 4;
        private int filterID_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int FilterID
        {
            get { return filterID_; }
            set { filterID_ = value; }
        }

        /// <summary>Field number for the "FilterValue" field.</summary>
        public const int FilterValueFieldNumber = 5;
        private string filterValue_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string FilterValue
        {
            get { return filterValue_; }
            set { filterValue_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            // A null argument or an object of another type becomes null through the as cast and
            // compares unequal.
            return Equals(other as XItem);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(XItem other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Compares field by field with ordinal, case-sensitive string comparison, and stops at
            // the first difference.
            if (Value != other.Value) return false;
            if (Text != other.Text) return false;
            if (ID != other.ID) return false;
            if (FilterID != other.FilterID) return false;
            if (FilterValue != other.FilterValue) return false;
            return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // Starts from a seed of 1 and XORs in the hash of each non-default field, so equal
            // items always share a hash.
            int hash = 1;
            if (Value.Length != 0) hash ^= Value.GetHashCode();
            if (Text.Length != 0) hash ^= Text.GetHashCode();
            if (ID != 0) hash ^= ID.GetHashCode();
            if (FilterID != 0) hash ^= FilterID.GetHashCode();
            if (FilterValue.Length != 0) hash ^= FilterValue.GetHashCode();
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Each tag is (field number << 3) | wire type. 10 and 18 are fields 1 and 2 as
            // length-delimited strings.
            if (Value.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(Value);
            }
            if (Text.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(Text);
            }
            if (ID != 0)
            {
                // Tag 24 is field 3 as a varint, and tag 32 below is field 4 as a varint.
                output.WriteRawTag(24);
                output.WriteInt32(ID);
            }
            if (FilterID != 0)
            {
                output.WriteRawTag(32);
                output.WriteInt32(FilterID);
            }
            if (FilterValue.Length != 0)
            {
                output.WriteRawTag(42);
                output.WriteString(FilterValue);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize()
        {
            // Each present field costs one tag byte plus its payload. For example, ID 5 costs 1 +
            // 1 = 2 bytes, FilterID -1 costs 1 + 10 = 11 bytes because a negative int32 is
            // sign-extended to ten bytes, and Text "abc" costs 1 + 1 + 3 = 5 bytes.
            int size = 0;
            if (Value.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Value);
            }
            if (Text.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Text);
            }
            if (ID != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(ID);
            }
            if (FilterID != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(FilterID);
            }
            if (FilterValue.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(FilterValue);
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(XItem other)
        {
            // A null source merges nothing instead of throwing.
            if (other == null)
            {
                return;
            }
            if (other.Value.Length != 0)
            {
                Value = other.Value;
            }
            if (other.Text.Length != 0)
            {
                Text = other.Text;
            }
            // Only non-zero numbers overwrite. Merging ID 0 into ID 7 leaves 7, while merging 4
            // gives 4, so a merge cannot clear a field.
            if (other.ID != 0)
            {
                ID = other.ID;
            }
            if (other.FilterID != 0)
            {
                FilterID = other.FilterID;
            }
            if (other.FilterValue.Length != 0)
            {
                FilterValue = other.FilterValue;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input or at the current length limit, and that
            // ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Unknown tags, and known numbers with an unexpected wire type, are skipped
                    // and discarded, so writing the item again leaves them out.
                    default:
                        input.SkipLastField();
                        break;
                    case 10:
                        {
                            Value = input.ReadString();
                            break;
                        }
                    case 18:
                        {
                            Text = input.ReadString();
                            break;
                        }
                    case 24:
                        {
                            // If a field appears more than once in the input, each case assigns
                            // again and the last value wins.
                            ID = input.ReadInt32();
                            break;
                        }
                    case 32:
                        {
                            FilterID = input.ReadInt32();
                            break;
                        }
                    case 42:
                        {
                            FilterValue = input.ReadString();
                            break;
                        }
                }
            }
        }
    }
}

#endregion Designer generated code
