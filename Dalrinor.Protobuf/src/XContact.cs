/*
 * Holds one contact record as a protobuf message (two int32 identifiers, four strings and an int64
 * LastEditDate) and converts it to and from the protobuf wire format. Parsing goes through the
 * static Parser, which creates an empty instance and fills it with MergeFrom(CodedInputStream).
 * Writing goes through WriteTo, and CalculateSize must count exactly the bytes WriteTo emits, so
 * both test each field with the same non-default condition. Fields equal to 0 or to the empty
 * string are never written, so a reader cannot tell an unset field from one set to its default.
 * Equals, GetHashCode and MergeFrom(XContact) use the same field list and the same default rules.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Dalrinor.Protobuf
{
    public sealed class XContact : pb::IMessage<XContact>
    {
        /// <summary>
        /// One parser is shared by all callers, and its factory gives each parse a fresh XContact,
        /// so parsed messages never share state through it.
        /// </summary>
        private static readonly pb::MessageParser<XContact> _parser = new pb::MessageParser<XContact>(() => new XContact());
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pb::MessageParser<XContact> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pbr::MessageDescriptor Descriptor
        {
            // Finds the schema by its position in the shared file descriptor, so this index has to
            // match that descriptor's message order.
            get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[23]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            // Lets code that holds only an IMessage reach the same static descriptor.
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public XContact()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public XContact(XContact other) : this()
        {
            // Every field is either a value type or an immutable string, so copying the references
            // already gives a clone that is independent of the source.
            contactID_ = other.contactID_;
            recordID_ = other.recordID_;
            name_ = other.name_;
            email_ = other.email_;
            phone_ = other.phone_;
            lastEditBy_ = other.lastEditBy_;
            lastEditDate_ = other.lastEditDate_;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public XContact Clone()
        {
            return new XContact(this);
        }

        /// <summary>Field number for the "ContactID" field.</summary>
        public const int ContactIDFieldNumber = 1;
        private int contactID_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int ContactID
        {
            get { return contactID_; }
            set { contactID_ = value; }
        }

        /// <summary>Field number for the "RecordID" field.</summary>
        public const int RecordIDFieldNumber = 2;
        private int recordID_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int RecordID
        {
            get { return recordID_; }
            set { recordID_ = value; }
        }

        /// <summary>Field number for the "Name" field.</summary>
        public const int NameFieldNumber = 3;
        /// <summary>
        /// Starts as "" rather than null, so the Length checks in WriteTo, CalculateSize,
        /// GetHashCode and MergeFrom never see null.
        /// </summary>
        private string name_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Name
        {
            get { return name_; }
            // CheckNotNull throws ArgumentNullException on null, which keeps the non-null rule
            // that serialization depends on; assign "" to clear the field instead.
            set { name_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "Email" field.</summary>
        public const int EmailFieldNumber = 4;
        private string email_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Email
        {
            get { return email_; }
            set { email_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "Phone" field.</summary>
        public const int PhoneFieldNumber = 5;
        private string phone_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Phone
        {
            get { return phone_; }
            set { phone_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "LastEditBy" field.</summary>
        public const int LastEditByFieldNumber = 6;
        private string lastEditBy_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string LastEditBy
        {
            get { return lastEditBy_; }
            set { lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "LastEditDate" field.</summary>
        public const int LastEditDateFieldNumber = 7;
        /// <summary>
        /// Read and written as a plain int64 varint, and no unit or epoch conversion is applied
        /// here.
        /// </summary>
        private long lastEditDate_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public long LastEditDate
        {
            get { return lastEditDate_; }
            set { lastEditDate_ = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            // A null argument or an object of another type becomes null through the as cast, and
            // so it compares unequal.
            return Equals(other as XContact);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(XContact other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Compares the fields one by one. String != is an ordinal, case-sensitive comparison,
            // so "Ann" and "ann" count as different.
            if (ContactID != other.ContactID) return false;
            if (RecordID != other.RecordID) return false;
            if (Name != other.Name) return false;
            if (Email != other.Email) return false;
            if (Phone != other.Phone) return false;
            if (LastEditBy != other.LastEditBy) return false;
            if (LastEditDate != other.LastEditDate) return false;
            return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // Starts from a seed of 1 and XORs in the hash of each non-default field; messages
            // that are equal have equal field values, so they always produce the same hash.
            int hash = 1;
            if (ContactID != 0) hash ^= ContactID.GetHashCode();
            if (RecordID != 0) hash ^= RecordID.GetHashCode();
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (Email.Length != 0) hash ^= Email.GetHashCode();
            if (Phone.Length != 0) hash ^= Phone.GetHashCode();
            if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
            if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override string ToString()
        {
            // Renders the fields as JSON for logs and debugging, leaving out default values as on
            // the wire.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Each tag is (field number << 3) | wire type. For example, 8 is field 1 as a varint,
            // 26 is field 3 as a length-delimited string and 56 is field 7 as a varint.
            if (ContactID != 0)
            {
                output.WriteRawTag(8);
                // A negative int32 is sign-extended and takes ten bytes as a varint.
                output.WriteInt32(ContactID);
            }
            if (RecordID != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(RecordID);
            }
            if (Name.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(Name);
            }
            if (Email.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(Email);
            }
            if (Phone.Length != 0)
            {
                output.WriteRawTag(42);
                output.WriteString(Phone);
            }
            if (LastEditBy.Length != 0)
            {
                output.WriteRawTag(50);
                output.WriteString(LastEditBy);
            }
            if (LastEditDate != 0L)
            {
                output.WriteRawTag(56);
                output.WriteInt64(LastEditDate);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize()
        {
            // Each present field costs one tag byte, because every field number is below 16, plus
            // its payload. For example, ContactID 300 costs 1 + 2 = 3 bytes, and Name "Ann" costs
            // 1 + 1 length byte + 3 UTF-8 bytes = 5 bytes.
            int size = 0;
            if (ContactID != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(ContactID);
            }
            if (RecordID != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordID);
            }
            if (Name.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
            }
            if (Email.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Email);
            }
            if (Phone.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Phone);
            }
            if (LastEditBy.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
            }
            if (LastEditDate != 0L)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(XContact other)
        {
            // A null source merges nothing instead of throwing.
            if (other == null)
            {
                return;
            }
            // Only non-default values overwrite, so a merge can never reset a field. Merging
            // ContactID 0 into ContactID 5 leaves 5, while merging 9 gives 9.
            if (other.ContactID != 0)
            {
                ContactID = other.ContactID;
            }
            if (other.RecordID != 0)
            {
                RecordID = other.RecordID;
            }
            if (other.Name.Length != 0)
            {
                Name = other.Name;
            }
            if (other.Email.Length != 0)
            {
                Email = other.Email;
            }
            if (other.Phone.Length != 0)
            {
                Phone = other.Phone;
            }
            if (other.LastEditBy.Length != 0)
            {
                LastEditBy = other.LastEditBy;
            }
            if (other.LastEditDate != 0L)
            {
                LastEditDate = other.LastEditDate;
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
                    // Field numbers that are not known here, and known numbers with an unexpected
                    // wire type, end up here and are skipped. Nothing stores them, so serializing
                    // again drops them.
                    default:
                        input.SkipLastField();
                        break;
                    case 8:
                        {
                            // If a field number appears more than once, the last occurrence wins,
                            // because each case simply assigns.
                            ContactID = input.ReadInt32();
                            break;
                        }
                    case 16:
                        {
                            RecordID = input.ReadInt32();
                            break;
                        }
                    case 26:
                        {
                            Name = input.ReadString();
                            break;
                        }
                    case 34:
                        {
                            Email = input.ReadString();
                            break;
                        }
                    case 42:
                        {
                            Phone = input.ReadString();
                            break;
                        }
                    case 50:
                        {
                            LastEditBy = input.ReadString();
                            break;
                        }
                    case 56:
                        {
                            LastEditDate = input.ReadInt64();
                            break;
                        }
                }
            }
        }
    }
}

#endregion Designer generated code
