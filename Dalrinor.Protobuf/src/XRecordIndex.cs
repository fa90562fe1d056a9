/*
 * Holds one record as a protobuf message with 122 numbered fields: five 32-bit integers, two
 * 64-bit integers and 115 strings, 99 of them named Custom1 to Custom99. Reading goes through
 * Parser, which creates an empty instance and feeds it the byte stream through
 * MergeFrom(CodedInputStream). Writing pairs CalculateSize, which predicts the byte count, with
 * WriteTo, which must emit exactly that many bytes. Every field follows proto3 rules: 0 and "" are
 * defaults that are not written, not hashed and not merged. The copy constructor, Equals,
 * GetHashCode, WriteTo, CalculateSize and both MergeFrom overloads each list all 122 fields, so a
 * new field has to be added to every one of them.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using System.Diagnostics;

namespace Dalrinor.Protobuf
{
  /// <summary>
  /// Sealed message type. IMessage&lt;XRecordIndex&gt; brings value equality and deep cloning along
  /// with the parse and write members. Every field is a plain scalar or string, so no member holds
  /// another message, a list or a map, and nothing here tracks presence beyond the value itself.
  /// </summary>
  public sealed class XRecordIndex : pb::IMessage<XRecordIndex> {
    /// <summary>
    /// One shared parser for the type. Its factory lambda gives each parse a fresh, all-default
    /// instance, so no parse sees values left over from an earlier one. Being static readonly, it
    /// is built once, when the type is first initialized.
    /// </summary>
    private static readonly pb::MessageParser<XRecordIndex> _parser = new pb::MessageParser<XRecordIndex>(() => new XRecordIndex());
    /// <summary>
    /// The attribute marks the member as non-user code, so a debugger with Just My Code enabled
    /// steps over it. It does not change behaviour.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<XRecordIndex> Parser { get { return _parser; } }

    /// <summary>
    /// Finds the schema by position: entry 0 of the message types in SharedReflection.Descriptor.
    /// If the order of messages in that descriptor changes, this index has to change with it, or
    /// reflection-based code such as ToString would describe the wrong type.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Dalrinor.Protobuf.SharedReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit implementation of the non-generic IMessage.Descriptor, so code that holds the
    /// message only as IMessage reaches the same static descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field at its initializer: 0 for the numbers and "" for the strings. No string
    /// field starts as null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XRecordIndex() {
    }

    /// <summary>
    /// Copies every field straight into the backing fields, bypassing the setters and their null
    /// checks. That is sound because the source's strings are already non-null. Strings are shared
    /// rather than duplicated; C# strings are immutable and a setter only swaps the reference, so
    /// later changes to the copy never reach the source. A field left out of this list would
    /// silently come back as its default from Clone.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XRecordIndex(XRecordIndex other) : this() {
      recordID_ = other.recordID_;
      tempRecordID_ = other.tempRecordID_;
      firstNames_ = other.firstNames_;
      surname_ = other.surname_;
      dateofBirth_ = other.dateofBirth_;
      iDNo_ = other.iDNo_;
      address1_ = other.address1_;
      address2_ = other.address2_;
      townCity_ = other.townCity_;
      county_ = other.county_;
      postCode_ = other.postCode_;
      status_ = other.status_;
      externalID_ = other.externalID_;
      externalStatus_ = other.externalStatus_;
      externalMessage_ = other.externalMessage_;
      lastEditBy_ = other.lastEditBy_;
      lastEditDate_ = other.lastEditDate_;
      mobilePhone_ = other.mobilePhone_;
      phone_ = other.phone_;
      email_ = other.email_;
      handler_ = other.handler_;
      profileImageID_ = other.profileImageID_;
      custom1_ = other.custom1_;
      custom2_ = other.custom2_;
      custom3_ = other.custom3_;
      custom4_ = other.custom4_;
      custom5_ = other.custom5_;
      custom6_ = other.custom6_;
      custom7_ = other.custom7_;
      custom8_ = other.custom8_;
      custom9_ = other.custom9_;
      custom10_ = other.custom10_;
      // RecordTypeID sits between Custom10 and Custom11 here because its field number, 33, falls
      // between theirs. The order of these assignments has no effect on the result; only
      // completeness matters.
      recordTypeID_ = other.recordTypeID_;
      custom11_ = other.custom11_;
      custom12_ = other.custom12_;
      custom13_ = other.custom13_;
      custom14_ = other.custom14_;
      custom15_ = other.custom15_;
      custom16_ = other.custom16_;
      custom17_ = other.custom17_;
      custom18_ = other.custom18_;
      custom19_ = other.custom19_;
      custom20_ = other.custom20_;
      custom21_ = other.custom21_;
      custom22_ = other.custom22_;
      custom23_ = other.custom23_;
      custom24_ = other.custom24_;
      custom25_ = other.custom25_;
      custom26_ = other.custom26_;
      custom27_ = other.custom27_;
      custom28_ = other.custom28_;
      custom29_ = other.custom29_;
      custom30_ = other.custom30_;
      custom31_ = other.custom31_;
      custom32_ = other.custom32_;
      custom33_ = other.custom33_;
      custom34_ = other.custom34_;
      custom35_ = other.custom35_;
      custom36_ = other.custom36_;
      custom37_ = other.custom37_;
      custom38_ = other.custom38_;
      custom39_ = other.custom39_;
      custom40_ = other.custom40_;
      custom41_ = other.custom41_;
      custom42_ = other.custom42_;
      custom43_ = other.custom43_;
      custom44_ = other.custom44_;
      custom45_ = other.custom45_;
      custom46_ = other.custom46_;
      custom47_ = other.custom47_;
      custom48_ = other.custom48_;
      custom49_ = other.custom49_;
      custom50_ = other.custom50_;
      custom51_ = other.custom51_;
      custom52_ = other.custom52_;
      custom53_ = other.custom53_;
      custom54_ = other.custom54_;
      custom55_ = other.custom55_;
      custom56_ = other.custom56_;
      custom57_ = other.custom57_;
      custom58_ = other.custom58_;
      custom59_ = other.custom59_;
      custom60_ = other.custom60_;
      custom61_ = other.custom61_;
      custom62_ = other.custom62_;
      custom63_ = other.custom63_;
      custom64_ = other.custom64_;
      custom65_ = other.custom65_;
      custom66_ = other.custom66_;
      custom67_ = other.custom67_;
      custom68_ = other.custom68_;
      custom69_ = other.custom69_;
      custom70_ = other.custom70_;
      custom71_ = other.custom71_;
      custom72_ = other.custom72_;
      custom73_ = other.custom73_;
      custom74_ = other.custom74_;
      custom75_ = other.custom75_;
      custom76_ = other.custom76_;
      custom77_ = other.custom77_;
      custom78_ = other.custom78_;
      custom79_ = other.custom79_;
      custom80_ = other.custom80_;
      custom81_ = other.custom81_;
      custom82_ = other.custom82_;
      custom83_ = other.custom83_;
      custom84_ = other.custom84_;
      custom85_ = other.custom85_;
      custom86_ = other.custom86_;
      custom87_ = other.custom87_;
      custom88_ = other.custom88_;
      custom89_ = other.custom89_;
      custom90_ = other.custom90_;
      custom91_ = other.custom91_;
      custom92_ = other.custom92_;
      custom93_ = other.custom93_;
      custom94_ = other.custom94_;
      custom95_ = other.custom95_;
      custom96_ = other.custom96_;
      custom97_ = other.custom97_;
      custom98_ = other.custom98_;
      custom99_ = other.custom99_;
    }

    /// <summary>
    /// Deep copy through the copy constructor. No field refers to a mutable object, so the clone
    /// and the original share nothing that either can change.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public XRecordIndex Clone() {
      return new XRecordIndex(this);
    }

    /// <summary>Field number for the "RecordID" field.</summary>
    public const int RecordIDFieldNumber = 1;
    /// <summary>
    /// Field 1, int32, default 0. Zero counts as unset: WriteTo omits it, MergeFrom(XRecordIndex)
    /// does not copy it, and GetHashCode skips it.
    /// </summary>
    private int recordID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int RecordID {
      get { return recordID_; }
      // Any int is accepted. A negative value still round-trips, but WriteInt32 sign-extends it to
      // 64 bits, so it costs ten bytes on the wire.
      set {
        recordID_ = value;
      }
    }

    /// <summary>Field number for the "TempRecordID" field.</summary>
    public const int TempRecordIDFieldNumber = 2;
    /// <summary>
    /// Field 2, string. It starts as "" so the Length checks in the other methods never meet null.
    /// </summary>
    private string tempRecordID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string TempRecordID {
      get { return tempRecordID_; }
      set {
        // CheckNotNull throws ArgumentNullException for null and otherwise returns the value, so
        // the field can never hold null. To clear a string field, assign "". Every string setter
        // in the class has the same guard.
        tempRecordID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FirstNames" field.</summary>
    public const int FirstNamesFieldNumber = 3;
    /// <summary>
    /// Field 3, string, with the same "" default and null guard as TempRecordID.
    /// </summary>
    private string firstNames_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string FirstNames {
      get { return firstNames_; }
      set {
        firstNames_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Surname" field.</summary>
    public const int SurnameFieldNumber = 4;
    /// <summary>
    /// Field 4, string. Like every string field, its wire form is the UTF-8 bytes behind a varint
    /// length.
    /// </summary>
    private string surname_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Surname {
      get { return surname_; }
      set {
        surname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DateofBirth" field.</summary>
    public const int DateofBirthFieldNumber = 5;
    /// <summary>
    /// Field 5, int64, written as a plain varint with wire type 0 and no zigzag step, so a negative
    /// value takes ten bytes. 0 is the unset value and is never written.
    /// </summary>
    private long dateofBirth_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long DateofBirth {
      get { return dateofBirth_; }
      set {
        dateofBirth_ = value;
      }
    }

    /// <summary>Field number for the "IDNo" field.</summary>
    public const int IDNoFieldNumber = 6;
    /// <summary>
    /// Field 6, string. Its tag, 6 × 8 + 2 = 50, is a single byte.
    /// </summary>
    private string iDNo_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string IDNo {
      get { return iDNo_; }
      set {
        iDNo_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Address1" field.</summary>
    public const int Address1FieldNumber = 7;
    /// <summary>
    /// Field 7, string. Fields 7 to 11 are consecutive strings with tags 58, 66, 74, 82 and 90,
    /// each 8 apart.
    /// </summary>
    private string address1_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Address1 {
      get { return address1_; }
      set {
        address1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Address2" field.</summary>
    public const int Address2FieldNumber = 8;
    private string address2_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Address2 {
      get { return address2_; }
      set {
        address2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TownCity" field.</summary>
    public const int TownCityFieldNumber = 9;
    private string townCity_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string TownCity {
      get { return townCity_; }
      set {
        townCity_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "County" field.</summary>
    public const int CountyFieldNumber = 10;
    private string county_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string County {
      get { return county_; }
      set {
        county_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "PostCode" field.</summary>
    public const int PostCodeFieldNumber = 11;
    /// <summary>
    /// Field 11. Tags for fields 1 to 15 fit in one byte, which is why CalculateSize adds 1 for
    /// this field and every earlier one.
    /// </summary>
    private string postCode_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string PostCode {
      get { return postCode_; }
      set {
        postCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Status" field.</summary>
    public const int StatusFieldNumber = 12;
    /// <summary>
    /// Field 12, int32. A Status of 0 cannot be told apart from an absent one: it is not written,
    /// and merging a message whose Status is 0 leaves the target's Status as it was.
    /// </summary>
    private int status_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "ExternalID" field.</summary>
    public const int ExternalIDFieldNumber = 13;
    /// <summary>
    /// Field 13, string, tag 13 × 8 + 2 = 106.
    /// </summary>
    private string externalID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ExternalID {
      get { return externalID_; }
      set {
        externalID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ExternalStatus" field.</summary>
    public const int ExternalStatusFieldNumber = 14;
    /// <summary>
    /// Field 14, int32, with the same zero-as-unset rule as Status. Its tag is 14 × 8 + 0 = 112.
    /// </summary>
    private int externalStatus_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int ExternalStatus {
      get { return externalStatus_; }
      set {
        externalStatus_ = value;
      }
    }

    /// <summary>Field number for the "ExternalMessage" field.</summary>
    public const int ExternalMessageFieldNumber = 15;
    /// <summary>
    /// Field 15, the highest field number whose tag fits in one byte: 15 × 8 + 2 = 122, below 128.
    /// </summary>
    private string externalMessage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ExternalMessage {
      get { return externalMessage_; }
      set {
        externalMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditBy" field.</summary>
    public const int LastEditByFieldNumber = 16;
    /// <summary>
    /// Field 16, the first field whose tag, 16 × 8 + 2 = 130, exceeds 127 and needs two varint
    /// bytes. From here on, CalculateSize adds 2 per field instead of 1.
    /// </summary>
    private string lastEditBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string LastEditBy {
      get { return lastEditBy_; }
      set {
        lastEditBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LastEditDate" field.</summary>
    public const int LastEditDateFieldNumber = 17;
    /// <summary>
    /// Field 17, int64, with the same varint encoding and zero rule as DateofBirth. Its tag is 136.
    /// </summary>
    private long lastEditDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public long LastEditDate {
      get { return lastEditDate_; }
      set {
        lastEditDate_ = value;
      }
    }

    /// <summary>Field number for the "MobilePhone" field.</summary>
    public const int MobilePhoneFieldNumber = 18;
    /// <summary>
    /// Field 18, string, tag 146, written as the two bytes 146, 1.
    /// </summary>
    private string mobilePhone_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string MobilePhone {
      get { return mobilePhone_; }
      set {
        mobilePhone_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Phone" field.</summary>
    public const int PhoneFieldNumber = 19;
    private string phone_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Phone {
      get { return phone_; }
      set {
        phone_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Email" field.</summary>
    public const int EmailFieldNumber = 20;
    private string email_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Email {
      get { return email_; }
      set {
        email_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Handler" field.</summary>
    public const int HandlerFieldNumber = 21;
    /// <summary>
    /// Field 21, int32. Its tag is 21 × 8 + 0 = 168, which takes two bytes.
    /// </summary>
    private int handler_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int Handler {
      get { return handler_; }
      set {
        handler_ = value;
      }
    }

    /// <summary>Field number for the "ProfileImageID" field.</summary>
    public const int ProfileImageIDFieldNumber = 22;
    /// <summary>
    /// Field 22, the last field before the run of Custom strings begins.
    /// </summary>
    private string profileImageID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ProfileImageID {
      get { return profileImageID_; }
      set {
        profileImageID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom1" field.</summary>
    public const int Custom1FieldNumber = 23;
    /// <summary>
    /// Field 23. Custom1 to Custom10 take field numbers 23 to 32, so in that range CustomN is field
    /// N + 22.
    /// </summary>
    private string custom1_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom1 {
      get { return custom1_; }
      set {
        custom1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom2" field.</summary>
    public const int Custom2FieldNumber = 24;
    private string custom2_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom2 {
      get { return custom2_; }
      set {
        custom2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom3" field.</summary>
    public const int Custom3FieldNumber = 25;
    private string custom3_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom3 {
      get { return custom3_; }
      set {
        custom3_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom4" field.</summary>
    public const int Custom4FieldNumber = 26;
    private string custom4_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom4 {
      get { return custom4_; }
      set {
        custom4_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom5" field.</summary>
    public const int Custom5FieldNumber = 27;
    private string custom5_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom5 {
      get { return custom5_; }
      set {
        custom5_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom6" field.</summary>
    public const int Custom6FieldNumber = 28;
    private string custom6_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom6 {
      get { return custom6_; }
      set {
        custom6_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom7" field.</summary>
    public const int Custom7FieldNumber = 29;
    private string custom7_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom7 {
      get { return custom7_; }
      set {
        custom7_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom8" field.</summary>
    public const int Custom8FieldNumber = 30;
    private string custom8_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom8 {
      get { return custom8_; }
      set {
        custom8_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom9" field.</summary>
    public const int Custom9FieldNumber = 31;
    private string custom9_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom9 {
      get { return custom9_; }
      set {
        custom9_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom10" field.</summary>
    public const int Custom10FieldNumber = 32;
    /// <summary>
    /// Field 32, the last Custom field before RecordTypeID breaks the run.
    /// </summary>
    private string custom10_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom10 {
      get { return custom10_; }
      set {
        custom10_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "RecordTypeID" field.</summary>
    public const int RecordTypeIDFieldNumber = 33;
    /// <summary>
    /// Field 33, int32. It is declared between Custom10 and Custom11 because its number falls
    /// between theirs, and every method keeps it in that slot.
    /// </summary>
    private int recordTypeID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int RecordTypeID {
      get { return recordTypeID_; }
      set {
        recordTypeID_ = value;
      }
    }

    /// <summary>Field number for the "Custom11" field.</summary>
    public const int Custom11FieldNumber = 34;
    /// <summary>
    /// Field 34. From Custom11 to Custom99 the field number is N + 23, one more than for Custom1 to
    /// Custom10, because field 33 belongs to RecordTypeID. Custom50 is therefore field 73.
    /// </summary>
    private string custom11_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom11 {
      get { return custom11_; }
      set {
        custom11_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom12" field.</summary>
    public const int Custom12FieldNumber = 35;
    private string custom12_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom12 {
      get { return custom12_; }
      set {
        custom12_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom13" field.</summary>
    public const int Custom13FieldNumber = 36;
    private string custom13_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom13 {
      get { return custom13_; }
      set {
        custom13_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom14" field.</summary>
    public const int Custom14FieldNumber = 37;
    private string custom14_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom14 {
      get { return custom14_; }
      set {
        custom14_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom15" field.</summary>
    public const int Custom15FieldNumber = 38;
    private string custom15_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom15 {
      get { return custom15_; }
      set {
        custom15_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom16" field.</summary>
    public const int Custom16FieldNumber = 39;
    private string custom16_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom16 {
      get { return custom16_; }
      set {
        custom16_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom17" field.</summary>
    public const int Custom17FieldNumber = 40;
    private string custom17_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom17 {
      get { return custom17_; }
      set {
        custom17_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom18" field.</summary>
    public const int Custom18FieldNumber = 41;
    private string custom18_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom18 {
      get { return custom18_; }
      set {
        custom18_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom19" field.</summary>
    public const int Custom19FieldNumber = 42;
    private string custom19_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom19 {
      get { return custom19_; }
      set {
        custom19_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom20" field.</summary>
    public const int Custom20FieldNumber = 43;
    private string custom20_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom20 {
      get { return custom20_; }
      set {
        custom20_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom21" field.</summary>
    public const int Custom21FieldNumber = 44;
    private string custom21_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom21 {
      get { return custom21_; }
      set {
        custom21_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom22" field.</summary>
    public const int Custom22FieldNumber = 45;
    private string custom22_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom22 {
      get { return custom22_; }
      set {
        custom22_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom23" field.</summary>
    public const int Custom23FieldNumber = 46;
    private string custom23_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom23 {
      get { return custom23_; }
      set {
        custom23_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom24" field.</summary>
    public const int Custom24FieldNumber = 47;
    private string custom24_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom24 {
      get { return custom24_; }
      set {
        custom24_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom25" field.</summary>
    public const int Custom25FieldNumber = 48;
    /// <summary>
    /// Field 48, tag 386. It is the first tag above 383, so in WriteTo the second tag byte steps
    /// from 2 to 3 here.
    /// </summary>
    private string custom25_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom25 {
      get { return custom25_; }
      set {
        custom25_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom26" field.</summary>
    public const int Custom26FieldNumber = 49;
    private string custom26_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom26 {
      get { return custom26_; }
      set {
        custom26_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom27" field.</summary>
    public const int Custom27FieldNumber = 50;
    private string custom27_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom27 {
      get { return custom27_; }
      set {
        custom27_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom28" field.</summary>
    public const int Custom28FieldNumber = 51;
    private string custom28_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom28 {
      get { return custom28_; }
      set {
        custom28_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom29" field.</summary>
    public const int Custom29FieldNumber = 52;
    private string custom29_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom29 {
      get { return custom29_; }
      set {
        custom29_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom30" field.</summary>
    public const int Custom30FieldNumber = 53;
    private string custom30_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom30 {
      get { return custom30_; }
      set {
        custom30_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom31" field.</summary>
    public const int Custom31FieldNumber = 54;
    private string custom31_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom31 {
      get { return custom31_; }
      set {
        custom31_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom32" field.</summary>
    public const int Custom32FieldNumber = 55;
    private string custom32_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom32 {
      get { return custom32_; }
      set {
        custom32_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom33" field.</summary>
    public const int Custom33FieldNumber = 56;
    private string custom33_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom33 {
      get { return custom33_; }
      set {
        custom33_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom34" field.</summary>
    public const int Custom34FieldNumber = 57;
    private string custom34_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom34 {
      get { return custom34_; }
      set {
        custom34_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom35" field.</summary>
    public const int Custom35FieldNumber = 58;
    private string custom35_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom35 {
      get { return custom35_; }
      set {
        custom35_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom36" field.</summary>
    public const int Custom36FieldNumber = 59;
    private string custom36_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom36 {
      get { return custom36_; }
      set {
        custom36_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom37" field.</summary>
    public const int Custom37FieldNumber = 60;
    private string custom37_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom37 {
      get { return custom37_; }
      set {
        custom37_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom38" field.</summary>
    public const int Custom38FieldNumber = 61;
    private string custom38_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom38 {
      get { return custom38_; }
      set {
        custom38_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom39" field.</summary>
    public const int Custom39FieldNumber = 62;
    private string custom39_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom39 {
      get { return custom39_; }
      set {
        custom39_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom40" field.</summary>
    public const int Custom40FieldNumber = 63;
    private string custom40_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom40 {
      get { return custom40_; }
      set {
        custom40_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom41" field.</summary>
    public const int Custom41FieldNumber = 64;
    /// <summary>
    /// Field 64, tag 514, where the second tag byte steps up to 4. The step comes every 16 fields
    /// because each field adds 8 to the tag and the byte changes every 128.
    /// </summary>
    private string custom41_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom41 {
      get { return custom41_; }
      set {
        custom41_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom42" field.</summary>
    public const int Custom42FieldNumber = 65;
    private string custom42_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom42 {
      get { return custom42_; }
      set {
        custom42_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom43" field.</summary>
    public const int Custom43FieldNumber = 66;
    private string custom43_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom43 {
      get { return custom43_; }
      set {
        custom43_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom44" field.</summary>
    public const int Custom44FieldNumber = 67;
    private string custom44_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom44 {
      get { return custom44_; }
      set {
        custom44_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom45" field.</summary>
    public const int Custom45FieldNumber = 68;
    private string custom45_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom45 {
      get { return custom45_; }
      set {
        custom45_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom46" field.</summary>
    public const int Custom46FieldNumber = 69;
    private string custom46_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom46 {
      get { return custom46_; }
      set {
        custom46_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom47" field.</summary>
    public const int Custom47FieldNumber = 70;
    private string custom47_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom47 {
      get { return custom47_; }
      set {
        custom47_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom48" field.</summary>
    public const int Custom48FieldNumber = 71;
    private string custom48_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom48 {
      get { return custom48_; }
      set {
        custom48_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom49" field.</summary>
    public const int Custom49FieldNumber = 72;
    private string custom49_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom49 {
      get { return custom49_; }
      set {
        custom49_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom50" field.</summary>
    public const int Custom50FieldNumber = 73;
    /// <summary>
    /// Field 73, tag 73 × 8 + 2 = 586.
    /// </summary>
    private string custom50_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom50 {
      get { return custom50_; }
      set {
        custom50_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom51" field.</summary>
    public const int Custom51FieldNumber = 74;
    private string custom51_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom51 {
      get { return custom51_; }
      set {
        custom51_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom52" field.</summary>
    public const int Custom52FieldNumber = 75;
    private string custom52_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom52 {
      get { return custom52_; }
      set {
        custom52_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom53" field.</summary>
    public const int Custom53FieldNumber = 76;
    private string custom53_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom53 {
      get { return custom53_; }
      set {
        custom53_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom54" field.</summary>
    public const int Custom54FieldNumber = 77;
    private string custom54_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom54 {
      get { return custom54_; }
      set {
        custom54_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom55" field.</summary>
    public const int Custom55FieldNumber = 78;
    private string custom55_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom55 {
      get { return custom55_; }
      set {
        custom55_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom56" field.</summary>
    public const int Custom56FieldNumber = 79;
    private string custom56_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom56 {
      get { return custom56_; }
      set {
        custom56_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom57" field.</summary>
    public const int Custom57FieldNumber = 80;
    /// <summary>
    /// Field 80, tag 642, where the second tag byte becomes 5.
    /// </summary>
    private string custom57_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom57 {
      get { return custom57_; }
      set {
        custom57_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom58" field.</summary>
    public const int Custom58FieldNumber = 81;
    private string custom58_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom58 {
      get { return custom58_; }
      set {
        custom58_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom59" field.</summary>
    public const int Custom59FieldNumber = 82;
    private string custom59_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom59 {
      get { return custom59_; }
      set {
        custom59_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom60" field.</summary>
    public const int Custom60FieldNumber = 83;
    private string custom60_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom60 {
      get { return custom60_; }
      set {
        custom60_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom61" field.</summary>
    public const int Custom61FieldNumber = 84;
    private string custom61_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom61 {
      get { return custom61_; }
      set {
        custom61_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom62" field.</summary>
    public const int Custom62FieldNumber = 85;
    private string custom62_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom62 {
      get { return custom62_; }
      set {
        custom62_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom63" field.</summary>
    public const int Custom63FieldNumber = 86;
    private string custom63_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom63 {
      get { return custom63_; }
      set {
        custom63_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom64" field.</summary>
    public const int Custom64FieldNumber = 87;
    private string custom64_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom64 {
      get { return custom64_; }
      set {
        custom64_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom65" field.</summary>
    public const int Custom65FieldNumber = 88;
    private string custom65_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom65 {
      get { return custom65_; }
      set {
        custom65_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom66" field.</summary>
    public const int Custom66FieldNumber = 89;
    private string custom66_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom66 {
      get { return custom66_; }
      set {
        custom66_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom67" field.</summary>
    public const int Custom67FieldNumber = 90;
    private string custom67_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom67 {
      get { return custom67_; }
      set {
        custom67_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom68" field.</summary>
    public const int Custom68FieldNumber = 91;
    private string custom68_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom68 {
      get { return custom68_; }
      set {
        custom68_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom69" field.</summary>
    public const int Custom69FieldNumber = 92;
    private string custom69_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom69 {
      get { return custom69_; }
      set {
        custom69_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom70" field.</summary>
    public const int Custom70FieldNumber = 93;
    private string custom70_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom70 {
      get { return custom70_; }
      set {
        custom70_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom71" field.</summary>
    public const int Custom71FieldNumber = 94;
    private string custom71_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom71 {
      get { return custom71_; }
      set {
        custom71_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom72" field.</summary>
    public const int Custom72FieldNumber = 95;
    private string custom72_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom72 {
      get { return custom72_; }
      set {
        custom72_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom73" field.</summary>
    public const int Custom73FieldNumber = 96;
    /// <summary>
    /// Field 96, tag 770, where the second tag byte becomes 6.
    /// </summary>
    private string custom73_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom73 {
      get { return custom73_; }
      set {
        custom73_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom74" field.</summary>
    public const int Custom74FieldNumber = 97;
    private string custom74_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom74 {
      get { return custom74_; }
      set {
        custom74_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom75" field.</summary>
    public const int Custom75FieldNumber = 98;
    private string custom75_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom75 {
      get { return custom75_; }
      set {
        custom75_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom76" field.</summary>
    public const int Custom76FieldNumber = 99;
    private string custom76_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom76 {
      get { return custom76_; }
      set {
        custom76_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom77" field.</summary>
    public const int Custom77FieldNumber = 100;
    private string custom77_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom77 {
      get { return custom77_; }
      set {
        custom77_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom78" field.</summary>
    public const int Custom78FieldNumber = 101;
    private string custom78_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom78 {
      get { return custom78_; }
      set {
        custom78_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom79" field.</summary>
    public const int Custom79FieldNumber = 102;
    private string custom79_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom79 {
      get { return custom79_; }
      set {
        custom79_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom80" field.</summary>
    public const int Custom80FieldNumber = 103;
    private string custom80_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom80 {
      get { return custom80_; }
      set {
        custom80_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom81" field.</summary>
    public const int Custom81FieldNumber = 104;
    private string custom81_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom81 {
      get { return custom81_; }
      set {
        custom81_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom82" field.</summary>
    public const int Custom82FieldNumber = 105;
    private string custom82_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom82 {
      get { return custom82_; }
      set {
        custom82_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom83" field.</summary>
    public const int Custom83FieldNumber = 106;
    private string custom83_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom83 {
      get { return custom83_; }
      set {
        custom83_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom84" field.</summary>
    public const int Custom84FieldNumber = 107;
    private string custom84_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom84 {
      get { return custom84_; }
      set {
        custom84_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom85" field.</summary>
    public const int Custom85FieldNumber = 108;
    private string custom85_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom85 {
      get { return custom85_; }
      set {
        custom85_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom86" field.</summary>
    public const int Custom86FieldNumber = 109;
    private string custom86_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom86 {
      get { return custom86_; }
      set {
        custom86_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom87" field.</summary>
    public const int Custom87FieldNumber = 110;
    private string custom87_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom87 {
      get { return custom87_; }
      set {
        custom87_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom88" field.</summary>
    public const int Custom88FieldNumber = 111;
    private string custom88_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom88 {
      get { return custom88_; }
      set {
        custom88_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom89" field.</summary>
    public const int Custom89FieldNumber = 112;
    /// <summary>
    /// Field 112, tag 898, where the second tag byte becomes 7.
    /// </summary>
    private string custom89_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom89 {
      get { return custom89_; }
      set {
        custom89_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom90" field.</summary>
    public const int Custom90FieldNumber = 113;
    private string custom90_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom90 {
      get { return custom90_; }
      set {
        custom90_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom91" field.</summary>
    public const int Custom91FieldNumber = 114;
    private string custom91_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom91 {
      get { return custom91_; }
      set {
        custom91_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom92" field.</summary>
    public const int Custom92FieldNumber = 115;
    private string custom92_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom92 {
      get { return custom92_; }
      set {
        custom92_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom93" field.</summary>
    public const int Custom93FieldNumber = 116;
    private string custom93_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom93 {
      get { return custom93_; }
      set {
        custom93_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom94" field.</summary>
    public const int Custom94FieldNumber = 117;
    private string custom94_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom94 {
      get { return custom94_; }
      set {
        custom94_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom95" field.</summary>
    public const int Custom95FieldNumber = 118;
    private string custom95_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom95 {
      get { return custom95_; }
      set {
        custom95_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom96" field.</summary>
    public const int Custom96FieldNumber = 119;
    private string custom96_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom96 {
      get { return custom96_; }
      set {
        custom96_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom97" field.</summary>
    public const int Custom97FieldNumber = 120;
    private string custom97_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom97 {
      get { return custom97_; }
      set {
        custom97_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom98" field.</summary>
    public const int Custom98FieldNumber = 121;
    private string custom98_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom98 {
      get { return custom98_; }
      set {
        custom98_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Custom99" field.</summary>
    public const int Custom99FieldNumber = 122;
    /// <summary>
    /// Field 122, the highest number in the message. Its tag, 978, still fits in two varint bytes,
    /// as every tag below 16384 does.
    /// </summary>
    private string custom99_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Custom99 {
      get { return custom99_; }
      set {
        custom99_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Anything that is not an XRecordIndex becomes null through the as cast, and so compares
    /// unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as XRecordIndex);
    }

    /// <summary>
    /// Value equality over all 122 fields in declaration order, returning false at the first
    /// difference. Strings compare with ==, which in C# compares content ordinally and is
    /// case-sensitive, so "A" and "a" differ. Unset strings are "" rather than null, so no field
    /// needs a null check.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(XRecordIndex other) {
      // A null argument gives false; it never throws.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance returns true at once without walking the fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Integers compare exactly. A field that is 0 on one side and 5 on the other makes the
      // messages unequal, even though only one of them would write that field.
      if (RecordID != other.RecordID) return false;
      if (TempRecordID != other.TempRecordID) return false;
      if (FirstNames != other.FirstNames) return false;
      if (Surname != other.Surname) return false;
      if (DateofBirth != other.DateofBirth) return false;
      if (IDNo != other.IDNo) return false;
      if (Address1 != other.Address1) return false;
      if (Address2 != other.Address2) return false;
      if (TownCity != other.TownCity) return false;
      if (County != other.County) return false;
      if (PostCode != other.PostCode) return false;
      if (Status != other.Status) return false;
      if (ExternalID != other.ExternalID) return false;
      if (ExternalStatus != other.ExternalStatus) return false;
      if (ExternalMessage != other.ExternalMessage) return false;
      if (LastEditBy != other.LastEditBy) return false;
      if (LastEditDate != other.LastEditDate) return false;
      if (MobilePhone != other.MobilePhone) return false;
      if (Phone != other.Phone) return false;
      if (Email != other.Email) return false;
      if (Handler != other.Handler) return false;
      if (ProfileImageID != other.ProfileImageID) return false;
      if (Custom1 != other.Custom1) return false;
      if (Custom2 != other.Custom2) return false;
      if (Custom3 != other.Custom3) return false;
      if (Custom4 != other.Custom4) return false;
      if (Custom5 != other.Custom5) return false;
      if (Custom6 != other.Custom6) return false;
      if (Custom7 != other.Custom7) return false;
      if (Custom8 != other.Custom8) return false;
      if (Custom9 != other.Custom9) return false;
      if (Custom10 != other.Custom10) return false;
      // RecordTypeID is checked in its field-number slot. The order only decides how soon a
      // mismatch is found, not the result.
      if (RecordTypeID != other.RecordTypeID) return false;
      if (Custom11 != other.Custom11) return false;
      if (Custom12 != other.Custom12) return false;
      if (Custom13 != other.Custom13) return false;
      if (Custom14 != other.Custom14) return false;
      if (Custom15 != other.Custom15) return false;
      if (Custom16 != other.Custom16) return false;
      if (Custom17 != other.Custom17) return false;
      if (Custom18 != other.Custom18) return false;
      if (Custom19 != other.Custom19) return false;
      if (Custom20 != other.Custom20) return false;
      if (Custom21 != other.Custom21) return false;
      if (Custom22 != other.Custom22) return false;
      if (Custom23 != other.Custom23) return false;
      if (Custom24 != other.Custom24) return false;
      if (Custom25 != other.Custom25) return false;
      if (Custom26 != other.Custom26) return false;
      if (Custom27 != other.Custom27) return false;
      if (Custom28 != other.Custom28) return false;
      if (Custom29 != other.Custom29) return false;
      if (Custom30 != other.Custom30) return false;
      if (Custom31 != other.Custom31) return false;
      if (Custom32 != other.Custom32) return false;
      if (Custom33 != other.Custom33) return false;
      if (Custom34 != other.Custom34) return false;
      if (Custom35 != other.Custom35) return false;
      if (Custom36 != other.Custom36) return false;
      if (Custom37 != other.Custom37) return false;
      if (Custom38 != other.Custom38) return false;
      if (Custom39 != other.Custom39) return false;
      if (Custom40 != other.Custom40) return false;
      if (Custom41 != other.Custom41) return false;
      if (Custom42 != other.Custom42) return false;
      if (Custom43 != other.Custom43) return false;
      if (Custom44 != other.Custom44) return false;
      if (Custom45 != other.Custom45) return false;
      if (Custom46 != other.Custom46) return false;
      if (Custom47 != other.Custom47) return false;
      if (Custom48 != other.Custom48) return false;
      if (Custom49 != other.Custom49) return false;
      if (Custom50 != other.Custom50) return false;
      if (Custom51 != other.Custom51) return false;
      if (Custom52 != other.Custom52) return false;
      if (Custom53 != other.Custom53) return false;
      if (Custom54 != other.Custom54) return false;
      if (Custom55 != other.Custom55) return false;
      if (Custom56 != other.Custom56) return false;
      if (Custom57 != other.Custom57) return false;
      if (Custom58 != other.Custom58) return false;
      if (Custom59 != other.Custom59) return false;
      if (Custom60 != other.Custom60) return false;
      if (Custom61 != other.Custom61) return false;
      if (Custom62 != other.Custom62) return false;
      if (Custom63 != other.Custom63) return false;
      if (Custom64 != other.Custom64) return false;
      if (Custom65 != other.Custom65) return false;
      if (Custom66 != other.Custom66) return false;
      if (Custom67 != other.Custom67) return false;
      if (Custom68 != other.Custom68) return false;
      if (Custom69 != other.Custom69) return false;
      if (Custom70 != other.Custom70) return false;
      if (Custom71 != other.Custom71) return false;
      if (Custom72 != other.Custom72) return false;
      if (Custom73 != other.Custom73) return false;
      if (Custom74 != other.Custom74) return false;
      if (Custom75 != other.Custom75) return false;
      if (Custom76 != other.Custom76) return false;
      if (Custom77 != other.Custom77) return false;
      if (Custom78 != other.Custom78) return false;
      if (Custom79 != other.Custom79) return false;
      if (Custom80 != other.Custom80) return false;
      if (Custom81 != other.Custom81) return false;
      if (Custom82 != other.Custom82) return false;
      if (Custom83 != other.Custom83) return false;
      if (Custom84 != other.Custom84) return false;
      if (Custom85 != other.Custom85) return false;
      if (Custom86 != other.Custom86) return false;
      if (Custom87 != other.Custom87) return false;
      if (Custom88 != other.Custom88) return false;
      if (Custom89 != other.Custom89) return false;
      if (Custom90 != other.Custom90) return false;
      if (Custom91 != other.Custom91) return false;
      if (Custom92 != other.Custom92) return false;
      if (Custom93 != other.Custom93) return false;
      if (Custom94 != other.Custom94) return false;
      if (Custom95 != other.Custom95) return false;
      if (Custom96 != other.Custom96) return false;
      if (Custom97 != other.Custom97) return false;
      if (Custom98 != other.Custom98) return false;
      if (Custom99 != other.Custom99) return false;
      // Reached only when every field matched, so two freshly constructed instances are equal.
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each field that holds a non-default value. Skipping
    /// defaults keeps the hash consistent with Equals, because equal messages have the same
    /// non-default values. Example: with only RecordID = 5 set, an int's hash is the value itself,
    /// so the result is 1 ^ 5 = 4. An all-default message hashes to 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (RecordID != 0) hash ^= RecordID.GetHashCode();
      // Empty strings are skipped through Length, matching the "" default. String hashes come from
      // the runtime, and on runtimes that randomize them they differ between processes, so the
      // result suits in-memory lookups only.
      if (TempRecordID.Length != 0) hash ^= TempRecordID.GetHashCode();
      if (FirstNames.Length != 0) hash ^= FirstNames.GetHashCode();
      if (Surname.Length != 0) hash ^= Surname.GetHashCode();
      // A long's hash XORs its high 32 bits into its low 32 bits. DateofBirth = 1 and DateofBirth
      // = 1L << 32 therefore both contribute 1.
      if (DateofBirth != 0L) hash ^= DateofBirth.GetHashCode();
      if (IDNo.Length != 0) hash ^= IDNo.GetHashCode();
      if (Address1.Length != 0) hash ^= Address1.GetHashCode();
      if (Address2.Length != 0) hash ^= Address2.GetHashCode();
      if (TownCity.Length != 0) hash ^= TownCity.GetHashCode();
      if (County.Length != 0) hash ^= County.GetHashCode();
      if (PostCode.Length != 0) hash ^= PostCode.GetHashCode();
      if (Status != 0) hash ^= Status.GetHashCode();
      if (ExternalID.Length != 0) hash ^= ExternalID.GetHashCode();
      if (ExternalStatus != 0) hash ^= ExternalStatus.GetHashCode();
      if (ExternalMessage.Length != 0) hash ^= ExternalMessage.GetHashCode();
      if (LastEditBy.Length != 0) hash ^= LastEditBy.GetHashCode();
      if (LastEditDate != 0L) hash ^= LastEditDate.GetHashCode();
      if (MobilePhone.Length != 0) hash ^= MobilePhone.GetHashCode();
      if (Phone.Length != 0) hash ^= Phone.GetHashCode();
      if (Email.Length != 0) hash ^= Email.GetHashCode();
      if (Handler != 0) hash ^= Handler.GetHashCode();
      if (ProfileImageID.Length != 0) hash ^= ProfileImageID.GetHashCode();
      if (Custom1.Length != 0) hash ^= Custom1.GetHashCode();
      if (Custom2.Length != 0) hash ^= Custom2.GetHashCode();
      if (Custom3.Length != 0) hash ^= Custom3.GetHashCode();
      if (Custom4.Length != 0) hash ^= Custom4.GetHashCode();
      if (Custom5.Length != 0) hash ^= Custom5.GetHashCode();
      if (Custom6.Length != 0) hash ^= Custom6.GetHashCode();
      if (Custom7.Length != 0) hash ^= Custom7.GetHashCode();
      if (Custom8.Length != 0) hash ^= Custom8.GetHashCode();
      if (Custom9.Length != 0) hash ^= Custom9.GetHashCode();
      if (Custom10.Length != 0) hash ^= Custom10.GetHashCode();
      // XOR does not depend on order, so RecordTypeID's place in this list has no effect on the
      // result.
      if (RecordTypeID != 0) hash ^= RecordTypeID.GetHashCode();
      if (Custom11.Length != 0) hash ^= Custom11.GetHashCode();
      if (Custom12.Length != 0) hash ^= Custom12.GetHashCode();
      if (Custom13.Length != 0) hash ^= Custom13.GetHashCode();
      if (Custom14.Length != 0) hash ^= Custom14.GetHashCode();
      if (Custom15.Length != 0) hash ^= Custom15.GetHashCode();
      if (Custom16.Length != 0) hash ^= Custom16.GetHashCode();
      if (Custom17.Length != 0) hash ^= Custom17.GetHashCode();
      if (Custom18.Length != 0) hash ^= Custom18.GetHashCode();
      if (Custom19.Length != 0) hash ^= Custom19.GetHashCode();
      if (Custom20.Length != 0) hash ^= Custom20.GetHashCode();
      if (Custom21.Length != 0) hash ^= Custom21.GetHashCode();
      if (Custom22.Length != 0) hash ^= Custom22.GetHashCode();
      if (Custom23.Length != 0) hash ^= Custom23.GetHashCode();
      if (Custom24.Length != 0) hash ^= Custom24.GetHashCode();
      if (Custom25.Length != 0) hash ^= Custom25.GetHashCode();
      if (Custom26.Length != 0) hash ^= Custom26.GetHashCode();
      if (Custom27.Length != 0) hash ^= Custom27.GetHashCode();
      if (Custom28.Length != 0) hash ^= Custom28.GetHashCode();
      if (Custom29.Length != 0) hash ^= Custom29.GetHashCode();
      if (Custom30.Length != 0) hash ^= Custom30.GetHashCode();
      if (Custom31.Length != 0) hash ^= Custom31.GetHashCode();
      if (Custom32.Length != 0) hash ^= Custom32.GetHashCode();
      if (Custom33.Length != 0) hash ^= Custom33.GetHashCode();
      if (Custom34.Length != 0) hash ^= Custom34.GetHashCode();
      if (Custom35.Length != 0) hash ^= Custom35.GetHashCode();
      if (Custom36.Length != 0) hash ^= Custom36.GetHashCode();
      if (Custom37.Length != 0) hash ^= Custom37.GetHashCode();
      if (Custom38.Length != 0) hash ^= Custom38.GetHashCode();
      if (Custom39.Length != 0) hash ^= Custom39.GetHashCode();
      if (Custom40.Length != 0) hash ^= Custom40.GetHashCode();
      if (Custom41.Length != 0) hash ^= Custom41.GetHashCode();
      if (Custom42.Length != 0) hash ^= Custom42.GetHashCode();
      if (Custom43.Length != 0) hash ^= Custom43.GetHashCode();
      if (Custom44.Length != 0) hash ^= Custom44.GetHashCode();
      if (Custom45.Length != 0) hash ^= Custom45.GetHashCode();
      if (Custom46.Length != 0) hash ^= Custom46.GetHashCode();
      if (Custom47.Length != 0) hash ^= Custom47.GetHashCode();
      if (Custom48.Length != 0) hash ^= Custom48.GetHashCode();
      if (Custom49.Length != 0) hash ^= Custom49.GetHashCode();
      if (Custom50.Length != 0) hash ^= Custom50.GetHashCode();
      if (Custom51.Length != 0) hash ^= Custom51.GetHashCode();
      if (Custom52.Length != 0) hash ^= Custom52.GetHashCode();
      if (Custom53.Length != 0) hash ^= Custom53.GetHashCode();
      if (Custom54.Length != 0) hash ^= Custom54.GetHashCode();
      if (Custom55.Length != 0) hash ^= Custom55.GetHashCode();
      if (Custom56.Length != 0) hash ^= Custom56.GetHashCode();
      if (Custom57.Length != 0) hash ^= Custom57.GetHashCode();
      if (Custom58.Length != 0) hash ^= Custom58.GetHashCode();
      if (Custom59.Length != 0) hash ^= Custom59.GetHashCode();
      if (Custom60.Length != 0) hash ^= Custom60.GetHashCode();
      if (Custom61.Length != 0) hash ^= Custom61.GetHashCode();
      if (Custom62.Length != 0) hash ^= Custom62.GetHashCode();
      if (Custom63.Length != 0) hash ^= Custom63.GetHashCode();
      if (Custom64.Length != 0) hash ^= Custom64.GetHashCode();
      if (Custom65.Length != 0) hash ^= Custom65.GetHashCode();
      if (Custom66.Length != 0) hash ^= Custom66.GetHashCode();
      if (Custom67.Length != 0) hash ^= Custom67.GetHashCode();
      if (Custom68.Length != 0) hash ^= Custom68.GetHashCode();
      if (Custom69.Length != 0) hash ^= Custom69.GetHashCode();
      if (Custom70.Length != 0) hash ^= Custom70.GetHashCode();
      if (Custom71.Length != 0) hash ^= Custom71.GetHashCode();
      if (Custom72.Length != 0) hash ^= Custom72.GetHashCode();
      if (Custom73.Length != 0) hash ^= Custom73.GetHashCode();
      if (Custom74.Length != 0) hash ^= Custom74.GetHashCode();
      if (Custom75.Length != 0) hash ^= Custom75.GetHashCode();
      if (Custom76.Length != 0) hash ^= Custom76.GetHashCode();
      if (Custom77.Length != 0) hash ^= Custom77.GetHashCode();
      if (Custom78.Length != 0) hash ^= Custom78.GetHashCode();
      if (Custom79.Length != 0) hash ^= Custom79.GetHashCode();
      if (Custom80.Length != 0) hash ^= Custom80.GetHashCode();
      if (Custom81.Length != 0) hash ^= Custom81.GetHashCode();
      if (Custom82.Length != 0) hash ^= Custom82.GetHashCode();
      if (Custom83.Length != 0) hash ^= Custom83.GetHashCode();
      if (Custom84.Length != 0) hash ^= Custom84.GetHashCode();
      if (Custom85.Length != 0) hash ^= Custom85.GetHashCode();
      if (Custom86.Length != 0) hash ^= Custom86.GetHashCode();
      if (Custom87.Length != 0) hash ^= Custom87.GetHashCode();
      if (Custom88.Length != 0) hash ^= Custom88.GetHashCode();
      if (Custom89.Length != 0) hash ^= Custom89.GetHashCode();
      if (Custom90.Length != 0) hash ^= Custom90.GetHashCode();
      if (Custom91.Length != 0) hash ^= Custom91.GetHashCode();
      if (Custom92.Length != 0) hash ^= Custom92.GetHashCode();
      if (Custom93.Length != 0) hash ^= Custom93.GetHashCode();
      if (Custom94.Length != 0) hash ^= Custom94.GetHashCode();
      if (Custom95.Length != 0) hash ^= Custom95.GetHashCode();
      if (Custom96.Length != 0) hash ^= Custom96.GetHashCode();
      if (Custom97.Length != 0) hash ^= Custom97.GetHashCode();
      if (Custom98.Length != 0) hash ^= Custom98.GetHashCode();
      if (Custom99.Length != 0) hash ^= Custom99.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Renders the message as JSON through the library's diagnostic formatter, which takes field
      // names from Descriptor. Default values are left out, so a new instance prints as an empty
      // JSON object.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes each non-default field in ascending field-number order, as a tag followed by the
    /// value. A tag is the field number × 8 plus the wire type (0 for varint integers, 2 for
    /// length-prefixed strings), encoded as a varint. WriteRawTag takes those bytes already split.
    /// The total has to equal CalculateSize, because the library's serialization helpers size their
    /// buffers from it. An all-default message writes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // A RecordID of 0 is skipped. A reader then leaves the field at its default of 0, so the
      // round trip still holds.
      if (RecordID != 0) {
        // Tag 8 = field 1 × 8 + wire type 0 (varint).
        output.WriteRawTag(8);
        // WriteInt32 writes a varint. For example, 300 becomes the two bytes 172, 2: the low seven
        // bits 44 with the continuation bit set, then 300 >> 7 = 2.
        output.WriteInt32(RecordID);
      }
      if (TempRecordID.Length != 0) {
        // Tag 18 = field 2 × 8 + wire type 2 (length-delimited).
        output.WriteRawTag(18);
        // WriteString writes the UTF-8 byte count as a varint, then the bytes. "é" is one char but
        // two UTF-8 bytes, so its length prefix is 2.
        output.WriteString(TempRecordID);
      }
      if (FirstNames.Length != 0) {
        // 26 = 3 × 8 + 2.
        output.WriteRawTag(26);
        output.WriteString(FirstNames);
      }
      if (Surname.Length != 0) {
        // 34 = 4 × 8 + 2.
        output.WriteRawTag(34);
        output.WriteString(Surname);
      }
      if (DateofBirth != 0L) {
        // 40 = 5 × 8 + 0. An int64 uses the same varint wire type as an int32.
        output.WriteRawTag(40);
        // WriteInt64 encodes the full 64-bit value as up to ten varint bytes. 1 takes one byte;
        // any negative value takes ten.
        output.WriteInt64(DateofBirth);
      }
      if (IDNo.Length != 0) {
        // 50 = 6 × 8 + 2.
        output.WriteRawTag(50);
        output.WriteString(IDNo);
      }
      if (Address1.Length != 0) {
        // 58 = 7 × 8 + 2.
        output.WriteRawTag(58);
        output.WriteString(Address1);
      }
      if (Address2.Length != 0) {
        // 66 = 8 × 8 + 2.
        output.WriteRawTag(66);
        output.WriteString(Address2);
      }
      if (TownCity.Length != 0) {
        // 74 = 9 × 8 + 2.
        output.WriteRawTag(74);
        output.WriteString(TownCity);
      }
      if (County.Length != 0) {
        // 82 = 10 × 8 + 2.
        output.WriteRawTag(82);
        output.WriteString(County);
      }
      if (PostCode.Length != 0) {
        // 90 = 11 × 8 + 2.
        output.WriteRawTag(90);
        output.WriteString(PostCode);
      }
      if (Status != 0) {
        // 96 = 12 × 8 + 0, a varint field.
        output.WriteRawTag(96);
        output.WriteInt32(Status);
      }
      if (ExternalID.Length != 0) {
        // 106 = 13 × 8 + 2.
        output.WriteRawTag(106);
        output.WriteString(ExternalID);
      }
      if (ExternalStatus != 0) {
        // 112 = 14 × 8 + 0.
        output.WriteRawTag(112);
        output.WriteInt32(ExternalStatus);
      }
      if (ExternalMessage.Length != 0) {
        // 122 = 15 × 8 + 2, the last tag that fits in one byte.
        output.WriteRawTag(122);
        output.WriteString(ExternalMessage);
      }
      if (LastEditBy.Length != 0) {
        // 16 × 8 + 2 = 130 needs two varint bytes. The low seven bits, 2, with the continuation
        // bit set give 130, and 130 >> 7 gives 1.
        output.WriteRawTag(130, 1);
        output.WriteString(LastEditBy);
      }
      if (LastEditDate != 0L) {
        // 17 × 8 + 0 = 136, split as (136 & 127) | 128 = 136 and 136 >> 7 = 1.
        output.WriteRawTag(136, 1);
        output.WriteInt64(LastEditDate);
      }
      if (MobilePhone.Length != 0) {
        // 18 × 8 + 2 = 146, giving the bytes 146, 1.
        output.WriteRawTag(146, 1);
        output.WriteString(MobilePhone);
      }
      if (Phone.Length != 0) {
        // 19 × 8 + 2 = 154, giving the bytes 154, 1.
        output.WriteRawTag(154, 1);
        output.WriteString(Phone);
      }
      if (Email.Length != 0) {
        // 20 × 8 + 2 = 162, giving the bytes 162, 1.
        output.WriteRawTag(162, 1);
        output.WriteString(Email);
      }
      if (Handler != 0) {
        // 21 × 8 + 0 = 168, a varint field, giving the bytes 168, 1.
        output.WriteRawTag(168, 1);
        output.WriteInt32(Handler);
      }
      if (ProfileImageID.Length != 0) {
        // 22 × 8 + 2 = 178, giving the bytes 178, 1.
        output.WriteRawTag(178, 1);
        output.WriteString(ProfileImageID);
      }
      // Custom strings follow the same rule: an empty string is skipped, so on the wire a Custom
      // field set to "" looks the same as one never set.
      if (Custom1.Length != 0) {
        // Custom1 is field 23: 23 × 8 + 2 = 186. The low seven bits, 58, plus the continuation bit
        // give 186, and 186 >> 7 = 1.
        output.WriteRawTag(186, 1);
        output.WriteString(Custom1);
      }
      if (Custom2.Length != 0) {
        // Custom2 is field 24: 194 gives the bytes 194, 1.
        output.WriteRawTag(194, 1);
        output.WriteString(Custom2);
      }
      if (Custom3.Length != 0) {
        output.WriteRawTag(202, 1);
        output.WriteString(Custom3);
      }
      if (Custom4.Length != 0) {
        output.WriteRawTag(210, 1);
        output.WriteString(Custom4);
      }
      if (Custom5.Length != 0) {
        // Custom5 is field 27: tag 218, whose low seven bits 90 plus 128 give 218, followed by 1.
        output.WriteRawTag(218, 1);
        output.WriteString(Custom5);
      }
      if (Custom6.Length != 0) {
        output.WriteRawTag(226, 1);
        output.WriteString(Custom6);
      }
      if (Custom7.Length != 0) {
        output.WriteRawTag(234, 1);
        output.WriteString(Custom7);
      }
      if (Custom8.Length != 0) {
        output.WriteRawTag(242, 1);
        output.WriteString(Custom8);
      }
      if (Custom9.Length != 0) {
        // Custom9 is field 31: tag 250, the last tag whose second byte is 1.
        output.WriteRawTag(250, 1);
        output.WriteString(Custom9);
      }
      if (Custom10.Length != 0) {
        // Custom10 is field 32: tag 258. The first byte is (258 & 127) | 128 = 130 and the second
        // is 258 >> 7 = 2.
        output.WriteRawTag(130, 2);
        output.WriteString(Custom10);
      }
      if (RecordTypeID != 0) {
        // RecordTypeID is field 33 with wire type 0: 264 gives the bytes 136, 2.
        output.WriteRawTag(136, 2);
        output.WriteInt32(RecordTypeID);
      }
      if (Custom11.Length != 0) {
        // Custom11 is field 34, not 33: 274 gives the bytes 146, 2.
        output.WriteRawTag(146, 2);
        output.WriteString(Custom11);
      }
      if (Custom12.Length != 0) {
        output.WriteRawTag(154, 2);
        output.WriteString(Custom12);
      }
      if (Custom13.Length != 0) {
        output.WriteRawTag(162, 2);
        output.WriteString(Custom13);
      }
      if (Custom14.Length != 0) {
        output.WriteRawTag(170, 2);
        output.WriteString(Custom14);
      }
      if (Custom15.Length != 0) {
        output.WriteRawTag(178, 2);
        output.WriteString(Custom15);
      }
      if (Custom16.Length != 0) {
        output.WriteRawTag(186, 2);
        output.WriteString(Custom16);
      }
      if (Custom17.Length != 0) {
        output.WriteRawTag(194, 2);
        output.WriteString(Custom17);
      }
      if (Custom18.Length != 0) {
        output.WriteRawTag(202, 2);
        output.WriteString(Custom18);
      }
      if (Custom19.Length != 0) {
        output.WriteRawTag(210, 2);
        output.WriteString(Custom19);
      }
      if (Custom20.Length != 0) {
        // Custom20 is field 43: tag 346 gives 218, 2.
        output.WriteRawTag(218, 2);
        output.WriteString(Custom20);
      }
      if (Custom21.Length != 0) {
        output.WriteRawTag(226, 2);
        output.WriteString(Custom21);
      }
      if (Custom22.Length != 0) {
        output.WriteRawTag(234, 2);
        output.WriteString(Custom22);
      }
      if (Custom23.Length != 0) {
        output.WriteRawTag(242, 2);
        output.WriteString(Custom23);
      }
      if (Custom24.Length != 0) {
        // Custom24 is field 47: tag 378 gives 250, 2, the last tag with 2 as its second byte.
        output.WriteRawTag(250, 2);
        output.WriteString(Custom24);
      }
      if (Custom25.Length != 0) {
        // Custom25 is field 48: tag 386 gives 130, 3.
        output.WriteRawTag(130, 3);
        output.WriteString(Custom25);
      }
      if (Custom26.Length != 0) {
        output.WriteRawTag(138, 3);
        output.WriteString(Custom26);
      }
      if (Custom27.Length != 0) {
        output.WriteRawTag(146, 3);
        output.WriteString(Custom27);
      }
      if (Custom28.Length != 0) {
        output.WriteRawTag(154, 3);
        output.WriteString(Custom28);
      }
      if (Custom29.Length != 0) {
        output.WriteRawTag(162, 3);
        output.WriteString(Custom29);
      }
      if (Custom30.Length != 0) {
        // Custom30 is field 53: tag 426 gives 170, 3.
        output.WriteRawTag(170, 3);
        output.WriteString(Custom30);
      }
      if (Custom31.Length != 0) {
        output.WriteRawTag(178, 3);
        output.WriteString(Custom31);
      }
      if (Custom32.Length != 0) {
        output.WriteRawTag(186, 3);
        output.WriteString(Custom32);
      }
      if (Custom33.Length != 0) {
        output.WriteRawTag(194, 3);
        output.WriteString(Custom33);
      }
      if (Custom34.Length != 0) {
        output.WriteRawTag(202, 3);
        output.WriteString(Custom34);
      }
      if (Custom35.Length != 0) {
        // Custom35 is field 58: tag 466 gives 210, 3.
        output.WriteRawTag(210, 3);
        output.WriteString(Custom35);
      }
      if (Custom36.Length != 0) {
        output.WriteRawTag(218, 3);
        output.WriteString(Custom36);
      }
      if (Custom37.Length != 0) {
        output.WriteRawTag(226, 3);
        output.WriteString(Custom37);
      }
      if (Custom38.Length != 0) {
        output.WriteRawTag(234, 3);
        output.WriteString(Custom38);
      }
      if (Custom39.Length != 0) {
        output.WriteRawTag(242, 3);
        output.WriteString(Custom39);
      }
      if (Custom40.Length != 0) {
        // Custom40 is field 63: tag 506 gives 250, 3.
        output.WriteRawTag(250, 3);
        output.WriteString(Custom40);
      }
      if (Custom41.Length != 0) {
        // Custom41 is field 64: tag 514 gives 130, 4.
        output.WriteRawTag(130, 4);
        output.WriteString(Custom41);
      }
      if (Custom42.Length != 0) {
        output.WriteRawTag(138, 4);
        output.WriteString(Custom42);
      }
      if (Custom43.Length != 0) {
        output.WriteRawTag(146, 4);
        output.WriteString(Custom43);
      }
      if (Custom44.Length != 0) {
        output.WriteRawTag(154, 4);
        output.WriteString(Custom44);
      }
      if (Custom45.Length != 0) {
        // Custom45 is field 68: tag 546 gives 162, 4.
        output.WriteRawTag(162, 4);
        output.WriteString(Custom45);
      }
      if (Custom46.Length != 0) {
        output.WriteRawTag(170, 4);
        output.WriteString(Custom46);
      }
      if (Custom47.Length != 0) {
        output.WriteRawTag(178, 4);
        output.WriteString(Custom47);
      }
      if (Custom48.Length != 0) {
        output.WriteRawTag(186, 4);
        output.WriteString(Custom48);
      }
      if (Custom49.Length != 0) {
        output.WriteRawTag(194, 4);
        output.WriteString(Custom49);
      }
      if (Custom50.Length != 0) {
        // Custom50 is field 73: tag 586 gives 202, 4.
        output.WriteRawTag(202, 4);
        output.WriteString(Custom50);
      }
      if (Custom51.Length != 0) {
        output.WriteRawTag(210, 4);
        output.WriteString(Custom51);
      }
      if (Custom52.Length != 0) {
        output.WriteRawTag(218, 4);
        output.WriteString(Custom52);
      }
      if (Custom53.Length != 0) {
        output.WriteRawTag(226, 4);
        output.WriteString(Custom53);
      }
      if (Custom54.Length != 0) {
        output.WriteRawTag(234, 4);
        output.WriteString(Custom54);
      }
      if (Custom55.Length != 0) {
        output.WriteRawTag(242, 4);
        output.WriteString(Custom55);
      }
      if (Custom56.Length != 0) {
        // Custom56 is field 79: tag 634 gives 250, 4.
        output.WriteRawTag(250, 4);
        output.WriteString(Custom56);
      }
      if (Custom57.Length != 0) {
        // Custom57 is field 80: tag 642 gives 130, 5.
        output.WriteRawTag(130, 5);
        output.WriteString(Custom57);
      }
      if (Custom58.Length != 0) {
        output.WriteRawTag(138, 5);
        output.WriteString(Custom58);
      }
      if (Custom59.Length != 0) {
        output.WriteRawTag(146, 5);
        output.WriteString(Custom59);
      }
      if (Custom60.Length != 0) {
        // Custom60 is field 83: tag 666 gives 154, 5.
        output.WriteRawTag(154, 5);
        output.WriteString(Custom60);
      }
      if (Custom61.Length != 0) {
        output.WriteRawTag(162, 5);
        output.WriteString(Custom61);
      }
      if (Custom62.Length != 0) {
        output.WriteRawTag(170, 5);
        output.WriteString(Custom62);
      }
      if (Custom63.Length != 0) {
        output.WriteRawTag(178, 5);
        output.WriteString(Custom63);
      }
      if (Custom64.Length != 0) {
        output.WriteRawTag(186, 5);
        output.WriteString(Custom64);
      }
      if (Custom65.Length != 0) {
        // Custom65 is field 88: tag 706 gives 194, 5.
        output.WriteRawTag(194, 5);
        output.WriteString(Custom65);
      }
      if (Custom66.Length != 0) {
        output.WriteRawTag(202, 5);
        output.WriteString(Custom66);
      }
      if (Custom67.Length != 0) {
        output.WriteRawTag(210, 5);
        output.WriteString(Custom67);
      }
      if (Custom68.Length != 0) {
        output.WriteRawTag(218, 5);
        output.WriteString(Custom68);
      }
      if (Custom69.Length != 0) {
        output.WriteRawTag(226, 5);
        output.WriteString(Custom69);
      }
      if (Custom70.Length != 0) {
        // Custom70 is field 93: tag 746 gives 234, 5.
        output.WriteRawTag(234, 5);
        output.WriteString(Custom70);
      }
      if (Custom71.Length != 0) {
        output.WriteRawTag(242, 5);
        output.WriteString(Custom71);
      }
      if (Custom72.Length != 0) {
        output.WriteRawTag(250, 5);
        output.WriteString(Custom72);
      }
      if (Custom73.Length != 0) {
        // Custom73 is field 96: tag 770 gives 130, 6.
        output.WriteRawTag(130, 6);
        output.WriteString(Custom73);
      }
      if (Custom74.Length != 0) {
        output.WriteRawTag(138, 6);
        output.WriteString(Custom74);
      }
      if (Custom75.Length != 0) {
        output.WriteRawTag(146, 6);
        output.WriteString(Custom75);
      }
      if (Custom76.Length != 0) {
        output.WriteRawTag(154, 6);
        output.WriteString(Custom76);
      }
      if (Custom77.Length != 0) {
        output.WriteRawTag(162, 6);
        output.WriteString(Custom77);
      }
      if (Custom78.Length != 0) {
        output.WriteRawTag(170, 6);
        output.WriteString(Custom78);
      }
      if (Custom79.Length != 0) {
        output.WriteRawTag(178, 6);
        output.WriteString(Custom79);
      }
      if (Custom80.Length != 0) {
        // Custom80 is field 103: tag 826 gives 186, 6.
        output.WriteRawTag(186, 6);
        output.WriteString(Custom80);
      }
      if (Custom81.Length != 0) {
        output.WriteRawTag(194, 6);
        output.WriteString(Custom81);
      }
      if (Custom82.Length != 0) {
        output.WriteRawTag(202, 6);
        output.WriteString(Custom82);
      }
      if (Custom83.Length != 0) {
        output.WriteRawTag(210, 6);
        output.WriteString(Custom83);
      }
      if (Custom84.Length != 0) {
        output.WriteRawTag(218, 6);
        output.WriteString(Custom84);
      }
      if (Custom85.Length != 0) {
        // Custom85 is field 108: tag 866 gives 226, 6.
        output.WriteRawTag(226, 6);
        output.WriteString(Custom85);
      }
      if (Custom86.Length != 0) {
        output.WriteRawTag(234, 6);
        output.WriteString(Custom86);
      }
      if (Custom87.Length != 0) {
        output.WriteRawTag(242, 6);
        output.WriteString(Custom87);
      }
      if (Custom88.Length != 0) {
        output.WriteRawTag(250, 6);
        output.WriteString(Custom88);
      }
      if (Custom89.Length != 0) {
        // Custom89 is field 112: tag 898 gives 130, 7.
        output.WriteRawTag(130, 7);
        output.WriteString(Custom89);
      }
      if (Custom90.Length != 0) {
        output.WriteRawTag(138, 7);
        output.WriteString(Custom90);
      }
      if (Custom91.Length != 0) {
        output.WriteRawTag(146, 7);
        output.WriteString(Custom91);
      }
      if (Custom92.Length != 0) {
        // Custom92 is field 115: tag 922 gives 154, 7.
        output.WriteRawTag(154, 7);
        output.WriteString(Custom92);
      }
      if (Custom93.Length != 0) {
        output.WriteRawTag(162, 7);
        output.WriteString(Custom93);
      }
      if (Custom94.Length != 0) {
        output.WriteRawTag(170, 7);
        output.WriteString(Custom94);
      }
      if (Custom95.Length != 0) {
        // Custom95 is field 118: tag 946 gives 178, 7.
        output.WriteRawTag(178, 7);
        output.WriteString(Custom95);
      }
      if (Custom96.Length != 0) {
        output.WriteRawTag(186, 7);
        output.WriteString(Custom96);
      }
      if (Custom97.Length != 0) {
        // Custom97 is field 120: tag 962 gives 194, 7.
        output.WriteRawTag(194, 7);
        output.WriteString(Custom97);
      }
      if (Custom98.Length != 0) {
        output.WriteRawTag(202, 7);
        output.WriteString(Custom98);
      }
      if (Custom99.Length != 0) {
        // Custom99 is field 122: tag 978. The low seven bits, 82, plus 128 give 210, and 978 >> 7
        // = 7.
        output.WriteRawTag(210, 7);
        output.WriteString(Custom99);
      }
    }

    /// <summary>
    /// For each non-default field, adds the tag length plus the encoded value length, matching
    /// WriteTo field for field. Tags for fields 1 to 15 take 1 byte and fields 16 to 122 take 2,
    /// hence the constants. Example: RecordID = 300 and Surname = "Ng" give (1 + 2) + (1 + 1 + 2) =
    /// 7 bytes. An all-default message gives 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (RecordID != 0) {
        // ComputeInt32Size returns the varint length: 1 byte up to 127, 2 up to 16383, and 10 for
        // any negative value.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RecordID);
      }
      if (TempRecordID.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so "abc" costs 1 + 3,
        // and the tag brings the total to 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TempRecordID);
      }
      if (FirstNames.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FirstNames);
      }
      if (Surname.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Surname);
      }
      if (DateofBirth != 0L) {
        // ComputeInt64Size follows the same varint steps over 64 bits, so a value of 1 costs 1 + 1
        // and any negative value costs 1 + 10.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(DateofBirth);
      }
      if (IDNo.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(IDNo);
      }
      if (Address1.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Address1);
      }
      if (Address2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Address2);
      }
      if (TownCity.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TownCity);
      }
      if (County.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(County);
      }
      if (PostCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PostCode);
      }
      if (Status != 0) {
        // Status counts exactly as RecordID does: a Status of 3 adds 1 + 1.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Status);
      }
      if (ExternalID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ExternalID);
      }
      if (ExternalStatus != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ExternalStatus);
      }
      if (ExternalMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ExternalMessage);
      }
      if (LastEditBy.Length != 0) {
        // From field 16 on, the tag costs 2 bytes, matching the two bytes that WriteRawTag(130, 1)
        // writes.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(LastEditBy);
      }
      if (LastEditDate != 0L) {
        // LastEditDate's tag is also two bytes, so a value of 1 adds 2 + 1.
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(LastEditDate);
      }
      if (MobilePhone.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MobilePhone);
      }
      if (Phone.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Phone);
      }
      if (Email.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Email);
      }
      if (Handler != 0) {
        // Handler's tag, 168, is two bytes. A Handler of 200 therefore adds 2 + 2, because 200 is
        // above 127.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Handler);
      }
      if (ProfileImageID.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ProfileImageID);
      }
      if (Custom1.Length != 0) {
        // Custom1 = "x" adds 2 for the tag, 1 for the length and 1 for the byte, which is 4.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom1);
      }
      if (Custom2.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom2);
      }
      if (Custom3.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom3);
      }
      if (Custom4.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom4);
      }
      if (Custom5.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom5);
      }
      if (Custom6.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom6);
      }
      if (Custom7.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom7);
      }
      if (Custom8.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom8);
      }
      if (Custom9.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom9);
      }
      if (Custom10.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom10);
      }
      if (RecordTypeID != 0) {
        // RecordTypeID's tag, 264, is two bytes, so a type of 7 adds 2 + 1.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(RecordTypeID);
      }
      if (Custom11.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom11);
      }
      if (Custom12.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom12);
      }
      if (Custom13.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom13);
      }
      if (Custom14.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom14);
      }
      if (Custom15.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom15);
      }
      if (Custom16.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom16);
      }
      if (Custom17.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom17);
      }
      if (Custom18.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom18);
      }
      if (Custom19.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom19);
      }
      if (Custom20.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom20);
      }
      if (Custom21.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom21);
      }
      if (Custom22.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom22);
      }
      if (Custom23.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom23);
      }
      if (Custom24.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom24);
      }
      if (Custom25.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom25);
      }
      if (Custom26.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom26);
      }
      if (Custom27.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom27);
      }
      if (Custom28.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom28);
      }
      if (Custom29.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom29);
      }
      if (Custom30.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom30);
      }
      if (Custom31.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom31);
      }
      if (Custom32.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom32);
      }
      if (Custom33.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom33);
      }
      if (Custom34.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom34);
      }
      if (Custom35.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom35);
      }
      if (Custom36.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom36);
      }
      if (Custom37.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom37);
      }
      if (Custom38.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom38);
      }
      if (Custom39.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom39);
      }
      if (Custom40.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom40);
      }
      if (Custom41.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom41);
      }
      if (Custom42.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom42);
      }
      if (Custom43.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom43);
      }
      if (Custom44.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom44);
      }
      if (Custom45.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom45);
      }
      if (Custom46.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom46);
      }
      if (Custom47.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom47);
      }
      if (Custom48.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom48);
      }
      if (Custom49.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom49);
      }
      if (Custom50.Length != 0) {
        // Custom50, field 73, also has a two-byte tag.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom50);
      }
      if (Custom51.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom51);
      }
      if (Custom52.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom52);
      }
      if (Custom53.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom53);
      }
      if (Custom54.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom54);
      }
      if (Custom55.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom55);
      }
      if (Custom56.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom56);
      }
      if (Custom57.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom57);
      }
      if (Custom58.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom58);
      }
      if (Custom59.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom59);
      }
      if (Custom60.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom60);
      }
      if (Custom61.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom61);
      }
      if (Custom62.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom62);
      }
      if (Custom63.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom63);
      }
      if (Custom64.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom64);
      }
      if (Custom65.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom65);
      }
      if (Custom66.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom66);
      }
      if (Custom67.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom67);
      }
      if (Custom68.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom68);
      }
      if (Custom69.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom69);
      }
      if (Custom70.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom70);
      }
      if (Custom71.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom71);
      }
      if (Custom72.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom72);
      }
      if (Custom73.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom73);
      }
      if (Custom74.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom74);
      }
      if (Custom75.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom75);
      }
      if (Custom76.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom76);
      }
      if (Custom77.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom77);
      }
      if (Custom78.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom78);
      }
      if (Custom79.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom79);
      }
      if (Custom80.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom80);
      }
      if (Custom81.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom81);
      }
      if (Custom82.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom82);
      }
      if (Custom83.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom83);
      }
      if (Custom84.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom84);
      }
      if (Custom85.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom85);
      }
      if (Custom86.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom86);
      }
      if (Custom87.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom87);
      }
      if (Custom88.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom88);
      }
      if (Custom89.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom89);
      }
      if (Custom90.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom90);
      }
      if (Custom91.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom91);
      }
      if (Custom92.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom92);
      }
      if (Custom93.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom93);
      }
      if (Custom94.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom94);
      }
      if (Custom95.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom95);
      }
      if (Custom96.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom96);
      }
      if (Custom97.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom97);
      }
      if (Custom98.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom98);
      }
      if (Custom99.Length != 0) {
        // Custom99's tag, 978, is still two bytes. A field numbered 2048 or higher would have a
        // tag of at least 16384, which needs three bytes.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Custom99);
      }
      return size;
    }

    /// <summary>
    /// Overlays other onto this message. Each field that is non-default in other replaces the value
    /// here, and each default in other leaves this field as it is. A merge can therefore set fields
    /// but never clear them: with this.Status = 3, other.Status = 0 keeps 3, while other.Status = 4
    /// gives 4. Assignments go through the setters, whose null checks cannot trip because other's
    /// strings are never null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(XRecordIndex other) {
      // A null source does nothing rather than throwing.
      if (other == null) {
        return;
      }
      // A RecordID of 0 in other is treated as absent and leaves this RecordID unchanged.
      if (other.RecordID != 0) {
        RecordID = other.RecordID;
      }
      // An empty string in other is treated as absent. To blank a string during a merge, assign ""
      // directly afterwards.
      if (other.TempRecordID.Length != 0) {
        TempRecordID = other.TempRecordID;
      }
      if (other.FirstNames.Length != 0) {
        FirstNames = other.FirstNames;
      }
      if (other.Surname.Length != 0) {
        Surname = other.Surname;
      }
      // A DateofBirth of 0L in other is treated as absent, like every other zero.
      if (other.DateofBirth != 0L) {
        DateofBirth = other.DateofBirth;
      }
      if (other.IDNo.Length != 0) {
        IDNo = other.IDNo;
      }
      if (other.Address1.Length != 0) {
        Address1 = other.Address1;
      }
      if (other.Address2.Length != 0) {
        Address2 = other.Address2;
      }
      if (other.TownCity.Length != 0) {
        TownCity = other.TownCity;
      }
      if (other.County.Length != 0) {
        County = other.County;
      }
      if (other.PostCode.Length != 0) {
        PostCode = other.PostCode;
      }
      if (other.Status != 0) {
        Status = other.Status;
      }
      if (other.ExternalID.Length != 0) {
        ExternalID = other.ExternalID;
      }
      if (other.ExternalStatus != 0) {
        ExternalStatus = other.ExternalStatus;
      }
      if (other.ExternalMessage.Length != 0) {
        ExternalMessage = other.ExternalMessage;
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
      if (other.Phone.Length != 0) {
        Phone = other.Phone;
      }
      if (other.Email.Length != 0) {
        Email = other.Email;
      }
      if (other.Handler != 0) {
        Handler = other.Handler;
      }
      if (other.ProfileImageID.Length != 0) {
        ProfileImageID = other.ProfileImageID;
      }
      if (other.Custom1.Length != 0) {
        Custom1 = other.Custom1;
      }
      if (other.Custom2.Length != 0) {
        Custom2 = other.Custom2;
      }
      if (other.Custom3.Length != 0) {
        Custom3 = other.Custom3;
      }
      if (other.Custom4.Length != 0) {
        Custom4 = other.Custom4;
      }
      if (other.Custom5.Length != 0) {
        Custom5 = other.Custom5;
      }
      if (other.Custom6.Length != 0) {
        Custom6 = other.Custom6;
      }
      if (other.Custom7.Length != 0) {
        Custom7 = other.Custom7;
      }
      if (other.Custom8.Length != 0) {
        Custom8 = other.Custom8;
      }
      if (other.Custom9.Length != 0) {
        Custom9 = other.Custom9;
      }
      if (other.Custom10.Length != 0) {
        Custom10 = other.Custom10;
      }
      // RecordTypeID is merged in its field-number slot. The order has no effect because each
      // field is independent.
      if (other.RecordTypeID != 0) {
        RecordTypeID = other.RecordTypeID;
      }
      if (other.Custom11.Length != 0) {
        Custom11 = other.Custom11;
      }
      if (other.Custom12.Length != 0) {
        Custom12 = other.Custom12;
      }
      if (other.Custom13.Length != 0) {
        Custom13 = other.Custom13;
      }
      if (other.Custom14.Length != 0) {
        Custom14 = other.Custom14;
      }
      if (other.Custom15.Length != 0) {
        Custom15 = other.Custom15;
      }
      if (other.Custom16.Length != 0) {
        Custom16 = other.Custom16;
      }
      if (other.Custom17.Length != 0) {
        Custom17 = other.Custom17;
      }
      if (other.Custom18.Length != 0) {
        Custom18 = other.Custom18;
      }
      if (other.Custom19.Length != 0) {
        Custom19 = other.Custom19;
      }
      if (other.Custom20.Length != 0) {
        Custom20 = other.Custom20;
      }
      if (other.Custom21.Length != 0) {
        Custom21 = other.Custom21;
      }
      if (other.Custom22.Length != 0) {
        Custom22 = other.Custom22;
      }
      if (other.Custom23.Length != 0) {
        Custom23 = other.Custom23;
      }
      if (other.Custom24.Length != 0) {
        Custom24 = other.Custom24;
      }
      if (other.Custom25.Length != 0) {
        Custom25 = other.Custom25;
      }
      if (other.Custom26.Length != 0) {
        Custom26 = other.Custom26;
      }
      if (other.Custom27.Length != 0) {
        Custom27 = other.Custom27;
      }
      if (other.Custom28.Length != 0) {
        Custom28 = other.Custom28;
      }
      if (other.Custom29.Length != 0) {
        Custom29 = other.Custom29;
      }
      if (other.Custom30.Length != 0) {
        Custom30 = other.Custom30;
      }
      if (other.Custom31.Length != 0) {
        Custom31 = other.Custom31;
      }
      if (other.Custom32.Length != 0) {
        Custom32 = other.Custom32;
      }
      if (other.Custom33.Length != 0) {
        Custom33 = other.Custom33;
      }
      if (other.Custom34.Length != 0) {
        Custom34 = other.Custom34;
      }
      if (other.Custom35.Length != 0) {
        Custom35 = other.Custom35;
      }
      if (other.Custom36.Length != 0) {
        Custom36 = other.Custom36;
      }
      if (other.Custom37.Length != 0) {
        Custom37 = other.Custom37;
      }
      if (other.Custom38.Length != 0) {
        Custom38 = other.Custom38;
      }
      if (other.Custom39.Length != 0) {
        Custom39 = other.Custom39;
      }
      if (other.Custom40.Length != 0) {
        Custom40 = other.Custom40;
      }
      if (other.Custom41.Length != 0) {
        Custom41 = other.Custom41;
      }
      if (other.Custom42.Length != 0) {
        Custom42 = other.Custom42;
      }
      if (other.Custom43.Length != 0) {
        Custom43 = other.Custom43;
      }
      if (other.Custom44.Length != 0) {
        Custom44 = other.Custom44;
      }
      if (other.Custom45.Length != 0) {
        Custom45 = other.Custom45;
      }
      if (other.Custom46.Length != 0) {
        Custom46 = other.Custom46;
      }
      if (other.Custom47.Length != 0) {
        Custom47 = other.Custom47;
      }
      if (other.Custom48.Length != 0) {
        Custom48 = other.Custom48;
      }
      if (other.Custom49.Length != 0) {
        Custom49 = other.Custom49;
      }
      if (other.Custom50.Length != 0) {
        Custom50 = other.Custom50;
      }
      if (other.Custom51.Length != 0) {
        Custom51 = other.Custom51;
      }
      if (other.Custom52.Length != 0) {
        Custom52 = other.Custom52;
      }
      if (other.Custom53.Length != 0) {
        Custom53 = other.Custom53;
      }
      if (other.Custom54.Length != 0) {
        Custom54 = other.Custom54;
      }
      if (other.Custom55.Length != 0) {
        Custom55 = other.Custom55;
      }
      if (other.Custom56.Length != 0) {
        Custom56 = other.Custom56;
      }
      if (other.Custom57.Length != 0) {
        Custom57 = other.Custom57;
      }
      if (other.Custom58.Length != 0) {
        Custom58 = other.Custom58;
      }
      if (other.Custom59.Length != 0) {
        Custom59 = other.Custom59;
      }
      if (other.Custom60.Length != 0) {
        Custom60 = other.Custom60;
      }
      if (other.Custom61.Length != 0) {
        Custom61 = other.Custom61;
      }
      if (other.Custom62.Length != 0) {
        Custom62 = other.Custom62;
      }
      if (other.Custom63.Length != 0) {
        Custom63 = other.Custom63;
      }
      if (other.Custom64.Length != 0) {
        Custom64 = other.Custom64;
      }
      if (other.Custom65.Length != 0) {
        Custom65 = other.Custom65;
      }
      if (other.Custom66.Length != 0) {
        Custom66 = other.Custom66;
      }
      if (other.Custom67.Length != 0) {
        Custom67 = other.Custom67;
      }
      if (other.Custom68.Length != 0) {
        Custom68 = other.Custom68;
      }
      if (other.Custom69.Length != 0) {
        Custom69 = other.Custom69;
      }
      if (other.Custom70.Length != 0) {
        Custom70 = other.Custom70;
      }
      if (other.Custom71.Length != 0) {
        Custom71 = other.Custom71;
      }
      if (other.Custom72.Length != 0) {
        Custom72 = other.Custom72;
      }
      if (other.Custom73.Length != 0) {
        Custom73 = other.Custom73;
      }
      if (other.Custom74.Length != 0) {
        Custom74 = other.Custom74;
      }
      if (other.Custom75.Length != 0) {
        Custom75 = other.Custom75;
      }
      if (other.Custom76.Length != 0) {
        Custom76 = other.Custom76;
      }
      if (other.Custom77.Length != 0) {
        Custom77 = other.Custom77;
      }
      if (other.Custom78.Length != 0) {
        Custom78 = other.Custom78;
      }
      if (other.Custom79.Length != 0) {
        Custom79 = other.Custom79;
      }
      if (other.Custom80.Length != 0) {
        Custom80 = other.Custom80;
      }
      if (other.Custom81.Length != 0) {
        Custom81 = other.Custom81;
      }
      if (other.Custom82.Length != 0) {
        Custom82 = other.Custom82;
      }
      if (other.Custom83.Length != 0) {
        Custom83 = other.Custom83;
      }
      if (other.Custom84.Length != 0) {
        Custom84 = other.Custom84;
      }
      if (other.Custom85.Length != 0) {
        Custom85 = other.Custom85;
      }
      if (other.Custom86.Length != 0) {
        Custom86 = other.Custom86;
      }
      if (other.Custom87.Length != 0) {
        Custom87 = other.Custom87;
      }
      if (other.Custom88.Length != 0) {
        Custom88 = other.Custom88;
      }
      if (other.Custom89.Length != 0) {
        Custom89 = other.Custom89;
      }
      if (other.Custom90.Length != 0) {
        Custom90 = other.Custom90;
      }
      if (other.Custom91.Length != 0) {
        Custom91 = other.Custom91;
      }
      if (other.Custom92.Length != 0) {
        Custom92 = other.Custom92;
      }
      if (other.Custom93.Length != 0) {
        Custom93 = other.Custom93;
      }
      if (other.Custom94.Length != 0) {
        Custom94 = other.Custom94;
      }
      if (other.Custom95.Length != 0) {
        Custom95 = other.Custom95;
      }
      if (other.Custom96.Length != 0) {
        Custom96 = other.Custom96;
      }
      if (other.Custom97.Length != 0) {
        Custom97 = other.Custom97;
      }
      if (other.Custom98.Length != 0) {
        Custom98 = other.Custom98;
      }
      // Custom99 is the last field, so after this check every non-default value of other is
      // present here.
      if (other.Custom99.Length != 0) {
        Custom99 = other.Custom99;
      }
    }

    /// <summary>
    /// Reads tags one after another until ReadTag returns 0, and sends each to its field by the
    /// full tag value (field number × 8 + wire type), which is the same number WriteTo splits into
    /// bytes. Fields are not reset first: fields absent from the input keep their values, and
    /// fields present are overwritten, with the last occurrence winning. Unlike the other
    /// MergeFrom, an explicit 0 or "" on the wire does overwrite.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 once the input, or its current length limit, is used up, and that ends
      // the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Unknown tags are skipped by SkipLastField and not stored, so writing the message again
          // leaves them out. A known field number with an unexpected wire type is treated the same
          // way: field 1 sent length-delimited arrives as tag 10, matches no case and is skipped.
          default:
            input.SkipLastField();
            break;
          // 8 = field 1 with wire type 0.
          case 8:
            // ReadInt32 reads a varint and keeps its low 32 bits, so a ten-byte negative value
            // written by WriteInt32 comes back as the same int.
            RecordID = input.ReadInt32();
            break;
          // 18 = field 2 with wire type 2.
          case 18:
            // ReadString decodes the UTF-8 bytes named by the length prefix and does not return
            // null, so the setter's null check passes.
            TempRecordID = input.ReadString();
            break;
          case 26:
            FirstNames = input.ReadString();
            break;
          case 34:
            Surname = input.ReadString();
            break;
          // From here on the cases wrap their bodies in braces. That only scopes locals; it
          // changes nothing.
          case 40: {
            // 40 = field 5 with wire type 0. ReadInt64 keeps all 64 bits.
            DateofBirth = input.ReadInt64();
            break;
          }
          case 50: {
            IDNo = input.ReadString();
            break;
          }
          case 58: {
            Address1 = input.ReadString();
            break;
          }
          case 66: {
            Address2 = input.ReadString();
            break;
          }
          case 74: {
            TownCity = input.ReadString();
            break;
          }
          case 82: {
            County = input.ReadString();
            break;
          }
          case 90: {
            PostCode = input.ReadString();
            break;
          }
          case 96: {
            // 96 = field 12 with wire type 0.
            Status = input.ReadInt32();
            break;
          }
          case 106: {
            ExternalID = input.ReadString();
            break;
          }
          case 112: {
            ExternalStatus = input.ReadInt32();
            break;
          }
          // 122 = field 15 with wire type 2, the last single-byte tag.
          case 122: {
            ExternalMessage = input.ReadString();
            break;
          }
          // 130 is the decoded value of the two bytes 130, 1 that WriteTo writes: (130 & 127) + 1
          // × 128 = 2 + 128 = 130.
          case 130: {
            LastEditBy = input.ReadString();
            break;
          }
          // 136 = field 17 with wire type 0, decoded from the bytes 136, 1.
          case 136: {
            LastEditDate = input.ReadInt64();
            break;
          }
          case 146: {
            MobilePhone = input.ReadString();
            break;
          }
          case 154: {
            Phone = input.ReadString();
            break;
          }
          case 162: {
            Email = input.ReadString();
            break;
          }
          // 168 = field 21 with wire type 0.
          case 168: {
            Handler = input.ReadInt32();
            break;
          }
          case 178: {
            ProfileImageID = input.ReadString();
            break;
          }
          // Custom1: 186 = 23 × 8 + 2.
          case 186: {
            Custom1 = input.ReadString();
            break;
          }
          case 194: {
            Custom2 = input.ReadString();
            break;
          }
          case 202: {
            Custom3 = input.ReadString();
            break;
          }
          case 210: {
            Custom4 = input.ReadString();
            break;
          }
          case 218: {
            Custom5 = input.ReadString();
            break;
          }
          case 226: {
            Custom6 = input.ReadString();
            break;
          }
          case 234: {
            Custom7 = input.ReadString();
            break;
          }
          case 242: {
            Custom8 = input.ReadString();
            break;
          }
          case 250: {
            Custom9 = input.ReadString();
            break;
          }
          // Custom10: 258 decodes from the bytes 130, 2 as 2 + 2 × 128.
          case 258: {
            Custom10 = input.ReadString();
            break;
          }
          // RecordTypeID: 264 = 33 × 8 + 0.
          case 264: {
            RecordTypeID = input.ReadInt32();
            break;
          }
          // Custom11: 274 = 34 × 8 + 2. From here the Custom tags rise by 8 per field.
          case 274: {
            Custom11 = input.ReadString();
            break;
          }
          case 282: {
            Custom12 = input.ReadString();
            break;
          }
          case 290: {
            Custom13 = input.ReadString();
            break;
          }
          case 298: {
            Custom14 = input.ReadString();
            break;
          }
          case 306: {
            Custom15 = input.ReadString();
            break;
          }
          case 314: {
            Custom16 = input.ReadString();
            break;
          }
          case 322: {
            Custom17 = input.ReadString();
            break;
          }
          case 330: {
            Custom18 = input.ReadString();
            break;
          }
          case 338: {
            Custom19 = input.ReadString();
            break;
          }
          case 346: {
            Custom20 = input.ReadString();
            break;
          }
          case 354: {
            Custom21 = input.ReadString();
            break;
          }
          case 362: {
            Custom22 = input.ReadString();
            break;
          }
          case 370: {
            Custom23 = input.ReadString();
            break;
          }
          case 378: {
            Custom24 = input.ReadString();
            break;
          }
          // Custom25: 386 decodes from the bytes 130, 3 as 2 + 3 × 128.
          case 386: {
            Custom25 = input.ReadString();
            break;
          }
          case 394: {
            Custom26 = input.ReadString();
            break;
          }
          case 402: {
            Custom27 = input.ReadString();
            break;
          }
          case 410: {
            Custom28 = input.ReadString();
            break;
          }
          case 418: {
            Custom29 = input.ReadString();
            break;
          }
          case 426: {
            Custom30 = input.ReadString();
            break;
          }
          case 434: {
            Custom31 = input.ReadString();
            break;
          }
          case 442: {
            Custom32 = input.ReadString();
            break;
          }
          case 450: {
            Custom33 = input.ReadString();
            break;
          }
          case 458: {
            Custom34 = input.ReadString();
            break;
          }
          case 466: {
            Custom35 = input.ReadString();
            break;
          }
          case 474: {
            Custom36 = input.ReadString();
            break;
          }
          case 482: {
            Custom37 = input.ReadString();
            break;
          }
          case 490: {
            Custom38 = input.ReadString();
            break;
          }
          case 498: {
            Custom39 = input.ReadString();
            break;
          }
          // Custom40: 506 = 63 × 8 + 2.
          case 506: {
            Custom40 = input.ReadString();
            break;
          }
          case 514: {
            Custom41 = input.ReadString();
            break;
          }
          case 522: {
            Custom42 = input.ReadString();
            break;
          }
          case 530: {
            Custom43 = input.ReadString();
            break;
          }
          case 538: {
            Custom44 = input.ReadString();
            break;
          }
          case 546: {
            Custom45 = input.ReadString();
            break;
          }
          case 554: {
            Custom46 = input.ReadString();
            break;
          }
          case 562: {
            Custom47 = input.ReadString();
            break;
          }
          case 570: {
            Custom48 = input.ReadString();
            break;
          }
          case 578: {
            Custom49 = input.ReadString();
            break;
          }
          // Custom50: 586 = 73 × 8 + 2.
          case 586: {
            Custom50 = input.ReadString();
            break;
          }
          case 594: {
            Custom51 = input.ReadString();
            break;
          }
          case 602: {
            Custom52 = input.ReadString();
            break;
          }
          case 610: {
            Custom53 = input.ReadString();
            break;
          }
          case 618: {
            Custom54 = input.ReadString();
            break;
          }
          case 626: {
            Custom55 = input.ReadString();
            break;
          }
          case 634: {
            Custom56 = input.ReadString();
            break;
          }
          case 642: {
            Custom57 = input.ReadString();
            break;
          }
          case 650: {
            Custom58 = input.ReadString();
            break;
          }
          case 658: {
            Custom59 = input.ReadString();
            break;
          }
          // Custom60: 666 = 83 × 8 + 2.
          case 666: {
            Custom60 = input.ReadString();
            break;
          }
          case 674: {
            Custom61 = input.ReadString();
            break;
          }
          case 682: {
            Custom62 = input.ReadString();
            break;
          }
          case 690: {
            Custom63 = input.ReadString();
            break;
          }
          case 698: {
            Custom64 = input.ReadString();
            break;
          }
          case 706: {
            Custom65 = input.ReadString();
            break;
          }
          case 714: {
            Custom66 = input.ReadString();
            break;
          }
          case 722: {
            Custom67 = input.ReadString();
            break;
          }
          case 730: {
            Custom68 = input.ReadString();
            break;
          }
          case 738: {
            Custom69 = input.ReadString();
            break;
          }
          case 746: {
            Custom70 = input.ReadString();
            break;
          }
          case 754: {
            Custom71 = input.ReadString();
            break;
          }
          case 762: {
            Custom72 = input.ReadString();
            break;
          }
          // Custom73: 770 decodes from the bytes 130, 6 as 2 + 6 × 128.
          case 770: {
            Custom73 = input.ReadString();
            break;
          }
          case 778: {
            Custom74 = input.ReadString();
            break;
          }
          case 786: {
            Custom75 = input.ReadString();
            break;
          }
          case 794: {
            Custom76 = input.ReadString();
            break;
          }
          case 802: {
            Custom77 = input.ReadString();
            break;
          }
          case 810: {
            Custom78 = input.ReadString();
            break;
          }
          case 818: {
            Custom79 = input.ReadString();
            break;
          }
          case 826: {
            Custom80 = input.ReadString();
            break;
          }
          case 834: {
            Custom81 = input.ReadString();
            break;
          }
          case 842: {
            Custom82 = input.ReadString();
            break;
          }
          case 850: {
            Custom83 = input.ReadString();
            break;
          }
          case 858: {
            Custom84 = input.ReadString();
            break;
          }
          case 866: {
            Custom85 = input.ReadString();
            break;
          }
          case 874: {
            Custom86 = input.ReadString();
            break;
          }
          case 882: {
            Custom87 = input.ReadString();
            break;
          }
          // Custom88: 890 = 111 × 8 + 2.
          case 890: {
            Custom88 = input.ReadString();
            break;
          }
          case 898: {
            Custom89 = input.ReadString();
            break;
          }
          case 906: {
            Custom90 = input.ReadString();
            break;
          }
          case 914: {
            Custom91 = input.ReadString();
            break;
          }
          case 922: {
            Custom92 = input.ReadString();
            break;
          }
          case 930: {
            Custom93 = input.ReadString();
            break;
          }
          case 938: {
            Custom94 = input.ReadString();
            break;
          }
          case 946: {
            Custom95 = input.ReadString();
            break;
          }
          case 954: {
            Custom96 = input.ReadString();
            break;
          }
          case 962: {
            Custom97 = input.ReadString();
            break;
          }
          case 970: {
            Custom98 = input.ReadString();
            break;
          }
          // Custom99: 978 decodes from the bytes 210, 7 as 82 + 7 × 128.
          case 978: {
            Custom99 = input.ReadString();
            break;
          }
        }
      }
    }

  }
}
