/*
 * Defines the named integer sets that messages in this namespace carry as enum fields. Each member
 * is tagged with its schema name so Google.Protobuf reflection and JSON formatting can map between
 * text names and numbers. Only the numeric value travels on the wire, so renumbering a member
 * changes what stored or sent data means, while renaming a C# member alone does not. A value read
 * from the wire that matches no member is kept as the raw number in the enum variable, so switch
 * statements over these types need a default branch.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dalrinor.Protobuf {
#region Messages

#region Enumerations
/// <summary>
///Changes the position of panels from where they are displayed normally 
///</summary>
public enum XPanelPosition {
    /// <summary>
    /// Zero is the proto3 default, so a singular field holding PositionNormal is left out of the
    /// encoded message and reads back as PositionNormal when absent.
    /// </summary>
    [pbr::OriginalName("PositionNormal")] PositionNormal = 0,
    [pbr::OriginalName("FixedTop")] FixedTop = 1,
    [pbr::OriginalName("FixedBottom")] FixedBottom = 2,
}

/// <summary>
///Different States a procedure can be in 
///</summary>
public enum XProcedureState {
    /// <summary>
    /// PsDormant is what a procedure state reads as when the sender never set the field, since an
    /// unset enum field decodes to zero.
    /// </summary>
    [pbr::OriginalName("PsDormant")] PsDormant = 0,
    [pbr::OriginalName("PsActive")] PsActive = 1,
    [pbr::OriginalName("PsComplete")] PsComplete = 2,
    [pbr::OriginalName("PsFailed")] PsFailed = 3,
}

public enum XProcedureType {
    /// <summary>
    /// These numbers are wire values, and PtJoinRecord at zero is also what an unset procedure type
    /// field decodes to.
    /// </summary>
    [pbr::OriginalName("PtJoinRecord")] PtJoinRecord = 0,
    [pbr::OriginalName("PtInviteUser")] PtInviteUser = 1,
    [pbr::OriginalName("PtAddToGroup")] PtAddToGroup = 2,
    [pbr::OriginalName("PtDisconnectFromProfessional")] PtDisconnectFromProfessional = 3,
    [pbr::OriginalName("PtProDisconnectFromPatient")] PtProDisconnectFromPatient = 4,
    [pbr::OriginalName("PtDisconnectFromRepresentative")] PtDisconnectFromRepresentative = 5,
    [pbr::OriginalName("PtRepDisconnectFromPatient")] PtRepDisconnectFromPatient = 6,
    [pbr::OriginalName("PtCreateCoupon")] PtCreateCoupon = 7,
}

public enum XReportCategory {
    /// <summary>
    /// Blank at zero doubles as the value of a category field that was never set.
    /// </summary>
    [pbr::OriginalName("Blank")] Blank = 0,
    [pbr::OriginalName("Alert")] Alert = 1,
    [pbr::OriginalName("PlateToReport")] PlateToReport = 2,
    [pbr::OriginalName("Dashboard")] Dashboard = 3,
}

/// <summary>
///Before sending data to the server the health record will automatically save if in the state set by this
///enumeration. It can also be used to always save changes or never, which can typically be used for providing read
///only forms 
///</summary>
public enum XSaveMode {
    /// <summary>
    /// NoSave is zero and so is the value of an unset save mode; the five members are distinct
    /// whole numbers, not combinable bits.
    /// </summary>
    [pbr::OriginalName("NoSave")] NoSave = 0,
    [pbr::OriginalName("AutoSave")] AutoSave = 1,
    [pbr::OriginalName("SaveAndSeal")] SaveAndSeal = 2,
    [pbr::OriginalName("AlwaysSave")] AlwaysSave = 3,
    [pbr::OriginalName("NeverSave")] NeverSave = 4,
}

/// <summary>
///Used to set which, if any, scroll bars to be show on a window. 
///</summary>
public enum XScrollBars {
    /// <summary>
    /// BothScroll is a member of its own with value 3; the type carries no Flags attribute, so
    /// values are matched as whole numbers.
    /// </summary>
    [pbr::OriginalName("NoScroll")] NoScroll = 0,
    [pbr::OriginalName("VertScroll")] VertScroll = 1,
    [pbr::OriginalName("HorizScroll")] HorizScroll = 2,
    [pbr::OriginalName("BothScroll")] BothScroll = 3,
}

public enum XSecurityMode {
    /// <summary>
    /// SecurityHigh is zero, so a security mode that is never set reads as the high setting.
    /// </summary>
    [pbr::OriginalName("SecurityHigh")] SecurityHigh = 0,
    [pbr::OriginalName("SecurityMedium")] SecurityMedium = 1,
    [pbr::OriginalName("SecurityLow")] SecurityLow = 2,
}

/// <summary>
///Tab Behaviors 
///</summary>
public enum XTabDisplay {
    /// <summary>
    /// ShowAll through ShowNone take 0 to 3, then the numbers jump to 4, 8 and 16 for the Sealn
    /// members; any other number, such as 5, has no name and formats as a bare number.
    /// </summary>
    [pbr::OriginalName("ShowAll")] ShowAll = 0,
    [pbr::OriginalName("ShowLast")] ShowLast = 1,
    [pbr::OriginalName("ShowCurrent")] ShowCurrent = 2,
    [pbr::OriginalName("ShowNone")] ShowNone = 3,
    [pbr::OriginalName("SealnStop")] SealnStop = 4,
    [pbr::OriginalName("SealnNew")] SealnNew = 8,
    [pbr::OriginalName("SealnLoad")] SealnLoad = 16,
}

public enum XThemeType {
    /// <summary>
    /// UserDefined at zero is the value a theme type takes when it is absent from the message.
    /// </summary>
    [pbr::OriginalName("UserDefined")] UserDefined = 0,
    [pbr::OriginalName("Default")] Default = 1,
    [pbr::OriginalName("Error")] Error = 2,
}

public enum XUploadMode {
    /// <summary>
    /// All is zero and therefore the value read when the upload mode is omitted.
    /// </summary>
    [pbr::OriginalName("All")] All = 0,
    [pbr::OriginalName("ImageFileOnly")] ImageFileOnly = 1,
    [pbr::OriginalName("VideoFileOnly")] VideoFileOnly = 2,
    [pbr::OriginalName("CameraOnly")] CameraOnly = 3,
    [pbr::OriginalName("VideoOnly")] VideoOnly = 4,
}

/// <summary>
///Different usage states 
///</summary>
public enum XUsageState {
    /// <summary>
    /// UsDormant is zero, so a usage state that was never set reads as dormant.
    /// </summary>
    [pbr::OriginalName("UsDormant")] UsDormant = 0,
    [pbr::OriginalName("UsActive")] UsActive = 1,
    [pbr::OriginalName("UsOutstanding")] UsOutstanding = 2,
    [pbr::OriginalName("UsClosed")] UsClosed = 3,
}

public enum XUsageType {
    /// <summary>
    /// UtUnknown at zero is what an omitted usage type decodes to.
    /// </summary>
    [pbr::OriginalName("UtUnknown")] UtUnknown = 0,
    [pbr::OriginalName("UtStandard")] UtStandard = 1,
    [pbr::OriginalName("UtMetered")] UtMetered = 2,
}

public enum XUserActivityType {
    [pbr::OriginalName("UatNone")] UatNone = 0,
    /// <summary>
    /// OpenForm shares the number 0 with UatNone. PreferredAlias = false makes Google.Protobuf use
    /// UatNone as the name when formatting. Both C# names compare equal, and Enum.ToString on 0 may
    /// give either one, so compare values rather than names.
    /// </summary>
    [pbr::OriginalName("UatNone", PreferredAlias = false)] OpenForm = 0,
    /// <summary>
    /// Members are grouped by hundreds: 101 to 104 for control events, 201 to 212 for form steps,
    /// and 301 to 316 for message, view and application events. Numbers between the groups have no
    /// member.
    /// </summary>
    [pbr::OriginalName("UatControlValueChanged")] UatControlValueChanged = 101,
    [pbr::OriginalName("UatControlShown")] UatControlShown = 102,
    [pbr::OriginalName("UatControlHidden")] UatControlHidden = 103,
    [pbr::OriginalName("UatNavigationRequested")] UatNavigationRequested = 104,
    /// <summary>
    /// Each form action takes three consecutive numbers, in the order started, completed, then
    /// error or canceled. For example, save is 204, 205 and 206.
    /// </summary>
    [pbr::OriginalName("UatFormLoadStarted")] UatFormLoadStarted = 201,
    [pbr::OriginalName("UatFormLoadCompleted")] UatFormLoadCompleted = 202,
    [pbr::OriginalName("UatFormLoadError")] UatFormLoadError = 203,
    [pbr::OriginalName("UatFormSaveStarted")] UatFormSaveStarted = 204,
    [pbr::OriginalName("UatFormSaveCompleted")] UatFormSaveCompleted = 205,
    [pbr::OriginalName("UatFormSaveCanceled")] UatFormSaveCanceled = 206,
    [pbr::OriginalName("UatFormSealStarted")] UatFormSealStarted = 207,
    [pbr::OriginalName("UatFormSealCompleted")] UatFormSealCompleted = 208,
    [pbr::OriginalName("UatFormSealCanceled")] UatFormSealCanceled = 209,
    [pbr::OriginalName("UatFormClearStarted")] UatFormClearStarted = 210,
    [pbr::OriginalName("UatFormClearCompleted")] UatFormClearCompleted = 211,
    [pbr::OriginalName("UatFormClearCanceled")] UatFormClearCanceled = 212,
    /// <summary>
    /// Message members come in pairs of displayed then answered or dismissed, e.g. 301 and 302 for
    /// the logout message.
    /// </summary>
    [pbr::OriginalName("UatLogoutMessageDisplayed")] UatLogoutMessageDisplayed = 301,
    [pbr::OriginalName("UatLogoutMessageAnswered")] UatLogoutMessageAnswered = 302,
    [pbr::OriginalName("UatClearMessageDisplayed")] UatClearMessageDisplayed = 303,
    [pbr::OriginalName("UatClearMessageAnswered")] UatClearMessageAnswered = 304,
    [pbr::OriginalName("UatSaveChangesMessageDisplayed")] UatSaveChangesMessageDisplayed = 305,
    [pbr::OriginalName("UatSaveChangesMessageAnswered")] UatSaveChangesMessageAnswered = 306,
    [pbr::OriginalName("UatMessageViewDisplayed")] UatMessageViewDisplayed = 307,
    [pbr::OriginalName("UatMessageViewDismissed")] UatMessageViewDismissed = 308,
    [pbr::OriginalName("UatMediaViewDisplayed")] UatMediaViewDisplayed = 309,
    [pbr::OriginalName("UatMediaViewDismissed")] UatMediaViewDismissed = 310,
    [pbr::OriginalName("UatAddMediaViewDisplayed")] UatAddMediaViewDisplayed = 311,
    [pbr::OriginalName("UatAddMediaViewDismissed")] UatAddMediaViewDismissed = 312,
    [pbr::OriginalName("UatDiagnosticsViewDisplayed")] UatDiagnosticsViewDisplayed = 313,
    [pbr::OriginalName("UatDiagnosticsViewDismissed")] UatDiagnosticsViewDismissed = 314,
    [pbr::OriginalName("UatApplicationMovedToBackground")] UatApplicationMovedToBackground = 315,
    [pbr::OriginalName("UatApplicationMovedToForeground")] UatApplicationMovedToForeground = 316,
}

public enum XUserCommsState {
    [pbr::OriginalName("Pending")] Pending = 0,
    /// <summary>
    /// NotPopulated is an alias of Pending at 0 with PreferredAlias = false, so formatted output
    /// names the value Pending, and a zero read from the wire is equally Pending and NotPopulated.
    /// </summary>
    [pbr::OriginalName("Pending", PreferredAlias = false)] NotPopulated = 0,
    [pbr::OriginalName("InProgress")] InProgress = 1,
    [pbr::OriginalName("Complete")] Complete = 2,
    [pbr::OriginalName("Archive")] Archive = 3,
}

/// <summary>
///Different roles for users 
///</summary>
public enum XUserRole {
    /// <summary>
    /// The schema names begin with lowercase "ur", so text formats use urBasic and urProfessional
    /// while C# code uses the capitalized member names.
    /// </summary>
    [pbr::OriginalName("urBasic")] UrBasic = 0,
    [pbr::OriginalName("urProfessional")] UrProfessional = 1,
}

/// <summary>
///Different states in which a value can be validated 
///</summary>
public enum XValid {
    /// <summary>
    /// Valid is zero, so an unset validation field reads as valid; the numbers rise from Valid
    /// through SoftInvalid to Invalid.
    /// </summary>
    [pbr::OriginalName("Valid")] Valid = 0,
    [pbr::OriginalName("SoftInvalid")] SoftInvalid = 1,
    [pbr::OriginalName("Invalid")] Invalid = 2,
}

/// <summary>
///Used to determine the setup of each record currently available to the form controls.
///It is generated by the server then sent to the mobile each time data is requested.
///</summary>
public enum XPacketType {
    /// <summary>
    /// PtUnknown at zero is the value of a packet whose type was never set.
    /// </summary>
    [pbr::OriginalName("PtUnknown")] PtUnknown = 0,
    /// <summary>
    ///Infrastructure
    /// </summary>
    [pbr::OriginalName("PtInfrastructure")] PtInfrastructure = 1,
    [pbr::OriginalName("PtSecurityList")] PtSecurityList = 2,
    [pbr::OriginalName("PtAppointment")] PtAppointment = 3,
    [pbr::OriginalName("PtAppointmentType")] PtAppointmentType = 4,
    [pbr::OriginalName("PtConfiguration")] PtConfiguration = 5,
    [pbr::OriginalName("PtForm")] PtForm = 6,
    [pbr::OriginalName("PtFormVersion")] PtFormVersion = 7,
    [pbr::OriginalName("PtFormData")] PtFormData = 8,
    [pbr::OriginalName("PtFormGroup")] PtFormGroup = 9,
    [pbr::OriginalName("PtGroup")] PtGroup = 10,
    [pbr::OriginalName("PtGroupFeature")] PtGroupFeature = 11,
    [pbr::OriginalName("PtRecordIndex")] PtRecordIndex = 12,
    [pbr::OriginalName("PtRecordGroup")] PtRecordGroup = 13,
    [pbr::OriginalName("PtRecordNotification")] PtRecordNotification = 14,
    [pbr::OriginalName("PtHandler")] PtHandler = 15,
    [pbr::OriginalName("PtMessage")] PtMessage = 16,
    [pbr::OriginalName("PtNotification")] PtNotification = 17,
    [pbr::OriginalName("PtFile")] PtFile = 18,
    [pbr::OriginalName("PtUser")] PtUser = 19,
    [pbr::OriginalName("PtUserGroup")] PtUserGroup = 20,
    [pbr::OriginalName("PtLocation")] PtLocation = 21,
    [pbr::OriginalName("PtRecord")] PtRecord = 22,
    [pbr::OriginalName("PtUserFilter")] PtUserFilter = 23,
    [pbr::OriginalName("PtIncrement")] PtIncrement = 24,
    [pbr::OriginalName("PtIncrementValue")] PtIncrementValue = 25,
    [pbr::OriginalName("PtAttendee")] PtAttendee = 26,
    [pbr::OriginalName("PtReport")] PtReport = 27,
    [pbr::OriginalName("PtDevice")] PtDevice = 28,
    [pbr::OriginalName("PtFeature")] PtFeature = 29,
    [pbr::OriginalName("PtErrorReport")] PtErrorReport = 30,
    [pbr::OriginalName("PtUserActivity")] PtUserActivity = 31,
    [pbr::OriginalName("PtUserDevice")] PtUserDevice = 32,
    [pbr::OriginalName("PtNotificationGroup")] PtNotificationGroup = 33,
    [pbr::OriginalName("PtRecordType")] PtRecordType = 34,
    [pbr::OriginalName("PtDictionary")] PtDictionary = 35,
    [pbr::OriginalName("PtCustomer")] PtCustomer = 36,
    [pbr::OriginalName("PtPaymentPlan")] PtPaymentPlan = 37,
    [pbr::OriginalName("PtProduct")] PtProduct = 38,
    [pbr::OriginalName("PtPrice")] PtPrice = 39,
    [pbr::OriginalName("PtUsage")] PtUsage = 40,
    [pbr::OriginalName("PtUsageItem")] PtUsageItem = 41,
    /// <summary>
    /// No member has the number 42: PtUsageItem is 41 and PtCommercialSystem is 43, so a received
    /// 42 stays an unnamed number.
    /// </summary>
    [pbr::OriginalName("PtCommercialSystem")] PtCommercialSystem = 43,
    [pbr::OriginalName("PtCommercialEvent")] PtCommercialEvent = 44,
    [pbr::OriginalName("PtLocale")] PtLocale = 45,
    [pbr::OriginalName("PtMediaLibrary")] PtMediaLibrary = 46,
    [pbr::OriginalName("PtMediaAlbum")] PtMediaAlbum = 47,
    [pbr::OriginalName("PtCoupon")] PtCoupon = 48,
    [pbr::OriginalName("PtProcedure")] PtProcedure = 49,
    [pbr::OriginalName("PtUserComms")] PtUserComms = 50,
    [pbr::OriginalName("PtSchedule")] PtSchedule = 51,
    /// <summary>
    /// PtScheduleRecipient, at 52, is the highest packet type. A new kind needs a number not
    /// already listed, since the number identifies the kind on the wire.
    /// </summary>
    [pbr::OriginalName("PtScheduleRecipient")] PtScheduleRecipient = 52,
}

#endregion

#endregion

}

#endregion Designer generated code
