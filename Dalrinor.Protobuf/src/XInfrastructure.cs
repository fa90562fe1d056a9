/*
 * Holds one protocol buffer message made of an int CurrentTransactionID at field 1 and
 * twenty-eight repeated fields at field numbers 2 to 29: twenty-seven lists of other messages and
 * one list of ints, RecordIDs. Parser and MergeFrom(CodedInputStream) read bytes by matching each
 * wire tag to a field. CalculateSize and WriteTo turn the message back into bytes, and both use
 * the same static per-field codecs, so the predicted size matches what is written. The copy
 * constructor, Equals, GetHashCode and both MergeFrom overloads each name every field, so a new
 * field has to be added to each of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {

  #region Messages
  /// <summary>
  /// Sealed message type whose only state is the scalar currentTransactionID_ plus the readonly
  /// lists declared below; every list starts empty and is never replaced, so the accessors never
  /// return null.
  /// </summary>
  public sealed class XInfrastructure : pb::IMessage<XInfrastructure> {
    /// <summary>
    /// Shared by all callers; its factory builds a fresh empty XInfrastructure for every parse,
    /// which MergeFrom(CodedInputStream) then fills, so parsed instances never share lists.
    /// </summary>
    private static readonly pb::MessageParser<XInfrastructure> _parser = new pb::MessageParser<XInfrastructure>(() => new XInfrastructure());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<XInfrastructure> Parser { get { return _parser; } }

    /// <summary>
    /// Reflection metadata for this message, used by reflection-based tools such as the JSON
    /// formatter called from ToString.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the first message type registered in the reflection class's file descriptor, so this
      // index must stay in step with the order of message declarations in that descriptor.
      get { return global::Dalrinor.Protobuf.XInfrastructureReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit IMessage implementation that forwards to the static Descriptor, so code holding
    /// only the interface sees the same metadata as code using the class directly.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Empty body: the field initializers already create every list, and CurrentTransactionID keeps
    /// the int default of 0, which the writer treats as absent.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XInfrastructure() {
    }

    /// <summary>
    /// Copy constructor behind Clone; it produces a message equal to other by Equals.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XInfrastructure(XInfrastructure other) : this() {
      // The int is copied by value, so changing it later on either message does not affect the
      // other.
      currentTransactionID_ = other.currentTransactionID_;
      // Each list is cloned rather than assigned, so adding or removing elements in the copy
      // leaves other's lists unchanged; the same holds for every list below.
      appointments_ = other.appointments_.Clone();
      appointmentTypes_ = other.appointmentTypes_.Clone();
      attendees_ = other.attendees_.Clone();
      configurations_ = other.configurations_.Clone();
      dictionaries_ = other.dictionaries_.Clone();
      features_ = other.features_.Clone();
      forms_ = other.forms_.Clone();
      formData_ = other.formData_.Clone();
      formGroups_ = other.formGroups_.Clone();
      formVersions_ = other.formVersions_.Clone();
      groups_ = other.groups_.Clone();
      groupFeatures_ = other.groupFeatures_.Clone();
      handlers_ = other.handlers_.Clone();
      increments_ = other.increments_.Clone();
      incrementValues_ = other.incrementValues_.Clone();
      locations_ = other.locations_.Clone();
      notifications_ = other.notifications_.Clone();
      users_ = other.users_.Clone();
      userGroups_ = other.userGroups_.Clone();
      files_ = other.files_.Clone();
      recordIDs_ = other.recordIDs_.Clone();
      records_ = other.records_.Clone();
      recordGroups_ = other.recordGroups_.Clone();
      recordTypes_ = other.recordTypes_.Clone();
      reports_ = other.reports_.Clone();
      userFilters_ = other.userFilters_.Clone();
      mediaFiles_ = other.mediaFiles_.Clone();
      mediaAlbums_ = other.mediaAlbums_.Clone();
    }

    /// <summary>
    /// Returns a new, separate copy through the copy constructor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public XInfrastructure Clone() {
      return new XInfrastructure(this);
    }

    /// <summary>Field number for the "CurrentTransactionID" field.</summary>
    public const int CurrentTransactionIDFieldNumber = 1;
    /// <summary>
    /// Backing store for field 1; 0 is both the default and the value that WriteTo and
    /// CalculateSize leave out of the output.
    /// </summary>
    private int currentTransactionID_;
    /// <summary>
    /// The setter takes any int, negatives included, without checks; setting 0 makes the field
    /// vanish from serialized output.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentTransactionID {
      get { return currentTransactionID_; }
      set {
        currentTransactionID_ = value;
      }
    }

    /// <summary>Field number for the "Appointments" field.</summary>
    public const int AppointmentsFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field number 2 shifted left by three bits with wire type 2 (length-delimited) in
    /// the low bits: 2 × 8 + 2 = 18; the codec writes this tag before each element and parses
    /// elements with XAppointment.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XAppointment> _repeated_appointments_codec
        = pb::FieldCodec.ForMessage(18, global::Dalrinor.Protobuf.XAppointment.Parser);
    /// <summary>
    /// Readonly and exposed only through a getter, so callers change the contents in place instead
    /// of swapping in a new list; every other list below follows the same rule.
    /// </summary>
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XAppointment> appointments_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XAppointment>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XAppointment> Appointments {
      get { return appointments_; }
    }

    /// <summary>Field number for the "AppointmentTypes" field.</summary>
    public const int AppointmentTypesFieldNumber = 3;
    /// <summary>
    /// Tag 26 comes from field 3: 3 × 8 + 2 = 26, again length-delimited because each element is a
    /// nested message.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XAppointmentType> _repeated_appointmentTypes_codec
        = pb::FieldCodec.ForMessage(26, global::Dalrinor.Protobuf.XAppointmentType.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XAppointmentType> appointmentTypes_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XAppointmentType>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XAppointmentType> AppointmentTypes {
      get { return appointmentTypes_; }
    }

    /// <summary>Field number for the "Attendees" field.</summary>
    public const int AttendeesFieldNumber = 4;
    /// <summary>
    /// Tag 34 = 4 × 8 + 2 for field 4.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XAttendee> _repeated_attendees_codec
        = pb::FieldCodec.ForMessage(34, global::Dalrinor.Protobuf.XAttendee.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XAttendee> attendees_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XAttendee>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XAttendee> Attendees {
      get { return attendees_; }
    }

    /// <summary>Field number for the "Configurations" field.</summary>
    public const int ConfigurationsFieldNumber = 5;
    /// <summary>
    /// Tag 42 = 5 × 8 + 2 for field 5.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XConfiguration> _repeated_configurations_codec
        = pb::FieldCodec.ForMessage(42, global::Dalrinor.Protobuf.XConfiguration.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XConfiguration> configurations_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XConfiguration>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XConfiguration> Configurations {
      get { return configurations_; }
    }

    /// <summary>Field number for the "Dictionaries" field.</summary>
    public const int DictionariesFieldNumber = 26;
    /// <summary>
    /// Declared here, but its field number is 26, so its tag is 26 × 8 + 2 = 210; that is beyond
    /// the one-byte range (tags of 128 and above take two varint bytes), which the codec accounts
    /// for.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XDictionary> _repeated_dictionaries_codec
        = pb::FieldCodec.ForMessage(210, global::Dalrinor.Protobuf.XDictionary.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XDictionary> dictionaries_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XDictionary>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XDictionary> Dictionaries {
      get { return dictionaries_; }
    }

    /// <summary>Field number for the "Features" field.</summary>
    public const int FeaturesFieldNumber = 24;
    /// <summary>
    /// Field 24 gives tag 24 × 8 + 2 = 194, a two-byte tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XFeature> _repeated_features_codec
        = pb::FieldCodec.ForMessage(194, global::Dalrinor.Protobuf.XFeature.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XFeature> features_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XFeature>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XFeature> Features {
      get { return features_; }
    }

    /// <summary>Field number for the "Forms" field.</summary>
    public const int FormsFieldNumber = 6;
    /// <summary>
    /// Tag 50 = 6 × 8 + 2 for field 6.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XForm> _repeated_forms_codec
        = pb::FieldCodec.ForMessage(50, global::Dalrinor.Protobuf.XForm.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XForm> forms_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XForm>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XForm> Forms {
      get { return forms_; }
    }

    /// <summary>Field number for the "FormData" field.</summary>
    public const int FormDataFieldNumber = 25;
    /// <summary>
    /// Field 25 gives tag 202 = 25 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XFormData> _repeated_formData_codec
        = pb::FieldCodec.ForMessage(202, global::Dalrinor.Protobuf.XFormData.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XFormData> formData_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XFormData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XFormData> FormData {
      get { return formData_; }
    }

    /// <summary>Field number for the "FormGroups" field.</summary>
    public const int FormGroupsFieldNumber = 7;
    /// <summary>
    /// Tag 58 = 7 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XFormGroup> _repeated_formGroups_codec
        = pb::FieldCodec.ForMessage(58, global::Dalrinor.Protobuf.XFormGroup.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XFormGroup> formGroups_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XFormGroup>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XFormGroup> FormGroups {
      get { return formGroups_; }
    }

    /// <summary>Field number for the "FormVersions" field.</summary>
    public const int FormVersionsFieldNumber = 8;
    /// <summary>
    /// Tag 66 = 8 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XFormVersion> _repeated_formVersions_codec
        = pb::FieldCodec.ForMessage(66, global::Dalrinor.Protobuf.XFormVersion.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XFormVersion> formVersions_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XFormVersion>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XFormVersion> FormVersions {
      get { return formVersions_; }
    }

    /// <summary>Field number for the "Groups" field.</summary>
    public const int GroupsFieldNumber = 9;
    /// <summary>
    /// Tag 74 = 9 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XGroup> _repeated_groups_codec
        = pb::FieldCodec.ForMessage(74, global::Dalrinor.Protobuf.XGroup.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XGroup> groups_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XGroup>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XGroup> Groups {
      get { return groups_; }
    }

    /// <summary>Field number for the "GroupFeatures" field.</summary>
    public const int GroupFeaturesFieldNumber = 10;
    /// <summary>
    /// Tag 82 = 10 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XGroupFeature> _repeated_groupFeatures_codec
        = pb::FieldCodec.ForMessage(82, global::Dalrinor.Protobuf.XGroupFeature.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XGroupFeature> groupFeatures_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XGroupFeature>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XGroupFeature> GroupFeatures {
      get { return groupFeatures_; }
    }

    /// <summary>Field number for the "Handlers" field.</summary>
    public const int HandlersFieldNumber = 11;
    /// <summary>
    /// Tag 90 = 11 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XHandler> _repeated_handlers_codec
        = pb::FieldCodec.ForMessage(90, global::Dalrinor.Protobuf.XHandler.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XHandler> handlers_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XHandler>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XHandler> Handlers {
      get { return handlers_; }
    }

    /// <summary>Field number for the "Increments" field.</summary>
    public const int IncrementsFieldNumber = 21;
    /// <summary>
    /// Field 21 gives tag 170 = 21 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XIncrement> _repeated_increments_codec
        = pb::FieldCodec.ForMessage(170, global::Dalrinor.Protobuf.XIncrement.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XIncrement> increments_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XIncrement>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XIncrement> Increments {
      get { return increments_; }
    }

    /// <summary>Field number for the "IncrementValues" field.</summary>
    public const int IncrementValuesFieldNumber = 22;
    /// <summary>
    /// Field 22 gives tag 178 = 22 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XIncrementValue> _repeated_incrementValues_codec
        = pb::FieldCodec.ForMessage(178, global::Dalrinor.Protobuf.XIncrementValue.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XIncrementValue> incrementValues_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XIncrementValue>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XIncrementValue> IncrementValues {
      get { return incrementValues_; }
    }

    /// <summary>Field number for the "Locations" field.</summary>
    public const int LocationsFieldNumber = 12;
    /// <summary>
    /// Tag 98 = 12 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XLocation> _repeated_locations_codec
        = pb::FieldCodec.ForMessage(98, global::Dalrinor.Protobuf.XLocation.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XLocation> locations_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XLocation>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XLocation> Locations {
      get { return locations_; }
    }

    /// <summary>Field number for the "Notifications" field.</summary>
    public const int NotificationsFieldNumber = 13;
    /// <summary>
    /// Tag 106 = 13 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XNotification> _repeated_notifications_codec
        = pb::FieldCodec.ForMessage(106, global::Dalrinor.Protobuf.XNotification.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XNotification> notifications_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XNotification>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XNotification> Notifications {
      get { return notifications_; }
    }

    /// <summary>Field number for the "Users" field.</summary>
    public const int UsersFieldNumber = 14;
    /// <summary>
    /// Tag 114 = 14 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XUser> _repeated_users_codec
        = pb::FieldCodec.ForMessage(114, global::Dalrinor.Protobuf.XUser.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XUser> users_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XUser>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XUser> Users {
      get { return users_; }
    }

    /// <summary>Field number for the "UserGroups" field.</summary>
    public const int UserGroupsFieldNumber = 15;
    /// <summary>
    /// Tag 122 = 15 × 8 + 2, the last message tag that fits in one byte.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XUserGroup> _repeated_userGroups_codec
        = pb::FieldCodec.ForMessage(122, global::Dalrinor.Protobuf.XUserGroup.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XUserGroup> userGroups_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XUserGroup>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XUserGroup> UserGroups {
      get { return userGroups_; }
    }

    /// <summary>Field number for the "Files" field.</summary>
    public const int FilesFieldNumber = 16;
    /// <summary>
    /// Field 16 gives tag 130 = 16 × 8 + 2, the first two-byte tag in this message.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XFile> _repeated_files_codec
        = pb::FieldCodec.ForMessage(130, global::Dalrinor.Protobuf.XFile.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XFile> files_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XFile>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XFile> Files {
      get { return files_; }
    }

    /// <summary>Field number for the "RecordIDs" field.</summary>
    public const int RecordIDsFieldNumber = 17;
    /// <summary>
    /// The only scalar list: tag 138 = 17 × 8 + 2 is length-delimited, so the codec writes all
    /// values as one packed block of varints after a single tag and length instead of one tag per
    /// value.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_recordIDs_codec
        = pb::FieldCodec.ForInt32(138);
    /// <summary>
    /// Values are plain ints; negative entries are legal but cost ten bytes each as varints.
    /// </summary>
    private readonly pbc::RepeatedField<int> recordIDs_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> RecordIDs {
      get { return recordIDs_; }
    }

    /// <summary>Field number for the "Records" field.</summary>
    public const int RecordsFieldNumber = 18;
    /// <summary>
    /// The element type is XRecordIndex, not a type named after the property; tag 146 = 18 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XRecordIndex> _repeated_records_codec
        = pb::FieldCodec.ForMessage(146, global::Dalrinor.Protobuf.XRecordIndex.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XRecordIndex> records_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XRecordIndex>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XRecordIndex> Records {
      get { return records_; }
    }

    /// <summary>Field number for the "RecordGroups" field.</summary>
    public const int RecordGroupsFieldNumber = 19;
    /// <summary>
    /// Tag 154 = 19 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XRecordGroup> _repeated_recordGroups_codec
        = pb::FieldCodec.ForMessage(154, global::Dalrinor.Protobuf.XRecordGroup.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XRecordGroup> recordGroups_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XRecordGroup>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XRecordGroup> RecordGroups {
      get { return recordGroups_; }
    }

    /// <summary>Field number for the "RecordTypes" field.</summary>
    public const int RecordTypesFieldNumber = 27;
    /// <summary>
    /// Field 27 gives tag 218 = 27 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XRecordType> _repeated_recordTypes_codec
        = pb::FieldCodec.ForMessage(218, global::Dalrinor.Protobuf.XRecordType.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XRecordType> recordTypes_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XRecordType>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XRecordType> RecordTypes {
      get { return recordTypes_; }
    }

    /// <summary>Field number for the "Reports" field.</summary>
    public const int ReportsFieldNumber = 23;
    /// <summary>
    /// Field 23 gives tag 186 = 23 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XReport> _repeated_reports_codec
        = pb::FieldCodec.ForMessage(186, global::Dalrinor.Protobuf.XReport.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XReport> reports_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XReport>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XReport> Reports {
      get { return reports_; }
    }

    /// <summary>Field number for the "UserFilters" field.</summary>
    public const int UserFiltersFieldNumber = 20;
    /// <summary>
    /// Field 20 gives tag 162 = 20 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XUserFilter> _repeated_userFilters_codec
        = pb::FieldCodec.ForMessage(162, global::Dalrinor.Protobuf.XUserFilter.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XUserFilter> userFilters_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XUserFilter>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XUserFilter> UserFilters {
      get { return userFilters_; }
    }

    /// <summary>Field number for the "MediaFiles" field.</summary>
    public const int MediaFilesFieldNumber = 28;
    /// <summary>
    /// Field 28 gives tag 226 = 28 × 8 + 2.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XMediaFile> _repeated_mediaFiles_codec
        = pb::FieldCodec.ForMessage(226, global::Dalrinor.Protobuf.XMediaFile.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile> mediaFiles_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XMediaFile> MediaFiles {
      get { return mediaFiles_; }
    }

    /// <summary>Field number for the "MediaAlbums" field.</summary>
    public const int MediaAlbumsFieldNumber = 29;
    /// <summary>
    /// The element type is XAlbum; field 29 gives tag 234 = 29 × 8 + 2, the highest tag this
    /// message writes.
    /// </summary>
    private static readonly pb::FieldCodec<global::Dalrinor.Protobuf.XAlbum> _repeated_mediaAlbums_codec
        = pb::FieldCodec.ForMessage(234, global::Dalrinor.Protobuf.XAlbum.Parser);
    private readonly pbc::RepeatedField<global::Dalrinor.Protobuf.XAlbum> mediaAlbums_ = new pbc::RepeatedField<global::Dalrinor.Protobuf.XAlbum>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Dalrinor.Protobuf.XAlbum> MediaAlbums {
      get { return mediaAlbums_; }
    }

    /// <summary>
    /// Object-level override: the 'as' cast yields null for any other type, and the typed overload
    /// returns false for null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as XInfrastructure);
    }

    /// <summary>
    /// Value equality over all twenty-nine fields; it matches GetHashCode, so equal messages hash
    /// alike.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(XInfrastructure other) {
      // A null argument is never equal, even when comparing two empty messages.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same instance is equal by definition, which skips the field-by-field walk.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The scalar is compared first because it is the cheapest check.
      if (CurrentTransactionID != other.CurrentTransactionID) return false;
      // RepeatedField equality compares counts and then elements position by position, so the same
      // elements in a different order count as unequal; each list below follows this rule.
      if(!appointments_.Equals(other.appointments_)) return false;
      if(!appointmentTypes_.Equals(other.appointmentTypes_)) return false;
      if(!attendees_.Equals(other.attendees_)) return false;
      if(!configurations_.Equals(other.configurations_)) return false;
      if(!dictionaries_.Equals(other.dictionaries_)) return false;
      if(!features_.Equals(other.features_)) return false;
      if(!forms_.Equals(other.forms_)) return false;
      if(!formData_.Equals(other.formData_)) return false;
      if(!formGroups_.Equals(other.formGroups_)) return false;
      if(!formVersions_.Equals(other.formVersions_)) return false;
      if(!groups_.Equals(other.groups_)) return false;
      if(!groupFeatures_.Equals(other.groupFeatures_)) return false;
      if(!handlers_.Equals(other.handlers_)) return false;
      if(!increments_.Equals(other.increments_)) return false;
      if(!incrementValues_.Equals(other.incrementValues_)) return false;
      if(!locations_.Equals(other.locations_)) return false;
      if(!notifications_.Equals(other.notifications_)) return false;
      if(!users_.Equals(other.users_)) return false;
      if(!userGroups_.Equals(other.userGroups_)) return false;
      if(!files_.Equals(other.files_)) return false;
      if(!recordIDs_.Equals(other.recordIDs_)) return false;
      if(!records_.Equals(other.records_)) return false;
      if(!recordGroups_.Equals(other.recordGroups_)) return false;
      if(!recordTypes_.Equals(other.recordTypes_)) return false;
      if(!reports_.Equals(other.reports_)) return false;
      if(!userFilters_.Equals(other.userFilters_)) return false;
      if(!mediaFiles_.Equals(other.mediaFiles_)) return false;
      if(!mediaAlbums_.Equals(other.mediaAlbums_)) return false;
      // Reached only when every field matched.
      return true;
    }

    /// <summary>
    /// Combines all fields with XOR so the result does not depend on the order in which fields are
    /// visited; any two messages that pass Equals get the same value.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 so a message with every field empty still hashes to a fixed non-zero value.
      int hash = 1;
      // Zero is skipped to match its treatment as absent; 0.GetHashCode() is also 0, so the skip
      // does not change the result.
      if (CurrentTransactionID != 0) hash ^= CurrentTransactionID.GetHashCode();
      // Each list adds a hash built from its elements in order, so reordering a list usually
      // changes this value as well as breaking equality.
      hash ^= appointments_.GetHashCode();
      hash ^= appointmentTypes_.GetHashCode();
      hash ^= attendees_.GetHashCode();
      hash ^= configurations_.GetHashCode();
      hash ^= dictionaries_.GetHashCode();
      hash ^= features_.GetHashCode();
      hash ^= forms_.GetHashCode();
      hash ^= formData_.GetHashCode();
      hash ^= formGroups_.GetHashCode();
      hash ^= formVersions_.GetHashCode();
      hash ^= groups_.GetHashCode();
      hash ^= groupFeatures_.GetHashCode();
      hash ^= handlers_.GetHashCode();
      hash ^= increments_.GetHashCode();
      hash ^= incrementValues_.GetHashCode();
      hash ^= locations_.GetHashCode();
      hash ^= notifications_.GetHashCode();
      hash ^= users_.GetHashCode();
      hash ^= userGroups_.GetHashCode();
      hash ^= files_.GetHashCode();
      hash ^= recordIDs_.GetHashCode();
      hash ^= records_.GetHashCode();
      hash ^= recordGroups_.GetHashCode();
      hash ^= recordTypes_.GetHashCode();
      hash ^= reports_.GetHashCode();
      hash ^= userFilters_.GetHashCode();
      hash ^= mediaFiles_.GetHashCode();
      hash ^= mediaAlbums_.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Returns a JSON rendering of the message, meant for logging and debugging and not as the wire
    /// form.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // ToDiagnosticString does not throw for message contents that plain JSON formatting would
      // reject, so ToString stays usable while debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in ascending field-number order (1 through 29), which differs from the
    /// declaration order used by the other methods; the byte count must equal CalculateSize, which
    /// callers use to size buffers and length prefixes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // A zero value is left out entirely, so a reader sees zero either way and the output stays
      // smaller.
      if (CurrentTransactionID != 0) {
        // Tag 8 is field 1 with wire type 0 (varint): 1 × 8 + 0 = 8.
        output.WriteRawTag(8);
        // The int goes out as a varint; for example 300 takes two bytes, so with its tag the field
        // takes three bytes in all.
        output.WriteInt32(CurrentTransactionID);
      }
      // An empty list writes nothing, not even a tag, so a message with all lists empty and ID
      // zero encodes to zero bytes.
      appointments_.WriteTo(output, _repeated_appointments_codec);
      appointmentTypes_.WriteTo(output, _repeated_appointmentTypes_codec);
      attendees_.WriteTo(output, _repeated_attendees_codec);
      configurations_.WriteTo(output, _repeated_configurations_codec);
      forms_.WriteTo(output, _repeated_forms_codec);
      formGroups_.WriteTo(output, _repeated_formGroups_codec);
      formVersions_.WriteTo(output, _repeated_formVersions_codec);
      groups_.WriteTo(output, _repeated_groups_codec);
      groupFeatures_.WriteTo(output, _repeated_groupFeatures_codec);
      handlers_.WriteTo(output, _repeated_handlers_codec);
      locations_.WriteTo(output, _repeated_locations_codec);
      notifications_.WriteTo(output, _repeated_notifications_codec);
      users_.WriteTo(output, _repeated_users_codec);
      userGroups_.WriteTo(output, _repeated_userGroups_codec);
      files_.WriteTo(output, _repeated_files_codec);
      // With the packed codec all record IDs go out as one length-delimited block under tag 138,
      // not one tag per value.
      recordIDs_.WriteTo(output, _repeated_recordIDs_codec);
      records_.WriteTo(output, _repeated_records_codec);
      recordGroups_.WriteTo(output, _repeated_recordGroups_codec);
      userFilters_.WriteTo(output, _repeated_userFilters_codec);
      // Increments (field 21) follow userFilters (field 20), keeping the ascending field-number
      // order and not the declaration order.
      increments_.WriteTo(output, _repeated_increments_codec);
      incrementValues_.WriteTo(output, _repeated_incrementValues_codec);
      reports_.WriteTo(output, _repeated_reports_codec);
      features_.WriteTo(output, _repeated_features_codec);
      formData_.WriteTo(output, _repeated_formData_codec);
      // Dictionaries is field 26, so it is written here near the end even though its list is
      // declared after configurations.
      dictionaries_.WriteTo(output, _repeated_dictionaries_codec);
      recordTypes_.WriteTo(output, _repeated_recordTypes_codec);
      mediaFiles_.WriteTo(output, _repeated_mediaFiles_codec);
      // Field 29 is written last, ending the ascending sequence.
      mediaAlbums_.WriteTo(output, _repeated_mediaAlbums_codec);
    }

    /// <summary>
    /// Returns the exact byte count WriteTo will produce; each list's codec adds its own tag bytes
    /// and length prefixes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Fields that write nothing also add nothing here, so an all-default message sizes to 0.
      int size = 0;
      if (CurrentTransactionID != 0) {
        // The 1 is the single byte of tag 8, and ComputeInt32Size adds the varint length; for
        // example 300 gives 1 + 2 = 3 bytes, while any negative value gives 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentTransactionID);
      }
      // Per element this counts the one-byte tag 18, the varint length prefix and the nested
      // message size, so a list of two 5-byte appointments gives 2 × (1 + 1 + 5) = 14.
      size += appointments_.CalculateSize(_repeated_appointments_codec);
      size += appointmentTypes_.CalculateSize(_repeated_appointmentTypes_codec);
      size += attendees_.CalculateSize(_repeated_attendees_codec);
      size += configurations_.CalculateSize(_repeated_configurations_codec);
      // The sum does not depend on the order in which fields are visited, so summing in
      // declaration order still matches WriteTo's field-number order.
      size += dictionaries_.CalculateSize(_repeated_dictionaries_codec);
      size += features_.CalculateSize(_repeated_features_codec);
      size += forms_.CalculateSize(_repeated_forms_codec);
      size += formData_.CalculateSize(_repeated_formData_codec);
      size += formGroups_.CalculateSize(_repeated_formGroups_codec);
      size += formVersions_.CalculateSize(_repeated_formVersions_codec);
      size += groups_.CalculateSize(_repeated_groups_codec);
      size += groupFeatures_.CalculateSize(_repeated_groupFeatures_codec);
      size += handlers_.CalculateSize(_repeated_handlers_codec);
      size += increments_.CalculateSize(_repeated_increments_codec);
      size += incrementValues_.CalculateSize(_repeated_incrementValues_codec);
      size += locations_.CalculateSize(_repeated_locations_codec);
      size += notifications_.CalculateSize(_repeated_notifications_codec);
      size += users_.CalculateSize(_repeated_users_codec);
      size += userGroups_.CalculateSize(_repeated_userGroups_codec);
      size += files_.CalculateSize(_repeated_files_codec);
      // For the packed list this counts one two-byte tag, one length varint and the total varint
      // bytes of the values, or 0 when the list is empty.
      size += recordIDs_.CalculateSize(_repeated_recordIDs_codec);
      size += records_.CalculateSize(_repeated_records_codec);
      size += recordGroups_.CalculateSize(_repeated_recordGroups_codec);
      size += recordTypes_.CalculateSize(_repeated_recordTypes_codec);
      size += reports_.CalculateSize(_repeated_reports_codec);
      size += userFilters_.CalculateSize(_repeated_userFilters_codec);
      size += mediaFiles_.CalculateSize(_repeated_mediaFiles_codec);
      size += mediaAlbums_.CalculateSize(_repeated_mediaAlbums_codec);
      // Int arithmetic with no overflow check, so the result is only meaningful for messages
      // smaller than int.MaxValue bytes.
      return size;
    }

    /// <summary>
    /// Folds another in-memory message into this one following protobuf merge rules: non-zero
    /// scalars overwrite and lists append.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(XInfrastructure other) {
      // A null source is ignored and leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Because zero means absent, merging a message whose ID is 0 cannot reset a non-zero ID here
      // to 0.
      if (other.CurrentTransactionID != 0) {
        CurrentTransactionID = other.CurrentTransactionID;
      }
      // Entries are added after the existing ones and nothing is deduplicated, so merging the same
      // message twice doubles every list.
      appointments_.Add(other.appointments_);
      appointmentTypes_.Add(other.appointmentTypes_);
      attendees_.Add(other.attendees_);
      configurations_.Add(other.configurations_);
      dictionaries_.Add(other.dictionaries_);
      features_.Add(other.features_);
      forms_.Add(other.forms_);
      formData_.Add(other.formData_);
      formGroups_.Add(other.formGroups_);
      formVersions_.Add(other.formVersions_);
      groups_.Add(other.groups_);
      groupFeatures_.Add(other.groupFeatures_);
      handlers_.Add(other.handlers_);
      increments_.Add(other.increments_);
      incrementValues_.Add(other.incrementValues_);
      locations_.Add(other.locations_);
      notifications_.Add(other.notifications_);
      users_.Add(other.users_);
      userGroups_.Add(other.userGroups_);
      files_.Add(other.files_);
      // Record IDs are appended, so repeated values stay in the list.
      recordIDs_.Add(other.recordIDs_);
      records_.Add(other.records_);
      recordGroups_.Add(other.recordGroups_);
      recordTypes_.Add(other.recordTypes_);
      reports_.Add(other.reports_);
      userFilters_.Add(other.userFilters_);
      mediaFiles_.Add(other.mediaFiles_);
      mediaAlbums_.Add(other.mediaAlbums_);
    }

    /// <summary>
    /// Reads encoded fields from input until the stream reports end of input; fields are added to
    /// whatever this message already holds, so parsing into a non-empty instance merges.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 only at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any tag not listed, such as a higher field number or an unexpected wire type, is
          // skipped; nothing in this class keeps those bytes, so WriteTo will not emit them again.
          default:
            input.SkipLastField();
            break;
          // Tag 8 is the varint form of field 1.
          case 8: {
            // If field 1 appears more than once, the last value read wins.
            CurrentTransactionID = input.ReadInt32();
            break;
          }
          // Each occurrence of tag 18 carries one length-delimited XAppointment, which is parsed
          // and appended.
          case 18: {
            appointments_.AddEntriesFrom(input, _repeated_appointments_codec);
            break;
          }
          case 26: {
            appointmentTypes_.AddEntriesFrom(input, _repeated_appointmentTypes_codec);
            break;
          }
          case 34: {
            attendees_.AddEntriesFrom(input, _repeated_attendees_codec);
            break;
          }
          case 42: {
            configurations_.AddEntriesFrom(input, _repeated_configurations_codec);
            break;
          }
          // The cases follow field-number order to mirror WriteTo, but C# switch matching does not
          // depend on case order.
          case 50: {
            forms_.AddEntriesFrom(input, _repeated_forms_codec);
            break;
          }
          case 58: {
            formGroups_.AddEntriesFrom(input, _repeated_formGroups_codec);
            break;
          }
          case 66: {
            formVersions_.AddEntriesFrom(input, _repeated_formVersions_codec);
            break;
          }
          case 74: {
            groups_.AddEntriesFrom(input, _repeated_groups_codec);
            break;
          }
          case 82: {
            groupFeatures_.AddEntriesFrom(input, _repeated_groupFeatures_codec);
            break;
          }
          case 90: {
            handlers_.AddEntriesFrom(input, _repeated_handlers_codec);
            break;
          }
          case 98: {
            locations_.AddEntriesFrom(input, _repeated_locations_codec);
            break;
          }
          case 106: {
            notifications_.AddEntriesFrom(input, _repeated_notifications_codec);
            break;
          }
          case 114: {
            users_.AddEntriesFrom(input, _repeated_users_codec);
            break;
          }
          case 122: {
            userGroups_.AddEntriesFrom(input, _repeated_userGroups_codec);
            break;
          }
          case 130: {
            files_.AddEntriesFrom(input, _repeated_files_codec);
            break;
          }
          // Tag 138 (wire type 2) is the packed form holding many values in one block.
          case 138:
          // Tag 136 = 17 × 8 + 0 is the unpacked form with one varint per tag; both forms lead to
          // the same call, so input in either encoding appends to RecordIDs.
          case 136: {
            recordIDs_.AddEntriesFrom(input, _repeated_recordIDs_codec);
            break;
          }
          case 146: {
            records_.AddEntriesFrom(input, _repeated_records_codec);
            break;
          }
          case 154: {
            recordGroups_.AddEntriesFrom(input, _repeated_recordGroups_codec);
            break;
          }
          case 162: {
            userFilters_.AddEntriesFrom(input, _repeated_userFilters_codec);
            break;
          }
          case 170: {
            increments_.AddEntriesFrom(input, _repeated_increments_codec);
            break;
          }
          case 178: {
            incrementValues_.AddEntriesFrom(input, _repeated_incrementValues_codec);
            break;
          }
          case 186: {
            reports_.AddEntriesFrom(input, _repeated_reports_codec);
            break;
          }
          case 194: {
            features_.AddEntriesFrom(input, _repeated_features_codec);
            break;
          }
          case 202: {
            formData_.AddEntriesFrom(input, _repeated_formData_codec);
            break;
          }
          // Tag 210 is dictionaries, field 26, read after formData because the cases follow
          // field-number order.
          case 210: {
            dictionaries_.AddEntriesFrom(input, _repeated_dictionaries_codec);
            break;
          }
          case 218: {
            recordTypes_.AddEntriesFrom(input, _repeated_recordTypes_codec);
            break;
          }
          case 226: {
            mediaFiles_.AddEntriesFrom(input, _repeated_mediaFiles_codec);
            break;
          }
          // Tag 234 is field 29, the highest field this message reads; anything above it goes to
          // the default case and is skipped.
          case 234: {
            mediaAlbums_.AddEntriesFrom(input, _repeated_mediaAlbums_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
