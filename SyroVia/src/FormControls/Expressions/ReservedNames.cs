/*
 * Holds fixed string names as compile-time constants: three top-level values prefixed "mx", then
 * nested classes Record, System and User whose values start with "Record_", "System_" and "User_".
 * Each nested class groups the names sharing its prefix, so a reference reads as
 * ReservedNames.Record.Surname and the prefix comes from the class rather than from the caller.
 * Because these are const fields, their values are copied into each place that uses them when that
 * code is compiled.
 */
namespace SyroVia.FormControls.Expressions
{
    /// <summary>
    /// Static and internal, so it holds no state, can't be instantiated and can't be used outside
    /// this assembly; every member is a string literal.
    /// </summary>
    internal static class ReservedNames
    {
        /// <summary>
        /// These three use an "mx" prefix instead of a class prefix, and two of them share
        /// identifiers with members of Record: ReservedNames.LastEditBy is "mxLastEditBy" while
        /// ReservedNames.Record.LastEditBy is "Record_LastEditBy", so picking the wrong qualifier
        /// silently yields a different name.
        /// </summary>
        internal const string LastEditBy = "mxLastEditBy";
        internal const string LastEditDate = "mxLastEditDate";
        /// <summary>
        /// DisplayDate has no counterpart in Record or User; it is the only top-level name without
        /// a same-named nested member.
        /// </summary>
        internal const string DisplayDate = "mxDisplayDate";

        /// <summary>
        /// Twenty-one named record fields followed by Custom1 to Custom99, 120 constants in all,
        /// each value being "Record_" plus a suffix.
        /// </summary>
        internal static class Record
        {
            #region Record names
            /// <summary>
            /// Value casing follows the string, not the identifier: Id maps to "Record_ID" with
            /// capital ID, and TempRecordId to "Record_TempRecordID".
            /// </summary>
            internal const string Id = "Record_ID";
            internal const string TempRecordId = "Record_TempRecordID";
            internal const string RecordTypeId = "Record_RecordTypeID";
            /// <summary>
            /// FirstNames is plural in both identifier and value, "Record_FirstNames", unlike
            /// User.FirstName which holds "User_FirstName".
            /// </summary>
            internal const string FirstNames = "Record_FirstNames";
            internal const string Surname = "Record_Surname";
            internal const string DateOfBirth = "Record_DateOfBirth";
            /// <summary>
            /// The identifier and the suffix differ here: IdNumber holds "Record_IDNo", so the
            /// string cannot be derived from the identifier name.
            /// </summary>
            internal const string IdNumber = "Record_IDNo";
            internal const string Address1 = "Record_Address1";
            internal const string Address2 = "Record_Address2";
            internal const string TownCity = "Record_TownCity";
            internal const string County = "Record_County";
            internal const string PostCode = "Record_PostCode";
            internal const string Status = "Record_Status";
            internal const string ExternalId = "Record_ExternalID";
            internal const string ExternalStatus = "Record_ExternalStatus";
            /// <summary>
            /// Same identifiers as the top-level LastEditBy and LastEditDate but different values;
            /// inside Record, the simple names refer to these, since a nested member hides the
            /// outer one.
            /// </summary>
            internal const string LastEditBy = "Record_LastEditBy";
            internal const string LastEditDate = "Record_LastEditDate";
            internal const string MobilePhone = "Record_MobilePhone";
            internal const string Phone = "Record_Phone";
            internal const string Email = "Record_Email";
            internal const string ProfileImageId = "Record_ProfileImageID";
            /// <summary>
            /// Custom1 through Custom99 follow one pattern: the number appears unpadded after
            /// "Record_Custom", so Custom7 is "Record_Custom7", not "Record_Custom07", and Custom99
            /// is the last; there is no Custom0 or Custom100.
            /// </summary>
            internal const string Custom1 = "Record_Custom1";
            internal const string Custom2 = "Record_Custom2";
            internal const string Custom3 = "Record_Custom3";
            internal const string Custom4 = "Record_Custom4";
            internal const string Custom5 = "Record_Custom5";
            internal const string Custom6 = "Record_Custom6";
            internal const string Custom7 = "Record_Custom7";
            internal const string Custom8 = "Record_Custom8";
            internal const string Custom9 = "Record_Custom9";
            internal const string Custom10 = "Record_Custom10";
            internal const string Custom11 = "Record_Custom11";
            internal const string Custom12 = "Record_Custom12";
            internal const string Custom13 = "Record_Custom13";
            internal const string Custom14 = "Record_Custom14";
            internal const string Custom15 = "Record_Custom15";
            internal const string Custom16 = "Record_Custom16";
            internal const string Custom17 = "Record_Custom17";
            internal const string Custom18 = "Record_Custom18";
            internal const string Custom19 = "Record_Custom19";
            internal const string Custom20 = "Record_Custom20";
            internal const string Custom21 = "Record_Custom21";
            internal const string Custom22 = "Record_Custom22";
            internal const string Custom23 = "Record_Custom23";
            internal const string Custom24 = "Record_Custom24";
            internal const string Custom25 = "Record_Custom25";
            internal const string Custom26 = "Record_Custom26";
            internal const string Custom27 = "Record_Custom27";
            internal const string Custom28 = "Record_Custom28";
            internal const string Custom29 = "Record_Custom29";
            internal const string Custom30 = "Record_Custom30";
            internal const string Custom31 = "Record_Custom31";
            internal const string Custom32 = "Record_Custom32";
            internal const string Custom33 = "Record_Custom33";
            internal const string Custom34 = "Record_Custom34";
            internal const string Custom35 = "Record_Custom35";
            internal const string Custom36 = "Record_Custom36";
            internal const string Custom37 = "Record_Custom37";
            internal const string Custom38 = "Record_Custom38";
            internal const string Custom39 = "Record_Custom39";
            internal const string Custom40 = "Record_Custom40";
            internal const string Custom41 = "Record_Custom41";
            internal const string Custom42 = "Record_Custom42";
            internal const string Custom43 = "Record_Custom43";
            internal const string Custom44 = "Record_Custom44";
            internal const string Custom45 = "Record_Custom45";
            internal const string Custom46 = "Record_Custom46";
            internal const string Custom47 = "Record_Custom47";
            internal const string Custom48 = "Record_Custom48";
            internal const string Custom49 = "Record_Custom49";
            internal const string Custom50 = "Record_Custom50";
            internal const string Custom51 = "Record_Custom51";
            internal const string Custom52 = "Record_Custom52";
            internal const string Custom53 = "Record_Custom53";
            internal const string Custom54 = "Record_Custom54";
            internal const string Custom55 = "Record_Custom55";
            internal const string Custom56 = "Record_Custom56";
            internal const string Custom57 = "Record_Custom57";
            internal const string Custom58 = "Record_Custom58";
            internal const string Custom59 = "Record_Custom59";
            internal const string Custom60 = "Record_Custom60";
            internal const string Custom61 = "Record_Custom61";
            internal const string Custom62 = "Record_Custom62";
            internal const string Custom63 = "Record_Custom63";
            internal const string Custom64 = "Record_Custom64";
            internal const string Custom65 = "Record_Custom65";
            internal const string Custom66 = "Record_Custom66";
            internal const string Custom67 = "Record_Custom67";
            internal const string Custom68 = "Record_Custom68";
            internal const string Custom69 = "Record_Custom69";
            internal const string Custom70 = "Record_Custom70";
            internal const string Custom71 = "Record_Custom71";
            internal const string Custom72 = "Record_Custom72";
            internal const string Custom73 = "Record_Custom73";
            internal const string Custom74 = "Record_Custom74";
            internal const string Custom75 = "Record_Custom75";
            internal const string Custom76 = "Record_Custom76";
            internal const string Custom77 = "Record_Custom77";
            internal const string Custom78 = "Record_Custom78";
            internal const string Custom79 = "Record_Custom79";
            internal const string Custom80 = "Record_Custom80";
            internal const string Custom81 = "Record_Custom81";
            internal const string Custom82 = "Record_Custom82";
            internal const string Custom83 = "Record_Custom83";
            internal const string Custom84 = "Record_Custom84";
            internal const string Custom85 = "Record_Custom85";
            internal const string Custom86 = "Record_Custom86";
            internal const string Custom87 = "Record_Custom87";
            internal const string Custom88 = "Record_Custom88";
            internal const string Custom89 = "Record_Custom89";
            internal const string Custom90 = "Record_Custom90";
            internal const string Custom91 = "Record_Custom91";
            internal const string Custom92 = "Record_Custom92";
            internal const string Custom93 = "Record_Custom93";
            internal const string Custom94 = "Record_Custom94";
            internal const string Custom95 = "Record_Custom95";
            internal const string Custom96 = "Record_Custom96";
            internal const string Custom97 = "Record_Custom97";
            internal const string Custom98 = "Record_Custom98";
            internal const string Custom99 = "Record_Custom99";
            #endregion
        }

        /// <summary>
        /// This nested class is named System, so inside ReservedNames the simple name System
        /// resolves to it rather than to the System namespace; any code added here that needs that
        /// namespace must write global::System. Elsewhere it is reached as ReservedNames.System.
        /// </summary>
        internal static class System
        {
            #region System
            /// <summary>
            /// Five names prefixed "System_": one failure count plus count and size pairs, each
            /// pair having a plain and a Total variant with distinct strings.
            /// </summary>
            internal const string FailureCount = "System_FailureCount";
            internal const string OutgoingCount = "System_OutgoingCount";
            internal const string OutgoingTotalCount = "System_OutgoingTotalCount";
            internal const string OutgoingSize = "System_OutgoingSize";
            internal const string OutgoingTotalSize = "System_OutgoingTotalSize";
            #endregion
        }

        /// <summary>
        /// Ten names prefixed "User_"; as in Record, some suffixes differ from the identifiers: Id
        /// holds "User_UserID" and RecordId holds "User_RecordID".
        /// </summary>
        internal static class User
        {
            #region User
            internal const string Id = "User_UserID";
            internal const string UserName = "User_UserName";
            internal const string FirstName = "User_FirstName";
            internal const string Surname = "User_Surname";
            internal const string MobilePhone = "User_MobilePhone";
            internal const string Title = "User_Title";
            internal const string Email = "User_Email";
            internal const string ShortDate = "User_ShortDate";
            /// <summary>
            /// RecordId and RecordType sit under User, not Record, so their values start "User_"
            /// even though the identifiers mention a record.
            /// </summary>
            internal const string RecordId = "User_RecordID";
            internal const string RecordType = "User_RecordType";
            #endregion
        }
    }
}
