/*
 * Holds a protobuf message of fourteen scalar fields (int32, int64, bool and string) and converts
 * it to and from the protobuf wire format. WriteTo writes a field only when it differs from its
 * default of 0, false or the empty string, and CalculateSize must give the byte count of exactly
 * that output. MergeFrom(CodedInputStream) reads tags until the input ends and sends each value
 * through the property setters. Because defaults are never written, a field at its default and a
 * field missing from the input read back the same. MergeFrom(XGroup) and GetHashCode follow the
 * same rule and skip fields at their defaults.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Dalrinor.Protobuf
{

	public sealed class XGroup : pb::IMessage<XGroup> {
		/// <summary>
		/// The factory builds an empty XGroup, so a parse starts from all defaults and then merges
		/// in the fields read from the input.
		/// </summary>
		private static readonly pb::MessageParser<XGroup> _parser = new pb::MessageParser<XGroup>(() => new XGroup());

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public static pb::MessageParser<XGroup> Parser { get { return _parser; } }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public static pbr::MessageDescriptor Descriptor {
			// Index 4 selects this message's entry in the shared file descriptor's message list.
			// It must match the order of messages there, or reflection and JSON formatting would
			// use another message's schema.
			get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[4]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public XGroup() {
			// Every string field starts as empty rather than null. GetHashCode, WriteTo,
			// CalculateSize and MergeFrom read .Length without a null check, so a null value would
			// throw.
			description_ = "";
			aDName_ = "";
			lastEditBy_ = "";
			values_ = "";
			obsoleteLandingFormID_ = "";
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public XGroup(XGroup other) : this() {
			groupID_ = other.groupID_;
			description_ = other.description_;
			aDName_ = other.aDName_;
			keyGroup_ = other.keyGroup_;
			isSecure_ = other.isSecure_;
			lastEditBy_ = other.lastEditBy_;
			lastEditDate_ = other.lastEditDate_;
			isPortal_ = other.isPortal_;
			values_ = other.values_;
			isTemplate_ = other.isTemplate_;
			parentID_ = other.parentID_;
			obsoleteLandingFormID_ = other.obsoleteLandingFormID_;
			customerID_ = other.customerID_;
			isCommercial_ = other.isCommercial_;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public XGroup Clone() {
			// Returns an independent copy made by the copy constructor. Later changes to either
			// object do not affect the other.
			return new XGroup(this);
		}

		/// <summary>Field number for the "GroupID" field.</summary>
		public const int GroupIDFieldNumber = 1;
		private int groupID_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public int GroupID {
			get { return groupID_; }
			set {
				groupID_ = value;
			}
		}

		/// <summary>Field number for the "Description" field.</summary>
		public const int DescriptionFieldNumber = 2;
		private string description_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public string Description {
			get { return description_; }
			set {
				// CheckNotNull throws ArgumentNullException for null, which keeps the non-null
				// string invariant that the serialization methods rely on. The same check guards
				// every string setter.
				description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		/// <summary>Field number for the "ADName" field.</summary>
		public const int ADNameFieldNumber = 3;
		private string aDName_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public string ADName {
			get { return aDName_; }
			set {
				aDName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		/// <summary>Field number for the "KeyGroup" field.</summary>
		public const int KeyGroupFieldNumber = 4;
		private bool keyGroup_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public bool KeyGroup {
			get { return keyGroup_; }
			set {
				keyGroup_ = value;
			}
		}

		/// <summary>Field number for the "IsSecure" field.</summary>
		public const int IsSecureFieldNumber = 5;
		private bool isSecure_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public bool IsSecure {
			get { return isSecure_; }
			set {
				isSecure_ = value;
			}
		}

		/// <summary>Field number for the "LastEditBy" field.</summary>
		public const int LastEditByFieldNumber = 6;
		private string lastEditBy_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public string LastEditBy {
			get { return lastEditBy_; }
			set {
				lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		/// <summary>Field number for the "LastEditDate" field.</summary>
		public const int LastEditDateFieldNumber = 7;
		/// <summary>
		/// Held as a signed 64-bit value and written as an int64 varint. Only 0 counts as unset, so
		/// a negative value is still written.
		/// </summary>
		private long lastEditDate_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public long LastEditDate {
			get { return lastEditDate_; }
			set {
				lastEditDate_ = value;
			}
		}

		/// <summary>Field number for the "IsPortal" field.</summary>
		public const int IsPortalFieldNumber = 8;
		private bool isPortal_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public bool IsPortal {
			get { return isPortal_; }
			set {
				isPortal_ = value;
			}
		}

		/// <summary>Field number for the "Values" field.</summary>
		public const int ValuesFieldNumber = 9;
		private string values_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public string Values {
			get { return values_; }
			set {
				values_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		/// <summary>Field number for the "IsTemplate" field.</summary>
		public const int IsTemplateFieldNumber = 10;
		private bool isTemplate_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public bool IsTemplate {
			get { return isTemplate_; }
			set {
				isTemplate_ = value;
			}
		}

		/// <summary>Field number for the "ParentID" field.</summary>
		public const int ParentIDFieldNumber = 11;
		private int parentID_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public int ParentID {
			get { return parentID_; }
			set {
				parentID_ = value;
			}
		}

		/// <summary>Field number for the "ObsoleteLandingFormID" field.</summary>
		public const int ObsoleteLandingFormIDFieldNumber = 12;
		private string obsoleteLandingFormID_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public string ObsoleteLandingFormID {
			get { return obsoleteLandingFormID_; }
			set {
				obsoleteLandingFormID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		/// <summary>Field number for the "CustomerID" field.</summary>
		public const int CustomerIDFieldNumber = 13;
		private int customerID_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public int CustomerID {
			get { return customerID_; }
			set {
				customerID_ = value;
			}
		}

		/// <summary>Field number for the "IsCommercial" field.</summary>
		public const int IsCommercialFieldNumber = 14;
		private bool isCommercial_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public bool IsCommercial {
			get { return isCommercial_; }
			set {
				isCommercial_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override bool Equals(object other) {
			// The as cast gives null for a non-XGroup argument, and the typed overload returns
			// false for null.
			return Equals(other as XGroup);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public bool Equals(XGroup other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// Every field is compared, including those at their defaults. The string comparisons
			// with != compare ordinal content, not references.
			if (GroupID != other.GroupID) return false;
			if (Description != other.Description) return false;
			if (ADName != other.ADName) return false;
			if (KeyGroup != other.KeyGroup) return false;
			if (IsSecure != other.IsSecure) return false;
			if (LastEditBy != other.LastEditBy) return false;
			if (LastEditDate != other.LastEditDate) return false;
			if (IsPortal != other.IsPortal) return false;
			if (Values != other.Values) return false;
			if (IsTemplate != other.IsTemplate) return false;
			if (ParentID != other.ParentID) return false;
			if (ObsoleteLandingFormID != other.ObsoleteLandingFormID) return false;
			if (CustomerID != other.CustomerID) return false;
			if (IsCommercial != other.IsCommercial) return false;
			return true;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override int GetHashCode() {
			// Starts at 1 and XORs in the hash of each non-default field. Because XOR is
			// order-independent, the result does not depend on the order of these lines. Fields at
			// their defaults add nothing, so an all-default message hashes to 1.
			int hash = 1;
			if (GroupID != 0) hash ^= GroupID.GetHashCode();
			if (Description.Length != 0) hash ^= Description.GetHashCode();
			if (ADName.Length != 0) hash ^= ADName.GetHashCode();
			if (KeyGroup != false) hash ^= KeyGroup.GetHashCode();
			if (IsSecure != false) hash ^= IsSecure.GetHashCode();
			if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
			if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
			if (IsPortal != false) hash ^= IsPortal.GetHashCode();
			if (Values.Length != 0) hash ^= Values.GetHashCode();
			if (IsTemplate != false) hash ^= IsTemplate.GetHashCode();
			if (ParentID != 0) hash ^= ParentID.GetHashCode();
			if (ObsoleteLandingFormID.Length != 0) hash ^= ObsoleteLandingFormID.GetHashCode();
			if (CustomerID != 0) hash ^= CustomerID.GetHashCode();
			if (IsCommercial != false) hash ^= IsCommercial.GetHashCode();
			return hash;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override string ToString() {
			// Returns the message's JSON form for debugging output.
			return pb::JsonFormatter.ToDiagnosticString(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void WriteTo(pb::CodedOutputStream output) {
			// Each tag is (field number << 3) | wire type. Here 8 = (1 << 3) | 0 marks field 1 as
			// a varint.
			if (GroupID != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(GroupID);
			}
			if (Description.Length != 0) {
				// 18 = (2 << 3) | 2 marks field 2 as length-delimited, and WriteString writes the
				// UTF-8 byte length before the bytes.
				output.WriteRawTag(18);
				output.WriteString(Description);
			}
			if (ADName.Length != 0) {
				output.WriteRawTag(26);
				output.WriteString(ADName);
			}
			if (KeyGroup != false) {
				output.WriteRawTag(32);
				output.WriteBool(KeyGroup);
			}
			if (IsSecure != false) {
				output.WriteRawTag(40);
				output.WriteBool(IsSecure);
			}
			if (LastEditBy.Length != 0) {
				output.WriteRawTag(50);
				output.WriteString(LastEditBy);
			}
			if (LastEditDate != 0L) {
				// 56 = (7 << 3) | 0 marks field 7 as a varint holding the int64 value.
				output.WriteRawTag(56);
				output.WriteInt64(LastEditDate);
			}
			if (IsPortal != false) {
				output.WriteRawTag(64);
				output.WriteBool(IsPortal);
			}
			if (Values.Length != 0) {
				output.WriteRawTag(74);
				output.WriteString(Values);
			}
			if (IsTemplate != false) {
				output.WriteRawTag(80);
				output.WriteBool(IsTemplate);
			}
			if (ParentID != 0) {
				output.WriteRawTag(88);
				output.WriteInt32(ParentID);
			}
			if (ObsoleteLandingFormID.Length != 0) {
				output.WriteRawTag(98);
				output.WriteString(ObsoleteLandingFormID);
			}
			if (CustomerID != 0) {
				output.WriteRawTag(104);
				output.WriteInt32(CustomerID);
			}
			if (IsCommercial != false) {
				output.WriteRawTag(112);
				output.WriteBool(IsCommercial);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public int CalculateSize() {
			// Every tag here fits in one byte because all field numbers are 15 or less, hence each
			// 1 +. This method must test the same conditions as WriteTo, or callers that size a
			// buffer from it would get a wrong length.
			int size = 0;
			if (GroupID != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(GroupID);
			}
			if (Description.Length != 0) {
				// ComputeStringSize counts the length prefix plus the UTF-8 bytes. For example,
				// "abc" costs 1 tag + 1 length + 3 bytes = 5.
				size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
			}
			if (ADName.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(ADName);
			}
			if (KeyGroup != false) {
				// A bool always encodes as a one-byte varint, so each set flag costs exactly 2
				// bytes.
				size += 1 + 1;
			}
			if (IsSecure != false) {
				size += 1 + 1;
			}
			if (LastEditBy.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
			}
			if (LastEditDate != 0L) {
				size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
			}
			if (IsPortal != false) {
				size += 1 + 1;
			}
			if (Values.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(Values);
			}
			if (IsTemplate != false) {
				size += 1 + 1;
			}
			if (ParentID != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(ParentID);
			}
			if (ObsoleteLandingFormID.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(ObsoleteLandingFormID);
			}
			if (CustomerID != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(CustomerID);
			}
			if (IsCommercial != false) {
				size += 1 + 1;
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void MergeFrom(XGroup other) {
			// Merging from null leaves this message unchanged.
			if (other == null) {
				return;
			}
			// Only non-default source fields overwrite this message. A merge can therefore never
			// reset a field back to 0, false or empty.
			if (other.GroupID != 0) {
				GroupID = other.GroupID;
			}
			if (other.Description.Length != 0) {
				Description = other.Description;
			}
			if (other.ADName.Length != 0) {
				ADName = other.ADName;
			}
			if (other.KeyGroup != false) {
				KeyGroup = other.KeyGroup;
			}
			if (other.IsSecure != false) {
				IsSecure = other.IsSecure;
			}
			if (other.LastEditBy.Length != 0) {
				LastEditBy = other.LastEditBy;
			}
			if (other.LastEditDate != 0L) {
				LastEditDate = other.LastEditDate;
			}
			if (other.IsPortal != false) {
				IsPortal = other.IsPortal;
			}
			if (other.Values.Length != 0) {
				Values = other.Values;
			}
			if (other.IsTemplate != false) {
				IsTemplate = other.IsTemplate;
			}
			if (other.ParentID != 0) {
				ParentID = other.ParentID;
			}
			if (other.ObsoleteLandingFormID.Length != 0) {
				ObsoleteLandingFormID = other.ObsoleteLandingFormID;
			}
			if (other.CustomerID != 0) {
				CustomerID = other.CustomerID;
			}
			if (other.IsCommercial != false) {
				IsCommercial = other.IsCommercial;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void MergeFrom(pb::CodedInputStream input) {
			uint tag;
			// ReadTag returns 0 when the input or the current length limit is exhausted, which
			// ends the loop.
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						// A tag with an unknown field number or an unexpected wire type is
						// skipped, and its data is discarded rather than kept.
						input.SkipLastField();
						break;
					// When a field appears more than once in the input, each later value
					// overwrites the earlier one, so the last one wins.
					case 8: {
						GroupID = input.ReadInt32();
						break;
					}
					case 18: {
						// Assigning through the property keeps the non-null check, although
						// ReadString does not return null.
						Description = input.ReadString();
						break;
					}
					case 26: {
						ADName = input.ReadString();
						break;
					}
					case 32: {
						KeyGroup = input.ReadBool();
						break;
					}
					case 40: {
						IsSecure = input.ReadBool();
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
					case 64: {
						IsPortal = input.ReadBool();
						break;
					}
					case 74: {
						Values = input.ReadString();
						break;
					}
					case 80: {
						IsTemplate = input.ReadBool();
						break;
					}
					case 88: {
						ParentID = input.ReadInt32();
						break;
					}
					case 98: {
						ObsoleteLandingFormID = input.ReadString();
						break;
					}
					case 104: {
						CustomerID = input.ReadInt32();
						break;
					}
					case 112: {
						IsCommercial = input.ReadBool();
						break;
					}
				}
			}
		}
	}
}
