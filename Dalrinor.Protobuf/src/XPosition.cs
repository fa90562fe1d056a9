/*
 * Holds four int32 fields (Height, Width, Top, Left) as a protobuf message and converts it to and
 * from the wire format. A field is written only when it is non-zero, so a zero field and an absent
 * field read back alike. CalculateSize must match WriteTo byte for byte.
 * MergeFrom(CodedInputStream) reads varint tags into the setters until the input ends.
 * MergeFrom(XPosition) and GetHashCode likewise ignore zero fields.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Dalrinor.Protobuf
{

	public sealed class XPosition : pb::IMessage<XPosition> {
		private static readonly pb::MessageParser<XPosition> _parser = new pb::MessageParser<XPosition>(() => new XPosition());

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public static pb::MessageParser<XPosition> Parser { get { return _parser; } }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public static pbr::MessageDescriptor Descriptor {
			// Index 3 must match this message's position in the shared file descriptor's message
			// list.
			get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[3]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public XPosition() {
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public XPosition(XPosition other) : this() {
			// All four fields are ints, so plain assignment makes a fully independent copy.
			height_ = other.height_;
			width_ = other.width_;
			top_ = other.top_;
			left_ = other.left_;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public XPosition Clone() {
			return new XPosition(this);
		}

		/// <summary>Field number for the "Height" field.</summary>
		public const int HeightFieldNumber = 1;
		private int height_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public int Height {
			get { return height_; }
			set {
				height_ = value;
			}
		}

		/// <summary>Field number for the "Width" field.</summary>
		public const int WidthFieldNumber = 2;
		private int width_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public int Width {
			get { return width_; }
			set {
				width_ = value;
			}
		}

		/// <summary>Field number for the "Top" field.</summary>
		public const int TopFieldNumber = 3;
		private int top_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public int Top {
			get { return top_; }
			set {
				top_ = value;
			}
		}

		/// <summary>Field number for the "Left" field.</summary>
		public const int LeftFieldNumber = 4;
		private int left_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public int Left {
			get { return left_; }
			set {
				left_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override bool Equals(object other) {
			return Equals(other as XPosition);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public bool Equals(XPosition other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// Compares all four fields by value, zeros included.
			if (Height != other.Height) return false;
			if (Width != other.Width) return false;
			if (Top != other.Top) return false;
			if (Left != other.Left) return false;
			return true;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override int GetHashCode() {
			int hash = 1;
			// Starts at 1 and XORs in each non-zero field. Because int.GetHashCode returns the
			// value itself, {Height 5, Width 5} hashes to 1 ^ 5 ^ 5 = 1, the same as an all-zero
			// message.
			if (Height != 0) hash ^= Height.GetHashCode();
			if (Width != 0) hash ^= Width.GetHashCode();
			if (Top != 0) hash ^= Top.GetHashCode();
			if (Left != 0) hash ^= Left.GetHashCode();
			return hash;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public override string ToString() {
			return pb::JsonFormatter.ToDiagnosticString(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void WriteTo(pb::CodedOutputStream output) {
			if (Height != 0) {
				// Tags 8, 16, 24 and 32 are fields 1 to 4 shifted left by 3 with varint wire type
				// 0.
				output.WriteRawTag(8);
				output.WriteInt32(Height);
			}
			if (Width != 0) {
				output.WriteRawTag(16);
				output.WriteInt32(Width);
			}
			if (Top != 0) {
				output.WriteRawTag(24);
				output.WriteInt32(Top);
			}
			if (Left != 0) {
				output.WriteRawTag(32);
				output.WriteInt32(Left);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public int CalculateSize() {
			int size = 0;
			if (Height != 0) {
				// One tag byte plus the varint length. For example, Height 100 costs 1 + 1 = 2
				// bytes, while a negative value is sign-extended and costs 1 + 10 = 11.
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Height);
			}
			if (Width != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Width);
			}
			if (Top != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Top);
			}
			if (Left != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Left);
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void MergeFrom(XPosition other) {
			// A null source is ignored, and zero fields in the source never overwrite existing
			// values.
			if (other == null) {
				return;
			}
			if (other.Height != 0) {
				Height = other.Height;
			}
			if (other.Width != 0) {
				Width = other.Width;
			}
			if (other.Top != 0) {
				Top = other.Top;
			}
			if (other.Left != 0) {
				Left = other.Left;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void MergeFrom(pb::CodedInputStream input) {
			uint tag;
			// ReadTag returns 0 at the end of the input or the current limit, which stops the
			// loop. Repeated fields overwrite earlier values, so the last one wins.
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						// Unknown tags are skipped and their data is dropped. Nothing keeps them
						// for later writes.
						input.SkipLastField();
						break;
					case 8: {
						Height = input.ReadInt32();
						break;
					}
					case 16: {
						Width = input.ReadInt32();
						break;
					}
					case 24: {
						Top = input.ReadInt32();
						break;
					}
					case 32: {
						Left = input.ReadInt32();
						break;
					}
				}
			}
		}

	}

}
