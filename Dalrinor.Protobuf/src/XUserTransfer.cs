/*
 * Holds one user record as a protocol buffers message with forty-seven scalar fields (strings, 32-
 * and 64-bit integers and booleans) and converts it to and from the protobuf binary wire format.
 * WriteTo emits each field whose value differs from its default, in ascending field-number order,
 * each behind a tag that packs the field number and wire type. CalculateSize predicts the exact
 * byte count of that output under the same skip conditions. MergeFrom(CodedInputStream) reads tags
 * until the input ends and routes each to the matching property setter, while
 * MergeFrom(XUserTransfer) copies in only the other message's non-default values. The string
 * setters reject null, so every string field stays non-null and the other methods can read Length
 * without checks.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System.Diagnostics;

namespace Dalrinor.Protobuf
{
    #region Messages
    /// <summary>
    /// Implementing IMessage&lt;XUserTransfer&gt; lets the library's MessageParser,
    /// CodedOutputStream serialisation and JsonFormatter handle this type. Every field follows the
    /// same rule throughout the class: a value equal to its default (empty string, zero, false)
    /// counts as absent. Such a value is not written, adds nothing to the size or the hash, and is
    /// not copied by merging.
    /// </summary>
    public sealed class XUserTransfer : IMessage<XUserTransfer> {

        /// <summary>
        /// These constants fix each property's identity on the wire. The tag bytes in WriteTo and
        /// the case labels in MergeFrom are literals computed as (number &lt;&lt; 3) | wire type,
        /// so changing a constant without recomputing those literals breaks compatibility. Example:
        /// field 1 as a length-delimited string (wire type 2) gives 1 &lt;&lt; 3 | 2 = 10.
        /// </summary>
        public const int ApplicationIDFieldNumber = 1;
        public const int UserIDFieldNumber = 2;
        public const int PasswordFieldNumber = 3;
        /// <summary>
        /// Field 4 is a varint (wire type 0), so its tag is 4 &lt;&lt; 3 | 0 = 32, the value used
        /// for PasswordFormat in both WriteTo and MergeFrom.
        /// </summary>
        public const int PasswordFormatFieldNumber = 4;
        /// <summary>
        /// Value-typed backing fields like this one start at the language default (0 or false) and
        /// need no initialiser. The string fields further down must start as "" to keep the
        /// non-null rule.
        /// </summary>
        private int passwordFormat_;

        public const int PasswordSaltFieldNumber = 5;
        public const int IsApprovedFieldNumber = 6;
        private bool isApproved_;

        /// <summary>
        /// IsLockedOut is field 7, a varint bool with tag 7 &lt;&lt; 3 = 56; like every bool here
        /// it is written only when true.
        /// </summary>
        public const int IsLockedOutFieldNumber = 7;
        private bool isLockedOut_;

        /// <summary>
        /// Dates and expiries are stored as 64-bit integers and written as int64 varints; the code
        /// gives them no unit. A negative value is accepted, but it encodes as ten bytes because
        /// int64 varints are sign-extended.
        /// </summary>
        public const int CreateDateFieldNumber = 8;
        private long createDate_;

        public const int LastLoginDateFieldNumber = 9;
        private long lastLoginDate_;

        public const int LastPasswordChangedDateFieldNumber = 10;
        private long lastPasswordChangedDate_;

        /// <summary>
        /// UserName is field 11 but its backing field is declared after the dates. Wire order
        /// follows the field numbers, so WriteTo emits it between LastPasswordChangedDate (10) and
        /// LastActivityDate (12).
        /// </summary>
        public const int UserNameFieldNumber = 11;
        public const int LastActivityDateFieldNumber = 12;
        private long lastActivityDate_;

        public const int FirstNameFieldNumber = 13;
        public const int SurnameFieldNumber = 14;
        /// <summary>
        /// Email, field 15, is the highest number whose tag fits in one byte: 15 &lt;&lt; 3 | 2 =
        /// 122, which is below 128.
        /// </summary>
        public const int EmailFieldNumber = 15;
        /// <summary>
        /// From field 16 on, a tag no longer fits in one varint byte. 16 &lt;&lt; 3 | 2 = 130 is at
        /// least 128, so it is written as the two bytes 130, 1. CalculateSize therefore charges 2
        /// tag bytes instead of 1 for every field numbered 16 through 47.
        /// </summary>
        public const int PINFieldNumber = 16;
        public const int JobTitleFieldNumber = 17;
        public const int ProfileImageFieldNumber = 18;
        public const int IsSuperUserFieldNumber = 19;
        private bool isSuperUser_;

        public const int IsTabletUserFieldNumber = 20;
        private bool isTabletUser_;

        public const int DuoNameFieldNumber = 21;
        public const int Card1ExpiryFieldNumber = 22;
        private long card1Expiry_;

        public const int Card1KeyFieldNumber = 23;
        public const int Card2ExpiryFieldNumber = 24;
        private long card2Expiry_;

        public const int Card2KeyFieldNumber = 25;
        public const int Card3ExpiryFieldNumber = 26;
        private long card3Expiry_;

        public const int Card3KeyFieldNumber = 27;
        /// <summary>
        /// Card3Count, ActiveCard and PrintCard are int32 fields. A negative value passed to
        /// WriteInt32 is sign-extended to a ten-byte varint, and ComputeInt32Size accounts for that
        /// length.
        /// </summary>
        public const int Card3CountFieldNumber = 28;
        private int card3Count_;

        public const int ActiveCardFieldNumber = 29;
        private int activeCard_;

        public const int PrintCardFieldNumber = 30;
        private int printCard_;

        public const int TokenFieldNumber = 31;
        /// <summary>
        /// Field 32 as an int64 gives tag 32 &lt;&lt; 3 = 256, which encodes as the bytes 128, 2.
        /// MergeFrom matches the whole decoded value 256, not the raw bytes.
        /// </summary>
        public const int TokenExpiryFieldNumber = 32;
        private long tokenExpiry_;

        public const int LastEditByFieldNumber = 33;
        public const int LastEditDateFieldNumber = 34;
        private long lastEditDate_;

        public const int MobilePhoneFieldNumber = 35;
        public const int PropertiesFieldNumber = 36;
        public const int ImageIDFieldNumber = 37;
        public const int IsPortalUserFieldNumber = 38;
        private bool isPortalUser_;

        public const int ObsoleteTempPinFieldNumber = 39;
        public const int ObsoleteTempPinExpiryFieldNumber = 40;
        private long obsoleteTempPinExpiry_;

        public const int CompanyFieldNumber = 41;
        public const int IsCommercialAdminFieldNumber = 42;
        private bool isCommercialAdmin_;

        public const int IsCustomerAdminFieldNumber = 43;
        private bool isCustomerAdmin_;

        /// <summary>
        /// UserRecordID is an int32 with tag 44 &lt;&lt; 3 = 352. Its low seven bits are 96; adding
        /// the continuation bit gives 224, and 352 &gt;&gt; 7 = 2, so the bytes are 224, 2.
        /// </summary>
        public const int UserRecordIDFieldNumber = 44;
        private int userRecordID_;

        public const int ActivationCodeFieldNumber = 45;
        public const int ActivationExpiryFieldNumber = 46;
        private long activationExpiry_;

        /// <summary>
        /// Field 47 is the highest number; its tag 47 &lt;&lt; 3 | 2 = 378 encodes as 250, 2. Any
        /// field numbered up to 2047 still fits in a two-byte tag, so the 2-byte allowance in
        /// CalculateSize carries over to new fields in that range.
        /// </summary>
        public const int ActivationTokenFieldNumber = 47;

        /// <summary>
        /// Shared parser, used as XUserTransfer.Parser.ParseFrom(...). Its factory builds a fresh
        /// empty instance, which MergeFrom(CodedInputStream) then fills.
        /// </summary>
        [DebuggerNonUserCode]
        public static MessageParser<XUserTransfer> Parser { get { return _parser; } }

        /// <summary>
        /// Gets the descriptor by indexing SharedReflection.Descriptor.MessageTypes with
        /// TokenFieldNumber, whose value is 31, so it returns the entry at position 31 of that
        /// list. The result is tied to that constant: changing TokenFieldNumber changes which
        /// descriptor comes back, and with it what reflection-based code such as JsonFormatter
        /// sees.
        /// </summary>
        [DebuggerNonUserCode]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return SharedReflection.Descriptor.MessageTypes[TokenFieldNumber]; }
        }

        /// <summary>
        /// This explicit IMessage implementation forwards to the static Descriptor, so code holding
        /// the interface gets the same object.
        /// </summary>
        [DebuggerNonUserCode]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor {
            get { return Descriptor; }
        }
        /// <summary>
        /// Created once during static initialisation of the type; the Parser getter only returns
        /// this field, so every caller shares one instance.
        /// </summary>
        private static readonly MessageParser<XUserTransfer> _parser = new MessageParser<XUserTransfer>(() => new XUserTransfer());
        /// <summary>
        /// Every string field starts as "" and its setter refuses null, so Length is always
        /// readable. WriteTo, CalculateSize, GetHashCode and MergeFrom read Length directly and
        /// would throw on a null.
        /// </summary>
        private string applicationID_ = "";
        private string userID_ = "";
        private string password_ = "";
        private string passwordSalt_ = "";
        private string userName_ = "";
        private string firstName_ = "";
        private string surname_ = "";
        private string email_ = "";
        private string pIN_ = "";
        private string jobTitle_ = "";
        private string profileImage_ = "";
        private string duoName_ = "";
        private string card1Key_ = "";
        private string card2Key_ = "";
        private string card3Key_ = "";
        private string token_ = "";
        private string lastEditBy_ = "";
        private string mobilePhone_ = "";
        private string properties_ = "";
        private string imageID_ = "";
        private string obsoleteTempPin_ = "";
        private string company_ = "";
        private string activationCode_ = "";
        private string activationToken_ = "";

        /// <summary>
        /// Leaves every field at its initial default. The parser's factory and the copy
        /// constructor, which chains to this one, both start from here.
        /// </summary>
        [DebuggerNonUserCode]
        public XUserTransfer() { }
        
        /// <summary>
        /// Copies every field from other one assignment at a time. Strings are immutable and the
        /// rest are value types, so the new instance shares no mutable state with the source. A
        /// field added to the class but not listed here would come out as its default in every
        /// clone. Passing null throws NullReferenceException at the first field access.
        /// </summary>
        [DebuggerNonUserCode]
        public XUserTransfer(XUserTransfer other) : this() {
            applicationID_ = other.applicationID_;
            userID_ = other.userID_;
            password_ = other.password_;
            passwordFormat_ = other.passwordFormat_;
            passwordSalt_ = other.passwordSalt_;
            isApproved_ = other.isApproved_;
            isLockedOut_ = other.isLockedOut_;
            createDate_ = other.createDate_;
            lastLoginDate_ = other.lastLoginDate_;
            lastPasswordChangedDate_ = other.lastPasswordChangedDate_;
            userName_ = other.userName_;
            lastActivityDate_ = other.lastActivityDate_;
            firstName_ = other.firstName_;
            surname_ = other.surname_;
            email_ = other.email_;
            pIN_ = other.pIN_;
            jobTitle_ = other.jobTitle_;
            profileImage_ = other.profileImage_;
            isSuperUser_ = other.isSuperUser_;
            isTabletUser_ = other.isTabletUser_;
            duoName_ = other.duoName_;
            card1Expiry_ = other.card1Expiry_;
            card1Key_ = other.card1Key_;
            card2Expiry_ = other.card2Expiry_;
            card2Key_ = other.card2Key_;
            card3Expiry_ = other.card3Expiry_;
            card3Key_ = other.card3Key_;
            card3Count_ = other.card3Count_;
            activeCard_ = other.activeCard_;
            printCard_ = other.printCard_;
            token_ = other.token_;
            tokenExpiry_ = other.tokenExpiry_;
            lastEditBy_ = other.lastEditBy_;
            lastEditDate_ = other.lastEditDate_;
            mobilePhone_ = other.mobilePhone_;
            properties_ = other.properties_;
            imageID_ = other.imageID_;
            isPortalUser_ = other.isPortalUser_;
            obsoleteTempPin_ = other.obsoleteTempPin_;
            obsoleteTempPinExpiry_ = other.obsoleteTempPinExpiry_;
            company_ = other.company_;
            isCommercialAdmin_ = other.isCommercialAdmin_;
            isCustomerAdmin_ = other.isCustomerAdmin_;
            userRecordID_ = other.userRecordID_;
            activationCode_ = other.activationCode_;
            activationExpiry_ = other.activationExpiry_;
            activationToken_ = other.activationToken_;
        }

        /// <summary>
        /// Delegates to the copy constructor, so a clone contains exactly the fields that
        /// constructor lists.
        /// </summary>
        [DebuggerNonUserCode]
        public XUserTransfer Clone() {
            return new XUserTransfer(this);
        }

        /// <summary>
        /// String getters return the backing field directly. Setters pass the value through
        /// ProtoPreconditions.CheckNotNull, which throws ArgumentNullException on null. Assigning
        /// "" is how a field is cleared, and an empty value is then left out on the wire.
        /// </summary>
        [DebuggerNonUserCode]
        public string ApplicationID {
            get { return applicationID_; }
            set {
                applicationID_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public string UserID {
            get { return userID_; }
            set {
                userID_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public string Password {
            get { return password_; }
            set {
                password_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Numeric and boolean setters accept any value without checks; zero or false only means
        /// the field is omitted when written.
        /// </summary>
        [DebuggerNonUserCode]
        public int PasswordFormat {
            get { return passwordFormat_; }
            set {
                passwordFormat_ = value;
            }
        }

        [DebuggerNonUserCode]
        public string PasswordSalt {
            get { return passwordSalt_; }
            set {
                passwordSalt_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public bool IsApproved {
            get { return isApproved_; }
            set {
                isApproved_ = value;
            }
        }

        [DebuggerNonUserCode]
        public bool IsLockedOut {
            get { return isLockedOut_; }
            set {
                isLockedOut_ = value;
            }
        }

        [DebuggerNonUserCode]
        public long CreateDate {
            get { return createDate_; }
            set {
                createDate_ = value;
            }
        }

        [DebuggerNonUserCode]
        public long LastLoginDate {
            get { return lastLoginDate_; }
            set {
                lastLoginDate_ = value;
            }
        }

        [DebuggerNonUserCode]
        public long LastPasswordChangedDate {
            get { return lastPasswordChangedDate_; }
            set {
                lastPasswordChangedDate_ = value;
            }
        }

        [DebuggerNonUserCode]
        public string UserName {
            get { return userName_; }
            set {
                userName_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public long LastActivityDate {
            get { return lastActivityDate_; }
            set {
                lastActivityDate_ = value;
            }
        }

        [DebuggerNonUserCode]
        public string FirstName {
            get { return firstName_; }
            set {
                firstName_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public string Surname {
            get { return surname_; }
            set {
                surname_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public string Email {
            get { return email_; }
            set {
                email_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// PIN is field 16, the first property whose tag takes two bytes on the wire.
        /// </summary>
        [DebuggerNonUserCode]
        public string PIN {
            get { return pIN_; }
            set {
                pIN_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public string JobTitle {
            get { return jobTitle_; }
            set {
                jobTitle_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public string ProfileImage {
            get { return profileImage_; }
            set {
                profileImage_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public bool IsSuperUser {
            get { return isSuperUser_; }
            set {
                isSuperUser_ = value;
            }
        }

        [DebuggerNonUserCode]
        public bool IsTabletUser {
            get { return isTabletUser_; }
            set {
                isTabletUser_ = value;
            }
        }

        [DebuggerNonUserCode]
        public string DuoName {
            get { return duoName_; }
            set {
                duoName_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public long Card1Expiry {
            get { return card1Expiry_; }
            set {
                card1Expiry_ = value;
            }
        }

        [DebuggerNonUserCode]
        public string Card1Key {
            get { return card1Key_; }
            set {
                card1Key_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public long Card2Expiry {
            get { return card2Expiry_; }
            set {
                card2Expiry_ = value;
            }
        }

        [DebuggerNonUserCode]
        public string Card2Key {
            get { return card2Key_; }
            set {
                card2Key_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public long Card3Expiry {
            get { return card3Expiry_; }
            set {
                card3Expiry_ = value;
            }
        }

        [DebuggerNonUserCode]
        public string Card3Key {
            get { return card3Key_; }
            set {
                card3Key_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public int Card3Count {
            get { return card3Count_; }
            set {
                card3Count_ = value;
            }
        }

        [DebuggerNonUserCode]
        public int ActiveCard {
            get { return activeCard_; }
            set {
                activeCard_ = value;
            }
        }

        [DebuggerNonUserCode]
        public int PrintCard {
            get { return printCard_; }
            set {
                printCard_ = value;
            }
        }

        [DebuggerNonUserCode]
        public string Token {
            get { return token_; }
            set {
                token_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public long TokenExpiry {
            get { return tokenExpiry_; }
            set {
                tokenExpiry_ = value;
            }
        }

        [DebuggerNonUserCode]
        public string LastEditBy {
            get { return lastEditBy_; }
            set {
                lastEditBy_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public long LastEditDate {
            get { return lastEditDate_; }
            set {
                lastEditDate_ = value;
            }
        }

        [DebuggerNonUserCode]
        public string MobilePhone {
            get { return mobilePhone_; }
            set {
                mobilePhone_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public string Properties {
            get { return properties_; }
            set {
                properties_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public string ImageID {
            get { return imageID_; }
            set {
                imageID_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public bool IsPortalUser {
            get { return isPortalUser_; }
            set {
                isPortalUser_ = value;
            }
        }

        /// <summary>
        /// ObsoleteTempPin and its expiry are still read, written, compared, hashed and merged
        /// exactly like the other fields, under field numbers 39 and 40.
        /// </summary>
        [DebuggerNonUserCode]
        public string ObsoleteTempPin {
            get { return obsoleteTempPin_; }
            set {
                obsoleteTempPin_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public long ObsoleteTempPinExpiry {
            get { return obsoleteTempPinExpiry_; }
            set {
                obsoleteTempPinExpiry_ = value;
            }
        }

        [DebuggerNonUserCode]
        public string Company {
            get { return company_; }
            set {
                company_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public bool IsCommercialAdmin {
            get { return isCommercialAdmin_; }
            set {
                isCommercialAdmin_ = value;
            }
        }

        [DebuggerNonUserCode]
        public bool IsCustomerAdmin {
            get { return isCustomerAdmin_; }
            set {
                isCustomerAdmin_ = value;
            }
        }

        [DebuggerNonUserCode]
        public int UserRecordID {
            get { return userRecordID_; }
            set {
                userRecordID_ = value;
            }
        }

        [DebuggerNonUserCode]
        public string ActivationCode {
            get { return activationCode_; }
            set {
                activationCode_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [DebuggerNonUserCode]
        public long ActivationExpiry {
            get { return activationExpiry_; }
            set {
                activationExpiry_ = value;
            }
        }

        [DebuggerNonUserCode]
        public string ActivationToken {
            get { return activationToken_; }
            set {
                activationToken_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// The cast with as turns null, or an object of any other type, into null, which the typed
        /// overload then reports as unequal.
        /// </summary>
        [DebuggerNonUserCode]
        public override bool Equals(object other) {
            return Equals(other as XUserTransfer);
        }

        /// <summary>
        /// Compares all forty-seven properties in declaration order and returns false at the first
        /// difference. The two reference checks settle null and self comparisons before any
        /// property is read. A message holding only defaults equals a freshly constructed one.
        /// </summary>
        [DebuggerNonUserCode]
        public bool Equals(XUserTransfer other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Strings are compared with the == operator, which is ordinal and case-sensitive, so
            // "Bob" and "bob" differ. Neither side can be null, so no null handling is needed.
            if (ApplicationID != other.ApplicationID) {
                return false;
            }
            if (UserID != other.UserID) {
                return false;
            }
            if (Password != other.Password) {
                return false;
            }
            // Numbers and booleans compare directly. Because zero means absent, a message parsed
            // from bytes lacking PasswordFormat equals one where PasswordFormat was set to 0.
            if (PasswordFormat != other.PasswordFormat) {
                return false;
            }
            if (PasswordSalt != other.PasswordSalt) {
                return false;
            }
            if (IsApproved != other.IsApproved) {
                return false;
            }
            if (IsLockedOut != other.IsLockedOut) {
                return false;
            }
            if (CreateDate != other.CreateDate) {
                return false;
            }
            if (LastLoginDate != other.LastLoginDate) {
                return false;
            }
            if (LastPasswordChangedDate != other.LastPasswordChangedDate) {
                return false;
            }
            if (UserName != other.UserName) {
                return false;
            }
            if (LastActivityDate != other.LastActivityDate) {
                return false;
            }
            if (FirstName != other.FirstName) {
                return false;
            }
            if (Surname != other.Surname) {
                return false;
            }
            if (Email != other.Email) {
                return false;
            }
            if (PIN != other.PIN) {
                return false;
            }
            if (JobTitle != other.JobTitle) {
                return false;
            }
            if (ProfileImage != other.ProfileImage) {
                return false;
            }
            if (IsSuperUser != other.IsSuperUser) {
                return false;
            }
            if (IsTabletUser != other.IsTabletUser) {
                return false;
            }
            if (DuoName != other.DuoName) {
                return false;
            }
            if (Card1Expiry != other.Card1Expiry) {
                return false;
            }
            if (Card1Key != other.Card1Key) {
                return false;
            }
            if (Card2Expiry != other.Card2Expiry) {
                return false;
            }
            if (Card2Key != other.Card2Key) {
                return false;
            }
            if (Card3Expiry != other.Card3Expiry) {
                return false;
            }
            if (Card3Key != other.Card3Key) {
                return false;
            }
            if (Card3Count != other.Card3Count) {
                return false;
            }
            if (ActiveCard != other.ActiveCard) {
                return false;
            }
            if (PrintCard != other.PrintCard) {
                return false;
            }
            if (Token != other.Token) {
                return false;
            }
            if (TokenExpiry != other.TokenExpiry) {
                return false;
            }
            if (LastEditBy != other.LastEditBy) {
                return false;
            }
            if (LastEditDate != other.LastEditDate) {
                return false;
            }
            if (MobilePhone != other.MobilePhone) {
                return false;
            }
            if (Properties != other.Properties) {
                return false;
            }
            if (ImageID != other.ImageID) {
                return false;
            }
            if (IsPortalUser != other.IsPortalUser) {
                return false;
            }
            if (ObsoleteTempPin != other.ObsoleteTempPin) {
                return false;
            }
            if (ObsoleteTempPinExpiry != other.ObsoleteTempPinExpiry) {
                return false;
            }
            if (Company != other.Company) {
                return false;
            }
            if (IsCommercialAdmin != other.IsCommercialAdmin) {
                return false;
            }
            if (IsCustomerAdmin != other.IsCustomerAdmin) {
                return false;
            }
            if (UserRecordID != other.UserRecordID) {
                return false;
            }
            if (ActivationCode != other.ActivationCode) {
                return false;
            }
            if (ActivationExpiry != other.ActivationExpiry) {
                return false;
            }
            if (ActivationToken != other.ActivationToken) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts from 1 and XORs in the hash of each non-default property, so defaults leave the
        /// result unchanged and equal messages always hash alike. Matching contributions can
        /// cancel: true hashes to 1, so with only IsApproved set the result is 1 ^ 1 = 0. With both
        /// IsApproved and IsLockedOut set it returns to 1, the same as an empty message. String
        /// hash codes are not guaranteed stable across processes, so the value should not be stored
        /// or sent.
        /// </summary>
        [DebuggerNonUserCode]
        public override int GetHashCode() {
            int hash = 1;
            // A string contributes only when it is non-empty, matching the condition in WriteTo;
            // an empty string and a never-set one are the same value.
            if (ApplicationID.Length != 0) {
                hash ^= ApplicationID.GetHashCode();
            }
            if (UserID.Length != 0) {
                hash ^= UserID.GetHashCode();
            }
            if (Password.Length != 0) {
                hash ^= Password.GetHashCode();
            }
            if (PasswordFormat != 0) {
                hash ^= PasswordFormat.GetHashCode();
            }
            if (PasswordSalt.Length != 0) {
                hash ^= PasswordSalt.GetHashCode();
            }
            if (IsApproved != false) {
                hash ^= IsApproved.GetHashCode();
            }
            if (IsLockedOut != false) {
                hash ^= IsLockedOut.GetHashCode();
            }
            // long.GetHashCode XORs the value's upper and lower 32-bit halves. So a CreateDate of
            // 1 contributes 1, and starting from 1 that alone brings the hash to 0.
            if (CreateDate != 0L) {
                hash ^= CreateDate.GetHashCode();
            }
            if (LastLoginDate != 0L) {
                hash ^= LastLoginDate.GetHashCode();
            }
            if (LastPasswordChangedDate != 0L) {
                hash ^= LastPasswordChangedDate.GetHashCode();
            }
            if (UserName.Length != 0) {
                hash ^= UserName.GetHashCode();
            }
            if (LastActivityDate != 0L) {
                hash ^= LastActivityDate.GetHashCode();
            }
            if (FirstName.Length != 0) {
                hash ^= FirstName.GetHashCode();
            }
            if (Surname.Length != 0) {
                hash ^= Surname.GetHashCode();
            }
            if (Email.Length != 0) {
                hash ^= Email.GetHashCode();
            }
            if (PIN.Length != 0) {
                hash ^= PIN.GetHashCode();
            }
            if (JobTitle.Length != 0) {
                hash ^= JobTitle.GetHashCode();
            }
            if (ProfileImage.Length != 0) {
                hash ^= ProfileImage.GetHashCode();
            }
            if (IsSuperUser != false) {
                hash ^= IsSuperUser.GetHashCode();
            }
            if (IsTabletUser != false) {
                hash ^= IsTabletUser.GetHashCode();
            }
            if (DuoName.Length != 0) {
                hash ^= DuoName.GetHashCode();
            }
            if (Card1Expiry != 0L) {
                hash ^= Card1Expiry.GetHashCode();
            }
            if (Card1Key.Length != 0) {
                hash ^= Card1Key.GetHashCode();
            }
            if (Card2Expiry != 0L) {
                hash ^= Card2Expiry.GetHashCode();
            }
            if (Card2Key.Length != 0) {
                hash ^= Card2Key.GetHashCode();
            }
            if (Card3Expiry != 0L) {
                hash ^= Card3Expiry.GetHashCode();
            }
            if (Card3Key.Length != 0) {
                hash ^= Card3Key.GetHashCode();
            }
            if (Card3Count != 0) {
                hash ^= Card3Count.GetHashCode();
            }
            if (ActiveCard != 0) {
                hash ^= ActiveCard.GetHashCode();
            }
            if (PrintCard != 0) {
                hash ^= PrintCard.GetHashCode();
            }
            if (Token.Length != 0) {
                hash ^= Token.GetHashCode();
            }
            if (TokenExpiry != 0L) {
                hash ^= TokenExpiry.GetHashCode();
            }
            if (LastEditBy.Length != 0) {
                hash ^= LastEditBy.GetHashCode();
            }
            if (LastEditDate != 0L) {
                hash ^= LastEditDate.GetHashCode();
            }
            if (MobilePhone.Length != 0) {
                hash ^= MobilePhone.GetHashCode();
            }
            if (Properties.Length != 0) {
                hash ^= Properties.GetHashCode();
            }
            if (ImageID.Length != 0) {
                hash ^= ImageID.GetHashCode();
            }
            if (IsPortalUser != false) {
                hash ^= IsPortalUser.GetHashCode();
            }
            if (ObsoleteTempPin.Length != 0) {
                hash ^= ObsoleteTempPin.GetHashCode();
            }
            if (ObsoleteTempPinExpiry != 0L) {
                hash ^= ObsoleteTempPinExpiry.GetHashCode();
            }
            if (Company.Length != 0) {
                hash ^= Company.GetHashCode();
            }
            if (IsCommercialAdmin != false) {
                hash ^= IsCommercialAdmin.GetHashCode();
            }
            if (IsCustomerAdmin != false) {
                hash ^= IsCustomerAdmin.GetHashCode();
            }
            if (UserRecordID != 0) {
                hash ^= UserRecordID.GetHashCode();
            }
            if (ActivationCode.Length != 0) {
                hash ^= ActivationCode.GetHashCode();
            }
            if (ActivationExpiry != 0L) {
                hash ^= ActivationExpiry.GetHashCode();
            }
            if (ActivationToken.Length != 0) {
                hash ^= ActivationToken.GetHashCode();
            }
            // XOR accumulation cannot overflow, so the result needs no unchecked context whatever
            // values are present.
            return hash;
        }

        /// <summary>
        /// Renders the message as JSON through JsonFormatter.ToDiagnosticString, which walks the
        /// message's reflection descriptor, so the output depends on what Descriptor returns.
        /// </summary>
        [DebuggerNonUserCode]
        public override string ToString() {
            return JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Writes non-default fields in ascending field-number order, each as a tag followed by its
        /// value. The tags are literal bytes, not derived from the constants above. Empty strings,
        /// zeros and false are skipped, so an all-default message writes nothing. A caller filling
        /// a fixed-size buffer must size it with CalculateSize first, so the two methods have to
        /// agree byte for byte.
        /// </summary>
        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output) {
            if (ApplicationID.Length != 0) {
                // Tag 10 is field 1 with wire type 2. WriteString then emits a varint length
                // followed by the string's UTF-8 bytes.
                output.WriteRawTag(10);
                output.WriteString(ApplicationID);
            }
            if (UserID.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(UserID);
            }
            if (Password.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(Password);
            }
            if (PasswordFormat != 0) {
                // Tag 32 is field 4 with wire type 0. WriteInt32 emits a varint that is ten bytes
                // long for a negative value.
                output.WriteRawTag(32);
                output.WriteInt32(PasswordFormat);
            }
            if (PasswordSalt.Length != 0) {
                output.WriteRawTag(42);
                output.WriteString(PasswordSalt);
            }
            if (IsApproved != false) {
                // Booleans are varints with wire type 0, so field 6 has tag 6 << 3 = 48; true is
                // sent as the single byte 1.
                output.WriteRawTag(48);
                output.WriteBool(IsApproved);
            }
            if (IsLockedOut != false) {
                output.WriteRawTag(56);
                output.WriteBool(IsLockedOut);
            }
            if (CreateDate != 0L) {
                // Tag 64 is field 8 as a varint. WriteInt64 uses 1 to 10 bytes depending on the
                // value's magnitude and sign.
                output.WriteRawTag(64);
                output.WriteInt64(CreateDate);
            }
            if (LastLoginDate != 0L) {
                output.WriteRawTag(72);
                output.WriteInt64(LastLoginDate);
            }
            if (LastPasswordChangedDate != 0L) {
                output.WriteRawTag(80);
                output.WriteInt64(LastPasswordChangedDate);
            }
            if (UserName.Length != 0) {
                output.WriteRawTag(90);
                output.WriteString(UserName);
            }
            if (LastActivityDate != 0L) {
                output.WriteRawTag(96);
                output.WriteInt64(LastActivityDate);
            }
            if (FirstName.Length != 0) {
                output.WriteRawTag(106);
                output.WriteString(FirstName);
            }
            if (Surname.Length != 0) {
                output.WriteRawTag(114);
                output.WriteString(Surname);
            }
            if (Email.Length != 0) {
                output.WriteRawTag(122);
                output.WriteString(Email);
            }
            if (PIN.Length != 0) {
                // Field 16 takes the two-byte tag 130, 1, and the two-argument WriteRawTag writes
                // both bytes as given. For tags from 128 to 255 the first byte equals the tag
                // value itself, because the low seven bits plus the continuation bit reproduce it,
                // and the second byte is 1.
                output.WriteRawTag(130, 1);
                output.WriteString(PIN);
            }
            if (JobTitle.Length != 0) {
                output.WriteRawTag(138, 1);
                output.WriteString(JobTitle);
            }
            if (ProfileImage.Length != 0) {
                output.WriteRawTag(146, 1);
                output.WriteString(ProfileImage);
            }
            if (IsSuperUser != false) {
                // IsSuperUser is field 19: 19 << 3 = 152, which lies between 128 and 255, so the
                // bytes are 152, 1.
                output.WriteRawTag(152, 1);
                output.WriteBool(IsSuperUser);
            }
            if (IsTabletUser != false) {
                output.WriteRawTag(160, 1);
                output.WriteBool(IsTabletUser);
            }
            if (DuoName.Length != 0) {
                output.WriteRawTag(170, 1);
                output.WriteString(DuoName);
            }
            if (Card1Expiry != 0L) {
                output.WriteRawTag(176, 1);
                output.WriteInt64(Card1Expiry);
            }
            if (Card1Key.Length != 0) {
                output.WriteRawTag(186, 1);
                output.WriteString(Card1Key);
            }
            if (Card2Expiry != 0L) {
                output.WriteRawTag(192, 1);
                output.WriteInt64(Card2Expiry);
            }
            if (Card2Key.Length != 0) {
                output.WriteRawTag(202, 1);
                output.WriteString(Card2Key);
            }
            if (Card3Expiry != 0L) {
                output.WriteRawTag(208, 1);
                output.WriteInt64(Card3Expiry);
            }
            if (Card3Key.Length != 0) {
                output.WriteRawTag(218, 1);
                output.WriteString(Card3Key);
            }
            if (Card3Count != 0) {
                output.WriteRawTag(224, 1);
                output.WriteInt32(Card3Count);
            }
            if (ActiveCard != 0) {
                output.WriteRawTag(232, 1);
                output.WriteInt32(ActiveCard);
            }
            if (PrintCard != 0) {
                output.WriteRawTag(240, 1);
                output.WriteInt32(PrintCard);
            }
            if (Token.Length != 0) {
                output.WriteRawTag(250, 1);
                output.WriteString(Token);
            }
            if (TokenExpiry != 0L) {
                // Field 32 as int64 has tag 256. Its low seven bits are 0, which becomes 128 once
                // the continuation bit is added, and 256 >> 7 = 2.
                output.WriteRawTag(128, 2);
                output.WriteInt64(TokenExpiry);
            }
            if (LastEditBy.Length != 0) {
                output.WriteRawTag(138, 2);
                output.WriteString(LastEditBy);
            }
            if (LastEditDate != 0L) {
                output.WriteRawTag(144, 2);
                output.WriteInt64(LastEditDate);
            }
            if (MobilePhone.Length != 0) {
                output.WriteRawTag(154, 2);
                output.WriteString(MobilePhone);
            }
            if (Properties.Length != 0) {
                output.WriteRawTag(162, 2);
                output.WriteString(Properties);
            }
            if (ImageID.Length != 0) {
                output.WriteRawTag(170, 2);
                output.WriteString(ImageID);
            }
            if (IsPortalUser != false) {
                // Field 38 as a bool has tag 38 << 3 = 304. Its low seven bits are 48; adding 128
                // gives 176, and 304 >> 7 = 2.
                output.WriteRawTag(176, 2);
                output.WriteBool(IsPortalUser);
            }
            if (ObsoleteTempPin.Length != 0) {
                output.WriteRawTag(186, 2);
                output.WriteString(ObsoleteTempPin);
            }
            if (ObsoleteTempPinExpiry != 0L) {
                output.WriteRawTag(192, 2);
                output.WriteInt64(ObsoleteTempPinExpiry);
            }
            if (Company.Length != 0) {
                output.WriteRawTag(202, 2);
                output.WriteString(Company);
            }
            if (IsCommercialAdmin != false) {
                output.WriteRawTag(208, 2);
                output.WriteBool(IsCommercialAdmin);
            }
            if (IsCustomerAdmin != false) {
                output.WriteRawTag(216, 2);
                output.WriteBool(IsCustomerAdmin);
            }
            if (UserRecordID != 0) {
                output.WriteRawTag(224, 2);
                output.WriteInt32(UserRecordID);
            }
            if (ActivationCode.Length != 0) {
                output.WriteRawTag(234, 2);
                output.WriteString(ActivationCode);
            }
            if (ActivationExpiry != 0L) {
                output.WriteRawTag(240, 2);
                output.WriteInt64(ActivationExpiry);
            }
            if (ActivationToken.Length != 0) {
                // The last field, 47, has tag 378, written as 250, 2: 378 − 256 = 122 plus the
                // continuation bit 128 gives 250, then 378 >> 7 = 2.
                output.WriteRawTag(250, 2);
                output.WriteString(ActivationToken);
            }
        }

        /// <summary>
        /// For each non-default field, adds the tag length plus the encoded value length, using the
        /// same skip conditions as WriteTo, so the total equals the bytes WriteTo produces.
        /// Example: a message with only ApplicationID = "abc" costs 1 tag byte + 1 length byte + 3
        /// UTF-8 bytes = 5. An all-default message reports 0.
        /// </summary>
        [DebuggerNonUserCode]
        public int CalculateSize() {
            int size = 0;
            if (ApplicationID.Length != 0) {
                // The leading 1 is the single tag byte used by fields 1 to 15. ComputeStringSize
                // already includes the length prefix: a 200-character ASCII UserID adds 1 + 2 +
                // 200 = 203, because a length of 200 needs a two-byte varint.
                size += 1 + CodedOutputStream.ComputeStringSize(ApplicationID);
            }
            if (UserID.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(UserID);
            }
            if (Password.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(Password);
            }
            if (PasswordFormat != 0) {
                // ComputeInt32Size returns 10 for negative values, matching the sign-extended
                // varint that WriteInt32 produces; PasswordFormat = -1 adds 1 + 10 = 11 bytes.
                size += 1 + CodedOutputStream.ComputeInt32Size(PasswordFormat);
            }
            if (PasswordSalt.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(PasswordSalt);
            }
            if (IsApproved != false) {
                // A bool costs one tag byte plus one value byte, so no Compute call is needed.
                size += 1 + 1;
            }
            if (IsLockedOut != false) {
                size += 1 + 1;
            }
            if (CreateDate != 0L) {
                size += 1 + CodedOutputStream.ComputeInt64Size(CreateDate);
            }
            if (LastLoginDate != 0L) {
                size += 1 + CodedOutputStream.ComputeInt64Size(LastLoginDate);
            }
            if (LastPasswordChangedDate != 0L) {
                size += 1 + CodedOutputStream.ComputeInt64Size(LastPasswordChangedDate);
            }
            if (UserName.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(UserName);
            }
            if (LastActivityDate != 0L) {
                size += 1 + CodedOutputStream.ComputeInt64Size(LastActivityDate);
            }
            if (FirstName.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(FirstName);
            }
            if (Surname.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(Surname);
            }
            if (Email.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(Email);
            }
            if (PIN.Length != 0) {
                // Fields 16 to 47 have two-byte tags, hence the leading 2 instead of 1. Example:
                // PIN = "1234" adds 2 + 1 + 4 = 7 bytes.
                size += 2 + CodedOutputStream.ComputeStringSize(PIN);
            }
            if (JobTitle.Length != 0) {
                size += 2 + CodedOutputStream.ComputeStringSize(JobTitle);
            }
            if (ProfileImage.Length != 0) {
                size += 2 + CodedOutputStream.ComputeStringSize(ProfileImage);
            }
            if (IsSuperUser != false) {
                // Two tag bytes plus one value byte for field 19.
                size += 2 + 1;
            }
            if (IsTabletUser != false) {
                size += 2 + 1;
            }
            if (DuoName.Length != 0) {
                size += 2 + CodedOutputStream.ComputeStringSize(DuoName);
            }
            if (Card1Expiry != 0L) {
                size += 2 + CodedOutputStream.ComputeInt64Size(Card1Expiry);
            }
            if (Card1Key.Length != 0) {
                size += 2 + CodedOutputStream.ComputeStringSize(Card1Key);
            }
            if (Card2Expiry != 0L) {
                size += 2 + CodedOutputStream.ComputeInt64Size(Card2Expiry);
            }
            if (Card2Key.Length != 0) {
                size += 2 + CodedOutputStream.ComputeStringSize(Card2Key);
            }
            if (Card3Expiry != 0L) {
                size += 2 + CodedOutputStream.ComputeInt64Size(Card3Expiry);
            }
            if (Card3Key.Length != 0) {
                size += 2 + CodedOutputStream.ComputeStringSize(Card3Key);
            }
            if (Card3Count != 0) {
                size += 2 + CodedOutputStream.ComputeInt32Size(Card3Count);
            }
            if (ActiveCard != 0) {
                size += 2 + CodedOutputStream.ComputeInt32Size(ActiveCard);
            }
            if (PrintCard != 0) {
                size += 2 + CodedOutputStream.ComputeInt32Size(PrintCard);
            }
            if (Token.Length != 0) {
                size += 2 + CodedOutputStream.ComputeStringSize(Token);
            }
            if (TokenExpiry != 0L) {
                size += 2 + CodedOutputStream.ComputeInt64Size(TokenExpiry);
            }
            if (LastEditBy.Length != 0) {
                size += 2 + CodedOutputStream.ComputeStringSize(LastEditBy);
            }
            if (LastEditDate != 0L) {
                size += 2 + CodedOutputStream.ComputeInt64Size(LastEditDate);
            }
            if (MobilePhone.Length != 0) {
                size += 2 + CodedOutputStream.ComputeStringSize(MobilePhone);
            }
            if (Properties.Length != 0) {
                size += 2 + CodedOutputStream.ComputeStringSize(Properties);
            }
            if (ImageID.Length != 0) {
                size += 2 + CodedOutputStream.ComputeStringSize(ImageID);
            }
            if (IsPortalUser != false) {
                size += 2 + 1;
            }
            if (ObsoleteTempPin.Length != 0) {
                size += 2 + CodedOutputStream.ComputeStringSize(ObsoleteTempPin);
            }
            if (ObsoleteTempPinExpiry != 0L) {
                size += 2 + CodedOutputStream.ComputeInt64Size(ObsoleteTempPinExpiry);
            }
            if (Company.Length != 0) {
                size += 2 + CodedOutputStream.ComputeStringSize(Company);
            }
            if (IsCommercialAdmin != false) {
                size += 2 + 1;
            }
            if (IsCustomerAdmin != false) {
                size += 2 + 1;
            }
            if (UserRecordID != 0) {
                size += 2 + CodedOutputStream.ComputeInt32Size(UserRecordID);
            }
            if (ActivationCode.Length != 0) {
                size += 2 + CodedOutputStream.ComputeStringSize(ActivationCode);
            }
            if (ActivationExpiry != 0L) {
                size += 2 + CodedOutputStream.ComputeInt64Size(ActivationExpiry);
            }
            if (ActivationToken.Length != 0) {
                size += 2 + CodedOutputStream.ComputeStringSize(ActivationToken);
            }
            return size;
        }

        /// <summary>
        /// Copies into this message every field whose value in other is non-default, replacing the
        /// local value; defaults in other leave local values alone. A merge therefore cannot clear
        /// a field: this.Email = "a" merged with other.Email = "" keeps "a", and a boolean can be
        /// turned on but never off. A null other is ignored. Writes go through the property
        /// setters, so the non-null rule still holds afterwards.
        /// </summary>
        [DebuggerNonUserCode]
        public void MergeFrom(XUserTransfer other) {
            if (other == null) {
                return;
            }
            if (other.ApplicationID.Length != 0) {
                // The setter's null check cannot fail here, because other's strings are non-null
                // as well.
                ApplicationID = other.ApplicationID;
            }
            if (other.UserID.Length != 0) {
                UserID = other.UserID;
            }
            if (other.Password.Length != 0) {
                Password = other.Password;
            }
            if (other.PasswordFormat != 0) {
                PasswordFormat = other.PasswordFormat;
            }
            if (other.PasswordSalt.Length != 0) {
                PasswordSalt = other.PasswordSalt;
            }
            // The condition reduces to other.IsApproved being true, so this assignment only ever
            // sets true.
            if (other.IsApproved != false) {
                IsApproved = other.IsApproved;
            }
            if (other.IsLockedOut != false) {
                IsLockedOut = other.IsLockedOut;
            }
            if (other.CreateDate != 0L) {
                CreateDate = other.CreateDate;
            }
            if (other.LastLoginDate != 0L) {
                LastLoginDate = other.LastLoginDate;
            }
            if (other.LastPasswordChangedDate != 0L) {
                LastPasswordChangedDate = other.LastPasswordChangedDate;
            }
            if (other.UserName.Length != 0) {
                UserName = other.UserName;
            }
            if (other.LastActivityDate != 0L) {
                LastActivityDate = other.LastActivityDate;
            }
            if (other.FirstName.Length != 0) {
                FirstName = other.FirstName;
            }
            if (other.Surname.Length != 0) {
                Surname = other.Surname;
            }
            if (other.Email.Length != 0) {
                Email = other.Email;
            }
            if (other.PIN.Length != 0) {
                PIN = other.PIN;
            }
            if (other.JobTitle.Length != 0) {
                JobTitle = other.JobTitle;
            }
            if (other.ProfileImage.Length != 0) {
                ProfileImage = other.ProfileImage;
            }
            if (other.IsSuperUser != false) {
                IsSuperUser = other.IsSuperUser;
            }
            if (other.IsTabletUser != false) {
                IsTabletUser = other.IsTabletUser;
            }
            if (other.DuoName.Length != 0) {
                DuoName = other.DuoName;
            }
            if (other.Card1Expiry != 0L) {
                Card1Expiry = other.Card1Expiry;
            }
            if (other.Card1Key.Length != 0) {
                Card1Key = other.Card1Key;
            }
            if (other.Card2Expiry != 0L) {
                Card2Expiry = other.Card2Expiry;
            }
            if (other.Card2Key.Length != 0) {
                Card2Key = other.Card2Key;
            }
            if (other.Card3Expiry != 0L) {
                Card3Expiry = other.Card3Expiry;
            }
            if (other.Card3Key.Length != 0) {
                Card3Key = other.Card3Key;
            }
            if (other.Card3Count != 0) {
                Card3Count = other.Card3Count;
            }
            if (other.ActiveCard != 0) {
                ActiveCard = other.ActiveCard;
            }
            if (other.PrintCard != 0) {
                PrintCard = other.PrintCard;
            }
            if (other.Token.Length != 0) {
                Token = other.Token;
            }
            if (other.TokenExpiry != 0L) {
                TokenExpiry = other.TokenExpiry;
            }
            if (other.LastEditBy.Length != 0) {
                LastEditBy = other.LastEditBy;
            }
            if (other.LastEditDate != 0L) {
                LastEditDate = other.LastEditDate;
            }
            if (other.MobilePhone.Length != 0) {
                MobilePhone = other.MobilePhone;
            }
            if (other.Properties.Length != 0) {
                Properties = other.Properties;
            }
            if (other.ImageID.Length != 0) {
                ImageID = other.ImageID;
            }
            if (other.IsPortalUser != false) {
                IsPortalUser = other.IsPortalUser;
            }
            if (other.ObsoleteTempPin.Length != 0) {
                ObsoleteTempPin = other.ObsoleteTempPin;
            }
            if (other.ObsoleteTempPinExpiry != 0L) {
                ObsoleteTempPinExpiry = other.ObsoleteTempPinExpiry;
            }
            if (other.Company.Length != 0) {
                Company = other.Company;
            }
            if (other.IsCommercialAdmin != false) {
                IsCommercialAdmin = other.IsCommercialAdmin;
            }
            if (other.IsCustomerAdmin != false) {
                IsCustomerAdmin = other.IsCustomerAdmin;
            }
            if (other.UserRecordID != 0) {
                UserRecordID = other.UserRecordID;
            }
            if (other.ActivationCode.Length != 0) {
                ActivationCode = other.ActivationCode;
            }
            if (other.ActivationExpiry != 0L) {
                ActivationExpiry = other.ActivationExpiry;
            }
            if (other.ActivationToken.Length != 0) {
                ActivationToken = other.ActivationToken;
            }
        }

        /// <summary>
        /// Reads tags until ReadTag returns 0, which happens at the end of the input, and switches
        /// on the whole tag value, wire type included. A field that appears more than once keeps
        /// the last value read. Fields missing from the input keep whatever this instance already
        /// held, so parsing into a used instance merges rather than replaces.
        /// </summary>
        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input) {
            uint tag;
            // The assignment inside the condition fetches the next tag before each pass.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    // Unknown field numbers, and known numbers arriving with an unexpected wire
                    // type, land here and are skipped without being stored, so they are gone if
                    // the message is written again. Example: field 4 sent as a length-delimited
                    // value arrives as tag 4 << 3 | 2 = 34, matches no case, and PasswordFormat
                    // stays as it was.
                    default:
                        input.SkipLastField();
                        break;
                    case 10: {
                        // ReadString decodes a varint length and then that many UTF-8 bytes. The
                        // result is never null, so the setter's null check does not trip here.
                        ApplicationID = input.ReadString();
                        break;
                    }
                    case 18: {
                        UserID = input.ReadString();
                        break;
                    }
                    case 26: {
                        Password = input.ReadString();
                        break;
                    }
                    case 32: {
                        // ReadInt32 reads a varint and keeps its low 32 bits, so a negative int32
                        // written as a ten-byte varint comes back intact.
                        PasswordFormat = input.ReadInt32();
                        break;
                    }
                    case 42: {
                        PasswordSalt = input.ReadString();
                        break;
                    }
                    case 48: {
                        // ReadBool reads a varint and treats any non-zero value as true.
                        IsApproved = input.ReadBool();
                        break;
                    }
                    case 56: {
                        IsLockedOut = input.ReadBool();
                        break;
                    }
                    case 64: {
                        // ReadInt64 reads a varint as a signed 64-bit value, so a ten-byte
                        // encoding round-trips to a negative number.
                        CreateDate = input.ReadInt64();
                        break;
                    }
                    case 72: {
                        LastLoginDate = input.ReadInt64();
                        break;
                    }
                    case 80: {
                        LastPasswordChangedDate = input.ReadInt64();
                        break;
                    }
                    case 90: {
                        UserName = input.ReadString();
                        break;
                    }
                    case 96: {
                        LastActivityDate = input.ReadInt64();
                        break;
                    }
                    case 106: {
                        FirstName = input.ReadString();
                        break;
                    }
                    case 114: {
                        Surname = input.ReadString();
                        break;
                    }
                    case 122: {
                        Email = input.ReadString();
                        break;
                    }
                    case 130: {
                        // Case 130 is the decoded value of the two-byte tag 130, 1 written for
                        // PIN; 130 is 16 << 3 | 2.
                        PIN = input.ReadString();
                        break;
                    }
                    case 138: {
                        JobTitle = input.ReadString();
                        break;
                    }
                    case 146: {
                        ProfileImage = input.ReadString();
                        break;
                    }
                    case 152: {
                        IsSuperUser = input.ReadBool();
                        break;
                    }
                    case 160: {
                        IsTabletUser = input.ReadBool();
                        break;
                    }
                    case 170: {
                        DuoName = input.ReadString();
                        break;
                    }
                    case 176: {
                        Card1Expiry = input.ReadInt64();
                        break;
                    }
                    case 186: {
                        Card1Key = input.ReadString();
                        break;
                    }
                    case 192: {
                        Card2Expiry = input.ReadInt64();
                        break;
                    }
                    case 202: {
                        Card2Key = input.ReadString();
                        break;
                    }
                    case 208: {
                        Card3Expiry = input.ReadInt64();
                        break;
                    }
                    case 218: {
                        Card3Key = input.ReadString();
                        break;
                    }
                    case 224: {
                        Card3Count = input.ReadInt32();
                        break;
                    }
                    case 232: {
                        ActiveCard = input.ReadInt32();
                        break;
                    }
                    case 240: {
                        PrintCard = input.ReadInt32();
                        break;
                    }
                    case 250: {
                        Token = input.ReadString();
                        break;
                    }
                    case 256: {
                        // Case 256 matches field 32 as a varint, written on the wire as the bytes
                        // 128, 2. The switch compares decoded tag values, not raw bytes.
                        TokenExpiry = input.ReadInt64();
                        break;
                    }
                    case 266: {
                        LastEditBy = input.ReadString();
                        break;
                    }
                    case 272: {
                        LastEditDate = input.ReadInt64();
                        break;
                    }
                    case 282: {
                        MobilePhone = input.ReadString();
                        break;
                    }
                    case 290: {
                        Properties = input.ReadString();
                        break;
                    }
                    case 298: {
                        ImageID = input.ReadString();
                        break;
                    }
                    case 304: {
                        IsPortalUser = input.ReadBool();
                        break;
                    }
                    case 314: {
                        ObsoleteTempPin = input.ReadString();
                        break;
                    }
                    case 320: {
                        ObsoleteTempPinExpiry = input.ReadInt64();
                        break;
                    }
                    case 330: {
                        Company = input.ReadString();
                        break;
                    }
                    case 336: {
                        IsCommercialAdmin = input.ReadBool();
                        break;
                    }
                    case 344: {
                        IsCustomerAdmin = input.ReadBool();
                        break;
                    }
                    case 352: {
                        // Tag 352 is field 44, UserRecordID, as a varint; on the wire it appears
                        // as 224, 2.
                        UserRecordID = input.ReadInt32();
                        break;
                    }
                    case 362: {
                        ActivationCode = input.ReadString();
                        break;
                    }
                    case 368: {
                        ActivationExpiry = input.ReadInt64();
                        break;
                    }
                    case 378: {
                        // The last case, tag 378, matches field 47 as a length-delimited string.
                        ActivationToken = input.ReadString();
                        break;
                    }
                }
            }
        }
    }
    #endregion
}
