    /*
     * Defines two protocol buffer message types, each able to copy, compare, hash, size, serialize
     * and parse itself: one carries a unit of exchanged work plus a list of file IDs, the other a
     * record-type lookup entry. Data goes out through CalculateSize and WriteTo, which must visit
     * the same fields under the same conditions. Data comes in through
     * MergeFrom(CodedInputStream), which dispatches on wire tags, or through MergeFrom of another
     * instance. Fields left at their default (zero or empty string) are not written, do not affect
     * the hash and are ignored when merging from another object. String setters reject null, so no
     * string field is ever null.
     */
    #pragma warning disable 1591, 0612, 3021
    #region Designer generated code

    using pb = global::Google.Protobuf;
    using pbc = global::Google.Protobuf.Collections;
    using pbr = global::Google.Protobuf.Reflection;
    using scg = global::System.Collections.Generic;
    using lang = global::System.Enum;
    using ms = global::System.Reflection;
    using linq = global::System.Linq;
    namespace Dalrinor.Protobuf {

      #region Messages

      /// <summary>
      ///	The Dalrinor Message is a unit of work that passes messages back and forth to the Airport.
      /// </summary>
      public sealed class XMessage : pb::IMessage<XMessage> {
        /// <summary>
        /// One shared parser serves every parse call. Its factory supplies a fresh, empty XMessage,
        /// and parsing then fills it through MergeFrom.
        /// </summary>
        private static readonly pb::MessageParser<XMessage> _parser = new pb::MessageParser<XMessage>(() => new XMessage());
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<XMessage> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Looks up the descriptor by position, taking entry 15 of the shared file descriptor's
          // message types. The message order there must keep this type at that index, or
          // reflection and the JSON formatting used by ToString will describe the wrong message.
          get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[15]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          // The explicit interface member forwards to the static Descriptor, so type-level and
          // instance-level lookups always return the same object.
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public XMessage() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public XMessage(XMessage other) : this() {
          // Scalar and string fields are copied by plain assignment, which is enough because
          // strings are immutable.
          messageID_ = other.messageID_;
          tempMessageID_ = other.tempMessageID_;
          responseID_ = other.responseID_;
          recordID_ = other.recordID_;
          userID_ = other.userID_;
          subject_ = other.subject_;
          message_ = other.message_;
          dateCreated_ = other.dateCreated_;
          dateProcessed_ = other.dateProcessed_;
          fileSize_ = other.fileSize_;
          transportType_ = other.transportType_;
          address_ = other.address_;
          msgStatus_ = other.msgStatus_;
          messageTemplateID_ = other.messageTemplateID_;
          lastEditDate_ = other.lastEditDate_;
          // Only the repeated list needs Clone. Without it, the copy and the source would share
          // one mutable list, and adding a file ID to either would change both.
          fileID_ = other.fileID_.Clone();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public XMessage Clone() {
          // The result equals this instance under Equals but shares no mutable state with it.
          return new XMessage(this);
        }

        /// <summary>Field number for the "MessageID" field.</summary>
        public const int MessageIDFieldNumber = 1;
        /// <summary>
        /// Zero is this field's default. WriteTo leaves it out and MergeFrom(XMessage) will not
        /// copy a zero over an existing value, so on the wire an ID of 0 looks the same as an unset
        /// one.
        /// </summary>
        private int messageID_;

        /// <summary>
        /// ID of the current Message
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int MessageID {
          get { return messageID_; }
          set {
            messageID_ = value;
          }
        }

        /// <summary>Field number for the "TempMessageID" field.</summary>
        public const int TempMessageIDFieldNumber = 2;
        /// <summary>
        /// Starts as the empty string rather than null. The empty string is the default that
        /// WriteTo skips.
        /// </summary>
        private string tempMessageID_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string TempMessageID {
          get { return tempMessageID_; }
          set {
            // CheckNotNull throws ArgumentNullException for null. This keeps every string field
            // non-null, which Equals, GetHashCode, WriteTo and CalculateSize rely on when they
            // read Length without a null check.
            tempMessageID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "ResponseID" field.</summary>
        public const int ResponseIDFieldNumber = 3;
        /// <summary>
        /// An int has no null. A message parsed without this field reads back as 0, which is
        /// therefore the only "none" value the code can express.
        /// </summary>
        private int responseID_;

        /// <summary>
        /// The previous message that built the current response.  NULL otherwise.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ResponseID {
          get { return responseID_; }
          set {
            responseID_ = value;
          }
        }

        /// <summary>Field number for the "RecordID" field.</summary>
        public const int RecordIDFieldNumber = 4;
        private int recordID_;

        /// <summary>
        /// For observations, this will be NULL.
        /// Otherwise this will link to a thin observations table that contains keys and disease ids which
        /// Analysis Plans are built off of.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RecordID {
          get { return recordID_; }
          set {
            recordID_ = value;
          }
        }

        /// <summary>Field number for the "UserID" field.</summary>
        public const int UserIDFieldNumber = 5;
        private string userID_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string UserID {
          get { return userID_; }
          set {
            userID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "Subject" field.</summary>
        public const int SubjectFieldNumber = 6;
        private string subject_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Subject {
          get { return subject_; }
          set {
            subject_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "Message" field.</summary>
        public const int MessageFieldNumber = 7;
        private string message_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Message {
          get { return message_; }
          set {
            message_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "DateCreated" field.</summary>
        public const int DateCreatedFieldNumber = 8;
        /// <summary>
        /// Stored as a 64-bit integer whose unit is not fixed by this code. It is written as a
        /// varint under tag 64 (field 8, wire type 0).
        /// </summary>
        private long dateCreated_;

        /// <summary>
        /// Created date of the current message
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long DateCreated {
          get { return dateCreated_; }
          set {
            dateCreated_ = value;
          }
        }

        /// <summary>Field number for the "DateProcessed" field.</summary>
        public const int DateProcessedFieldNumber = 9;
        private long dateProcessed_;

        /// <summary>
        /// Date and time when the airport was finished processing the message and created the response
        /// file.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long DateProcessed {
          get { return dateProcessed_; }
          set {
            dateProcessed_ = value;
          }
        }

        /// <summary>Field number for the "FileSize" field.</summary>
        public const int FileSizeFieldNumber = 10;
        private int fileSize_;

        /// <summary>
        /// Aggregate file size of all files contained in this message.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int FileSize {
          get { return fileSize_; }
          set {
            fileSize_ = value;
          }
        }

        /// <summary>Field number for the "TransportType" field.</summary>
        public const int TransportTypeFieldNumber = 11;
        /// <summary>
        /// A plain int, not an enum, so any value is accepted and stored without validation.
        /// </summary>
        private int transportType_;

        /// <summary>
        /// Defines the transport type used to send this message.  Currently PC, TCP, etc.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int TransportType {
          get { return transportType_; }
          set {
            transportType_ = value;
          }
        }

        /// <summary>Field number for the "Address" field.</summary>
        public const int AddressFieldNumber = 12;
        private string address_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Address {
          get { return address_; }
          set {
            address_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "MsgStatus" field.</summary>
        public const int MsgStatusFieldNumber = 13;
        /// <summary>
        /// Also a plain int. The setter does no range check, so any status number round-trips
        /// unchanged.
        /// </summary>
        private int msgStatus_;

        /// <summary>
        /// Indicates the current status of the message - inbound, outbound, completed, error, etc.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int MsgStatus {
          get { return msgStatus_; }
          set {
            msgStatus_ = value;
          }
        }

        /// <summary>Field number for the "MessageTemplateID" field.</summary>
        public const int MessageTemplateIDFieldNumber = 14;
        private int messageTemplateID_;

        /// <summary>
        /// Message template - determines what kind of message is being sent.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int MessageTemplateID {
          get { return messageTemplateID_; }
          set {
            messageTemplateID_ = value;
          }
        }

        /// <summary>Field number for the "LastEditDate" field.</summary>
        public const int LastEditDateFieldNumber = 15;
        private long lastEditDate_;

        /// <summary>
        /// Date the message was last edited (created, transmitted, or complete)
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long LastEditDate {
          get { return lastEditDate_; }
          set {
            lastEditDate_ = value;
          }
        }

        /// <summary>Field number for the "FileID" field.</summary>
        public const int FileIDFieldNumber = 16;
        /// <summary>
        /// 130 is the complete tag for field 16 with wire type 2 (16 &lt;&lt; 3 | 2 = 128 + 2).
        /// Because it exceeds 127 it takes two varint bytes, so this field is written and sized
        /// through the codec rather than the one-byte tag shortcut used for fields 1 to 15.
        /// </summary>
        private static readonly pb::FieldCodec<string> _repeated_fileID_codec
            = pb::FieldCodec.ForString(130);
        /// <summary>
        /// Readonly and created with the object, so the list is never null and is never replaced.
        /// Callers change its contents only through the getter.
        /// </summary>
        private readonly pbc::RepeatedField<string> fileID_ = new pbc::RepeatedField<string>();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<string> FileID {
          // Returns the live list, not a copy, so anything a caller adds or removes changes this
          // message directly.
          get { return fileID_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          // The as cast turns any object that is not an XMessage, including null, into null, which
          // the typed overload then rejects.
          return Equals(other as XMessage);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(XMessage other) {
          // A null argument is never equal, so Equals(null) returns false instead of throwing.
          if (ReferenceEquals(other, null)) {
            return false;
          }
          // Same instance is a shortcut; every field would match anyway.
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Fields are compared in declaration order, stopping at the first difference. The string
          // != operator compares values ordinally, not references.
          if (MessageID != other.MessageID) return false;
          if (TempMessageID != other.TempMessageID) return false;
          if (ResponseID != other.ResponseID) return false;
          if (RecordID != other.RecordID) return false;
          if (UserID != other.UserID) return false;
          if (Subject != other.Subject) return false;
          if (Message != other.Message) return false;
          if (DateCreated != other.DateCreated) return false;
          if (DateProcessed != other.DateProcessed) return false;
          if (FileSize != other.FileSize) return false;
          if (TransportType != other.TransportType) return false;
          if (Address != other.Address) return false;
          if (MsgStatus != other.MsgStatus) return false;
          if (MessageTemplateID != other.MessageTemplateID) return false;
          if (LastEditDate != other.LastEditDate) return false;
          // RepeatedField equality compares counts and elements in order, so the same file IDs in
          // a different order make the two messages unequal.
          if(!fileID_.Equals(other.fileID_)) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          // Starts at 1 and XORs in the hash of each non-default field. Skipping defaults keeps
          // the result consistent with Equals. For example, MessageID 5 with every other scalar at
          // its default gives 1 ^ 5 = 4 before the list is mixed in, since int.GetHashCode returns
          // the value itself.
          int hash = 1;
          if (MessageID != 0) hash ^= MessageID.GetHashCode();
          if (TempMessageID.Length != 0) hash ^= TempMessageID.GetHashCode();
          if (ResponseID != 0) hash ^= ResponseID.GetHashCode();
          if (RecordID != 0) hash ^= RecordID.GetHashCode();
          if (UserID.Length != 0) hash ^= UserID.GetHashCode();
          if (Subject.Length != 0) hash ^= Subject.GetHashCode();
          if (Message.Length != 0) hash ^= Message.GetHashCode();
          if (DateCreated != 0L) hash ^= DateCreated.GetHashCode();
          if (DateProcessed != 0L) hash ^= DateProcessed.GetHashCode();
          if (FileSize != 0) hash ^= FileSize.GetHashCode();
          if (TransportType != 0) hash ^= TransportType.GetHashCode();
          if (Address.Length != 0) hash ^= Address.GetHashCode();
          if (MsgStatus != 0) hash ^= MsgStatus.GetHashCode();
          if (MessageTemplateID != 0) hash ^= MessageTemplateID.GetHashCode();
          if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
          // The list is always mixed in, empty or not, because its hash is computed from its
          // contents.
          hash ^= fileID_.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          // Produces JSON text for logging and debugging. It is not the binary form that WriteTo
          // emits.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Fields are written in ascending field-number order, each as a one-byte tag followed by
          // its value. The tag is the field number shifted left three bits, OR'd with the wire
          // type: MessageID is 1 << 3 | 0 = 8. Zero values are skipped here, which is what drops
          // defaults from the output.
          if (MessageID != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(MessageID);
          }
          if (TempMessageID.Length != 0) {
            // Tag 18 is 2 << 3 | 2, wire type 2 being length-delimited: WriteString emits a varint
            // byte length and then the UTF-8 bytes.
            output.WriteRawTag(18);
            output.WriteString(TempMessageID);
          }
          if (ResponseID != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(ResponseID);
          }
          if (RecordID != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(RecordID);
          }
          if (UserID.Length != 0) {
            output.WriteRawTag(42);
            output.WriteString(UserID);
          }
          if (Subject.Length != 0) {
            output.WriteRawTag(50);
            output.WriteString(Subject);
          }
          if (Message.Length != 0) {
            output.WriteRawTag(58);
            output.WriteString(Message);
          }
          // Tag 64 is 8 << 3 | 0. Int64 values are plain varints, so a negative date costs ten
          // bytes.
          if (DateCreated != 0L) {
            output.WriteRawTag(64);
            output.WriteInt64(DateCreated);
          }
          if (DateProcessed != 0L) {
            output.WriteRawTag(72);
            output.WriteInt64(DateProcessed);
          }
          if (FileSize != 0) {
            output.WriteRawTag(80);
            output.WriteInt32(FileSize);
          }
          if (TransportType != 0) {
            output.WriteRawTag(88);
            output.WriteInt32(TransportType);
          }
          if (Address.Length != 0) {
            output.WriteRawTag(98);
            output.WriteString(Address);
          }
          if (MsgStatus != 0) {
            output.WriteRawTag(104);
            output.WriteInt32(MsgStatus);
          }
          if (MessageTemplateID != 0) {
            output.WriteRawTag(112);
            output.WriteInt32(MessageTemplateID);
          }
          if (LastEditDate != 0L) {
            // Tag 120 is 15 << 3 | 0. Field 15 is the last field whose tag still fits in a single
            // byte.
            output.WriteRawTag(120);
            output.WriteInt64(LastEditDate);
          }
          // Runs unconditionally: the codec writes a two-byte tag plus a length-prefixed string
          // for each element, and nothing at all for an empty list.
          fileID_.WriteTo(output, _repeated_fileID_codec);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          // Must mirror WriteTo field for field and condition for condition. Any field written but
          // not counted, or counted but not written, makes the reported size disagree with the
          // bytes WriteTo actually produces.
          int size = 0;
          if (MessageID != 0) {
            // The leading 1 is the one-byte tag, valid only for fields 1 to 15. ComputeInt32Size
            // gives the varint length: MessageID 300 takes two bytes, for a total of 3, while a
            // negative value such as -1 is sign-extended to ten bytes, for a total of 11.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(MessageID);
          }
          if (TempMessageID.Length != 0) {
            // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so TempMessageID
            // "ab" gives 1 + (1 + 2) = 4. Non-ASCII characters count by their UTF-8 byte length,
            // not by character count.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(TempMessageID);
          }
          if (ResponseID != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ResponseID);
          }
          if (RecordID != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordID);
          }
          if (UserID.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(UserID);
          }
          if (Subject.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Subject);
          }
          if (Message.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Message);
          }
          if (DateCreated != 0L) {
            // Same rule for 64-bit fields: a DateCreated of 1 costs 1 + 1 = 2 bytes, and larger
            // values grow by one byte per seven bits.
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(DateCreated);
          }
          if (DateProcessed != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(DateProcessed);
          }
          if (FileSize != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(FileSize);
          }
          if (TransportType != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(TransportType);
          }
          if (Address.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Address);
          }
          if (MsgStatus != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(MsgStatus);
          }
          if (MessageTemplateID != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(MessageTemplateID);
          }
          if (LastEditDate != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
          }
          // The codec's size includes each element's two-byte tag. Three file IDs of one ASCII
          // character each therefore add 3 × (2 + 1 + 1) = 12.
          size += fileID_.CalculateSize(_repeated_fileID_codec);
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(XMessage other) {
          // A null source is treated as a no-op, not an error.
          if (other == null) {
            return;
          }
          // Only non-default values are copied, so merging can set fields but never reset one to 0
          // or empty. Clearing a field means assigning it directly.
          if (other.MessageID != 0) {
            MessageID = other.MessageID;
          }
          if (other.TempMessageID.Length != 0) {
            // Goes through the property setter. The source string is already non-null, so the null
            // check here always passes.
            TempMessageID = other.TempMessageID;
          }
          if (other.ResponseID != 0) {
            ResponseID = other.ResponseID;
          }
          if (other.RecordID != 0) {
            RecordID = other.RecordID;
          }
          if (other.UserID.Length != 0) {
            UserID = other.UserID;
          }
          if (other.Subject.Length != 0) {
            Subject = other.Subject;
          }
          if (other.Message.Length != 0) {
            Message = other.Message;
          }
          if (other.DateCreated != 0L) {
            DateCreated = other.DateCreated;
          }
          if (other.DateProcessed != 0L) {
            DateProcessed = other.DateProcessed;
          }
          if (other.FileSize != 0) {
            FileSize = other.FileSize;
          }
          if (other.TransportType != 0) {
            TransportType = other.TransportType;
          }
          if (other.Address.Length != 0) {
            Address = other.Address;
          }
          if (other.MsgStatus != 0) {
            MsgStatus = other.MsgStatus;
          }
          if (other.MessageTemplateID != 0) {
            MessageTemplateID = other.MessageTemplateID;
          }
          if (other.LastEditDate != 0L) {
            LastEditDate = other.LastEditDate;
          }
          // Appends rather than replaces: the other message's file IDs go after the existing ones,
          // duplicates included. Merging the same message twice therefore doubles its entries in
          // the list.
          fileID_.Add(other.fileID_);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          // Reads tags until ReadTag returns 0, meaning no more input. If a field appears more
          // than once in the stream, each read overwrites the last, so the final occurrence wins.
          // Unlike MergeFrom(XMessage), a zero read from the stream is assigned.
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Tags this type does not define are skipped rather than rejected, so the
                // remaining known fields still parse. Placing default first does not change how
                // the case labels match.
                input.SkipLastField();
                break;
              case 8: {
                MessageID = input.ReadInt32();
                break;
              }
              case 18: {
                // ReadString reads a length prefix and then that many UTF-8 bytes, and never hands
                // null to the setter.
                TempMessageID = input.ReadString();
                break;
              }
              case 24: {
                ResponseID = input.ReadInt32();
                break;
              }
              case 32: {
                RecordID = input.ReadInt32();
                break;
              }
              case 42: {
                UserID = input.ReadString();
                break;
              }
              case 50: {
                Subject = input.ReadString();
                break;
              }
              case 58: {
                Message = input.ReadString();
                break;
              }
              case 64: {
                DateCreated = input.ReadInt64();
                break;
              }
              case 72: {
                DateProcessed = input.ReadInt64();
                break;
              }
              case 80: {
                FileSize = input.ReadInt32();
                break;
              }
              case 88: {
                TransportType = input.ReadInt32();
                break;
              }
              case 98: {
                Address = input.ReadString();
                break;
              }
              case 104: {
                MsgStatus = input.ReadInt32();
                break;
              }
              case 112: {
                MessageTemplateID = input.ReadInt32();
                break;
              }
              case 120: {
                LastEditDate = input.ReadInt64();
                break;
              }
              case 130: {
                // Appends the strings read for tag 130 to the existing list in stream order.
                // Parsing into a message that already has file IDs therefore extends the list
                // instead of replacing it.
                fileID_.AddEntriesFrom(input, _repeated_fileID_codec);
                break;
              }
            }
          }
        }

      }

      #endregion

      /// <summary>
      /// Contains lookup information about different kinds of card.
      /// </summary>
      public sealed class XRecordType : pb::IMessage<XRecordType> {
        /// <summary>
        /// Same pattern as the other parser: the factory creates an empty XRecordType, which
        /// parsing then fills.
        /// </summary>
        private static readonly pb::MessageParser<XRecordType> _parser = new pb::MessageParser<XRecordType>(() => new XRecordType());
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<XRecordType> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Positional lookup again, at index 16, directly after the other message at 15.
          // Reordering the message types breaks both.
          get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[16]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public XRecordType() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public XRecordType(XRecordType other) : this() {
          // Every field is a scalar or a string and there is no list, so plain assignment already
          // gives a fully independent copy.
          recordTypeID_ = other.recordTypeID_;
          description_ = other.description_;
          keyFormID_ = other.keyFormID_;
          defaultFormID_ = other.defaultFormID_;
          columnList_ = other.columnList_;
          lastEditBy_ = other.lastEditBy_;
          lastEditDate_ = other.lastEditDate_;
          defaultDeviceFormID_ = other.defaultDeviceFormID_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public XRecordType Clone() {
          // Equal to this instance under Equals. Later changes to either object do not affect the
          // other.
          return new XRecordType(this);
        }

        /// <summary>Field number for the "RecordTypeID" field.</summary>
        public const int RecordTypeIDFieldNumber = 1;
        private int recordTypeID_;

        /// <summary>
        /// ID for the card type
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int RecordTypeID {
          get { return recordTypeID_; }
          set {
            recordTypeID_ = value;
          }
        }

        /// <summary>Field number for the "Description" field.</summary>
        public const int DescriptionFieldNumber = 2;
        /// <summary>
        /// The empty string is the default here too, so a blank description is never written and is
        /// never merged over a non-blank one.
        /// </summary>
        private string description_ = "";

        /// <summary>
        /// Description of the record - e.g. Malaria Health Facility Record
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Description {
          get { return description_; }
          set {
            description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "KeyFormID" field.</summary>
        public const int KeyFormIDFieldNumber = 3;
        private string keyFormID_ = "";

        /// <summary>
        /// KeyFormID is the main form ID for the record
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string KeyFormID {
          get { return keyFormID_; }
          set {
            keyFormID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "DefaultFormID" field.</summary>
        public const int DefaultFormIDFieldNumber = 4;
        private string defaultFormID_ = "";

        /// <summary>
        /// The default form's FormID
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string DefaultFormID {
          get { return defaultFormID_; }
          set {
            defaultFormID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "ColumnList" field.</summary>
        public const int ColumnListFieldNumber = 5;
        /// <summary>
        /// Held as a single string. Nothing in this type splits or checks it; it is stored,
        /// compared and serialized as is.
        /// </summary>
        private string columnList_ = "";

        /// <summary>
        /// List of columns this record type displays.  The spacing of the columns is ignored.  Leave
        /// spacing so you can see a nice 'view' of the card type on both the thin client and rich client.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ColumnList {
          get { return columnList_; }
          set {
            columnList_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "LastEditBy" field.</summary>
        public const int LastEditByFieldNumber = 6;
        private string lastEditBy_ = "";

        /// <summary>
        /// UserId of the person who last edited this record.
        /// </summary>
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
        /// Shares its name with the other message's LastEditDate but uses field 7 (tag 56), not
        /// field 15 (tag 120). The two are not interchangeable on the wire.
        /// </summary>
        private long lastEditDate_;

        /// <summary>
        /// Last time this record was edited.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long LastEditDate {
          get { return lastEditDate_; }
          set {
            lastEditDate_ = value;
          }
        }

        /// <summary>Field number for the "DefaultDeviceFormID" field.</summary>
        public const int DefaultDeviceFormIDFieldNumber = 8;
        /// <summary>
        /// Field 8 with wire type 2 gives tag 8 &lt;&lt; 3 | 2 = 66.
        /// </summary>
        private string defaultDeviceFormID_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string DefaultDeviceFormID {
          get { return defaultDeviceFormID_; }
          set {
            defaultDeviceFormID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          // Non-XMessage arguments are handled the same way: the as cast turns anything that is
          // not an XRecordType into null, which then compares unequal.
          return Equals(other as XRecordType);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(XRecordType other) {
          // Null is never equal; a reference to the same object always is.
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Compares all eight fields in order and returns false at the first mismatch. Strings
          // compare by ordinal value.
          if (RecordTypeID != other.RecordTypeID) return false;
          if (Description != other.Description) return false;
          if (KeyFormID != other.KeyFormID) return false;
          if (DefaultFormID != other.DefaultFormID) return false;
          if (ColumnList != other.ColumnList) return false;
          if (LastEditBy != other.LastEditBy) return false;
          if (LastEditDate != other.LastEditDate) return false;
          if (DefaultDeviceFormID != other.DefaultDeviceFormID) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          // XORs the hashes of non-default fields into a start value of 1. With only RecordTypeID
          // 3 set, the result is 1 ^ 3 = 2.
          int hash = 1;
          if (RecordTypeID != 0) hash ^= RecordTypeID.GetHashCode();
          if (Description.Length != 0) hash ^= Description.GetHashCode();
          if (KeyFormID.Length != 0) hash ^= KeyFormID.GetHashCode();
          if (DefaultFormID.Length != 0) hash ^= DefaultFormID.GetHashCode();
          if (ColumnList.Length != 0) hash ^= ColumnList.GetHashCode();
          if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
          if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
          if (DefaultDeviceFormID.Length != 0) hash ^= DefaultDeviceFormID.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Writes fields 1 to 8 in ascending order, each with a one-byte tag, skipping zero and
          // empty values. The tags are 8, 18, 26, 34, 42, 50, 56 and 66: for example KeyFormID is
          // 3 << 3 | 2 = 26.
          if (RecordTypeID != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(RecordTypeID);
          }
          if (Description.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(Description);
          }
          if (KeyFormID.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(KeyFormID);
          }
          if (DefaultFormID.Length != 0) {
            output.WriteRawTag(34);
            output.WriteString(DefaultFormID);
          }
          if (ColumnList.Length != 0) {
            output.WriteRawTag(42);
            output.WriteString(ColumnList);
          }
          if (LastEditBy.Length != 0) {
            output.WriteRawTag(50);
            output.WriteString(LastEditBy);
          }
          if (LastEditDate != 0L) {
            output.WriteRawTag(56);
            output.WriteInt64(LastEditDate);
          }
          if (DefaultDeviceFormID.Length != 0) {
            output.WriteRawTag(66);
            output.WriteString(DefaultDeviceFormID);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          // Every tag in this type fits in one byte, hence the constant 1 on each line. Conditions
          // must stay identical to those in WriteTo.
          int size = 0;
          if (RecordTypeID != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordTypeID);
          }
          if (Description.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
          }
          if (KeyFormID.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(KeyFormID);
          }
          if (DefaultFormID.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(DefaultFormID);
          }
          if (ColumnList.Length != 0) {
            // For a ColumnList of 200 ASCII characters the length prefix needs two bytes, giving 1
            // + (2 + 200) = 203.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(ColumnList);
          }
          if (LastEditBy.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
          }
          if (LastEditDate != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
          }
          if (DefaultDeviceFormID.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(DefaultDeviceFormID);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(XRecordType other) {
          // Null input leaves this object unchanged.
          if (other == null) {
            return;
          }
          // Copies only non-default values, so merging can overwrite fields but cannot blank them.
          if (other.RecordTypeID != 0) {
            RecordTypeID = other.RecordTypeID;
          }
          if (other.Description.Length != 0) {
            Description = other.Description;
          }
          if (other.KeyFormID.Length != 0) {
            KeyFormID = other.KeyFormID;
          }
          if (other.DefaultFormID.Length != 0) {
            DefaultFormID = other.DefaultFormID;
          }
          if (other.ColumnList.Length != 0) {
            ColumnList = other.ColumnList;
          }
          if (other.LastEditBy.Length != 0) {
            LastEditBy = other.LastEditBy;
          }
          if (other.LastEditDate != 0L) {
            LastEditDate = other.LastEditDate;
          }
          if (other.DefaultDeviceFormID.Length != 0) {
            DefaultDeviceFormID = other.DefaultDeviceFormID;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Loops until the input is exhausted. A repeated tag overwrites the earlier value, and
          // zeros or empty strings read from the stream are assigned.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Unknown fields are skipped, so input from a schema with extra fields still
                // parses the known ones.
                input.SkipLastField();
                break;
              case 8: {
                RecordTypeID = input.ReadInt32();
                break;
              }
              case 18: {
                Description = input.ReadString();
                break;
              }
              case 26: {
                KeyFormID = input.ReadString();
                break;
              }
              case 34: {
                DefaultFormID = input.ReadString();
                break;
              }
              case 42: {
                ColumnList = input.ReadString();
                break;
              }
              case 50: {
                LastEditBy = input.ReadString();
                break;
              }
              case 56: {
                // Tag 56 is 7 << 3 | 0, a varint, read as a signed 64-bit value.
                LastEditDate = input.ReadInt64();
                break;
              }
              case 66: {
                // The last defined tag. Any tag above 66, or any tag with a different wire type,
                // falls to the skip branch.
                DefaultDeviceFormID = input.ReadString();
                break;
              }
            }
          }
        }

      }

    }

    #endregion
    #pragma warning restore 1591, 0612, 3021
