/*
 * Holds one file record as a protobuf message: seven string fields, including the file contents
 * and a thumbnail carried as text, plus an int64 SavedDate. Parsing goes through the static Parser
 * into MergeFrom(CodedInputStream), and writing goes through WriteTo. CalculateSize must count
 * exactly the bytes WriteTo emits, so both test each field with the same non-empty or non-zero
 * condition. Empty strings and a zero SavedDate are never written, so after a round trip they look
 * the same as fields that were never set. Equals, GetHashCode, the copy constructor and both
 * MergeFrom overloads each repeat the full field list, so a new field has to be added to every one
 * of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Dalrinor.Protobuf
{
    public sealed class XFile : pb::IMessage<XFile>
    {
        /// <summary>
        /// One parser instance is shared, and its factory gives each parse a fresh XFile, so parsed
        /// messages never share state through it.
        /// </summary>
        private static readonly pb::MessageParser<XFile> _parser = new pb::MessageParser<XFile>(() => new XFile());
        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pb::MessageParser<XFile> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public static pbr::MessageDescriptor Descriptor
        {
            // Finds the schema by its position in the shared file descriptor, so this index has to
            // stay in step with that descriptor's message order.
            get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[24]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            // Lets code that holds only an IMessage reach the same static descriptor.
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public XFile()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public XFile(XFile other) : this()
        {
            // Strings are immutable and SavedDate is a value type, so copying the references gives
            // an independent clone without duplicating the possibly large FileData and
            // ThumbnailImage strings.
            obsoleteID_ = other.obsoleteID_;
            fileID_ = other.fileID_;
            originalName_ = other.originalName_;
            savedDate_ = other.savedDate_;
            description_ = other.description_;
            fileData_ = other.fileData_;
            imageTooltip_ = other.imageTooltip_;
            thumbnailImage_ = other.thumbnailImage_;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public XFile Clone()
        {
            return new XFile(this);
        }

        /// <summary>Field number for the "ObsoleteID" field.</summary>
        public const int ObsoleteIDFieldNumber = 1;
        /// <summary>
        /// Starts as "" rather than null, so the Length checks used throughout the class never see
        /// null.
        /// </summary>
        private string obsoleteID_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string ObsoleteID
        {
            get { return obsoleteID_; }
            // CheckNotNull throws ArgumentNullException on null; assign "" to clear the field.
            set { obsoleteID_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "FileID" field.</summary>
        public const int FileIDFieldNumber = 2;
        private string fileID_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string FileID
        {
            get { return fileID_; }
            set { fileID_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "OriginalName" field.</summary>
        public const int OriginalNameFieldNumber = 3;
        private string originalName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string OriginalName
        {
            get { return originalName_; }
            set { originalName_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "SavedDate" field.</summary>
        public const int SavedDateFieldNumber = 4;
        /// <summary>
        /// Stored and sent as a plain int64 varint, and no unit or epoch conversion is applied
        /// here.
        /// </summary>
        private long savedDate_;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public long SavedDate
        {
            get { return savedDate_; }
            set { savedDate_ = value; }
        }

        /// <summary>Field number for the "Description" field.</summary>
        public const int DescriptionFieldNumber = 5;
        private string description_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Description
        {
            get { return description_; }
            set { description_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "FileData" field.</summary>
        public const int FileDataFieldNumber = 6;
        /// <summary>
        /// Carried as a protobuf string, so WriteString encodes it as UTF-8 and ReadString decodes
        /// it. Its wire size follows the encoded byte count, not the character count.
        /// </summary>
        private string fileData_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string FileData
        {
            get { return fileData_; }
            set { fileData_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "ImageTooltip" field.</summary>
        public const int ImageTooltipFieldNumber = 7;
        private string imageTooltip_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string ImageTooltip
        {
            get { return imageTooltip_; }
            set { imageTooltip_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        /// <summary>Field number for the "ThumbnailImage" field.</summary>
        public const int ThumbnailImageFieldNumber = 8;
        /// <summary>
        /// Also carried as a UTF-8 protobuf string, so its size counts the same way as FileData.
        /// </summary>
        private string thumbnailImage_ = "";
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string ThumbnailImage
        {
            get { return thumbnailImage_; }
            set { thumbnailImage_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            // A null argument or an object of another type becomes null through the as cast and
            // compares unequal.
            return Equals(other as XFile);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(XFile other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Uses ordinal, case-sensitive string comparison. FileData and ThumbnailImage are
            // compared in full, so the cost grows with their length whenever all earlier fields
            // match.
            if (ObsoleteID != other.ObsoleteID) return false;
            if (FileID != other.FileID) return false;
            if (OriginalName != other.OriginalName) return false;
            if (SavedDate != other.SavedDate) return false;
            if (Description != other.Description) return false;
            if (FileData != other.FileData) return false;
            if (ImageTooltip != other.ImageTooltip) return false;
            if (ThumbnailImage != other.ThumbnailImage) return false;
            return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // Starts from a seed of 1 and XORs in the hash of each non-default field, so equal
            // messages always hash alike. Hashing FileData also walks the whole string.
            int hash = 1;
            if (ObsoleteID.Length != 0) hash ^= ObsoleteID.GetHashCode();
            if (FileID.Length != 0) hash ^= FileID.GetHashCode();
            if (OriginalName.Length != 0) hash ^= OriginalName.GetHashCode();
            if (SavedDate != 0L) hash ^= SavedDate.GetHashCode();
            if (Description.Length != 0) hash ^= Description.GetHashCode();
            if (FileData.Length != 0) hash ^= FileData.GetHashCode();
            if (ImageTooltip.Length != 0) hash ^= ImageTooltip.GetHashCode();
            if (ThumbnailImage.Length != 0) hash ^= ThumbnailImage.GetHashCode();
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override string ToString()
        {
            // Renders the message as JSON for diagnostics, leaving out default fields, which can
            // make the output large when FileData is set.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Each tag is (field number << 3) | wire type. 10 is field 1 with wire type 2
            // (length-delimited), and every string field here uses wire type 2.
            if (ObsoleteID.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(ObsoleteID);
            }
            if (FileID.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(FileID);
            }
            if (OriginalName.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(OriginalName);
            }
            // Tag 32 is field 4 with wire type 0, a varint, since SavedDate is the only numeric
            // field.
            if (SavedDate != 0L)
            {
                output.WriteRawTag(32);
                output.WriteInt64(SavedDate);
            }
            if (Description.Length != 0)
            {
                output.WriteRawTag(42);
                output.WriteString(Description);
            }
            if (FileData.Length != 0)
            {
                output.WriteRawTag(50);
                output.WriteString(FileData);
            }
            if (ImageTooltip.Length != 0)
            {
                output.WriteRawTag(58);
                output.WriteString(ImageTooltip);
            }
            if (ThumbnailImage.Length != 0)
            {
                // Tag 66 is field 8 as a length-delimited string. It still fits in one byte
                // because field numbers up to 15 need only one tag byte.
                output.WriteRawTag(66);
                output.WriteString(ThumbnailImage);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize()
        {
            // Each present field costs one tag byte plus its payload, and a string payload is a
            // varint length followed by its UTF-8 bytes. For example, FileID "a1" costs 1 + 1 + 2
            // = 4 bytes, and a 200-byte FileData needs a two-byte length, so it costs 1 + 2 + 200
            // = 203 bytes.
            int size = 0;
            if (ObsoleteID.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(ObsoleteID);
            }
            if (FileID.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(FileID);
            }
            if (OriginalName.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(OriginalName);
            }
            if (SavedDate != 0L)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(SavedDate);
            }
            if (Description.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
            }
            if (FileData.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(FileData);
            }
            if (ImageTooltip.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(ImageTooltip);
            }
            if (ThumbnailImage.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(ThumbnailImage);
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(XFile other)
        {
            // A null source merges nothing instead of throwing.
            if (other == null)
            {
                return;
            }
            // Only non-empty strings and a non-zero SavedDate overwrite, so merging can set fields
            // but never clear them back to "" or 0.
            if (other.ObsoleteID.Length != 0)
            {
                ObsoleteID = other.ObsoleteID;
            }
            if (other.FileID.Length != 0)
            {
                FileID = other.FileID;
            }
            if (other.OriginalName.Length != 0)
            {
                OriginalName = other.OriginalName;
            }
            if (other.SavedDate != 0L)
            {
                SavedDate = other.SavedDate;
            }
            if (other.Description.Length != 0)
            {
                Description = other.Description;
            }
            if (other.FileData.Length != 0)
            {
                FileData = other.FileData;
            }
            if (other.ImageTooltip.Length != 0)
            {
                ImageTooltip = other.ImageTooltip;
            }
            if (other.ThumbnailImage.Length != 0)
            {
                ThumbnailImage = other.ThumbnailImage;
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
                    // Unknown tags, and known field numbers with the wrong wire type, are skipped
                    // and dropped. Nothing stores them, so they are lost on the next WriteTo.
                    default:
                        input.SkipLastField();
                        break;
                    case 10:
                        {
                            // A repeated occurrence of the same field overwrites the earlier
                            // value, so the last one in the input wins.
                            ObsoleteID = input.ReadString();
                            break;
                        }
                    case 18:
                        {
                            FileID = input.ReadString();
                            break;
                        }
                    case 26:
                        {
                            OriginalName = input.ReadString();
                            break;
                        }
                    case 32:
                        {
                            // Reads a varint as int64, matching the WriteInt64 and
                            // ComputeInt64Size calls for field 4.
                            SavedDate = input.ReadInt64();
                            break;
                        }
                    case 42:
                        {
                            Description = input.ReadString();
                            break;
                        }
                    case 50:
                        {
                            FileData = input.ReadString();
                            break;
                        }
                    case 58:
                        {
                            ImageTooltip = input.ReadString();
                            break;
                        }
                    case 66:
                        {
                            ThumbnailImage = input.ReadString();
                            break;
                        }
                }
            }
        }
    }
}

#endregion Designer generated code
