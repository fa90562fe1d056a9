/*
 * Builds a RecordIndex model from a protobuf XRecordIndex by copying the record's identity, name,
 * status, edit metadata, address, contact fields and all ninety-nine custom fields onto a new
 * instance. The one-argument Convert forwards to the two-argument overload with a fixed starting
 * load state, so both paths share a single mapping. Every value comes from the proto except
 * OrganizationId, which is read from the global session state when Convert runs. The result
 * therefore depends on who is signed in at conversion time, not on anything carried in the proto.
 */
using SyroVia.Common;
using SyroVia.Data.Models;
using Dalrinor.Protobuf;

namespace SyroVia.Data.Converters
{
    /// <summary>
    /// Holds no fields, so one instance can be reused for any number of conversions. The only
    /// outside state it reads is the session's current user.
    /// </summary>
    internal class XRecordIndexToRecordIndexConverter : IProtobufToModelConverter<XRecordIndex, RecordIndex>
    {
        /// <summary>
        /// Returns a shallow initialized model instance (only top-level properties, and shortcut properties are initialized)
        /// </summary>
        /// <param name="proto"></param>
        /// <returns></returns>
        public RecordIndex Convert(XRecordIndex proto)
        {
            // Records converted without a state start as Light, which the list shows at half
            // opacity until a full load.
            return Convert(proto, RecordLoadedState.Light);
        }

        /// <summary>
        /// Returns a shallow initialized model instance (only top-level properties, and shortcut properties are initialized)
        /// </summary>
        /// <param name="proto"></param>
        /// <returns></returns>
        public RecordIndex Convert(XRecordIndex proto, RecordLoadedState initialLoadedState)
        {
            // A signed-out session gives a null OrganizationId through the null-conditional rather
            // than throwing, but SessionStateManager.Current itself is dereferenced unchecked.
            // DateOfBirth goes through ToNullableDateTime while LastEditDate goes through
            // ToDateTime. The address, external and contact fields pass through FromProtobuf, but
            // the names, IdNumber, Status and Custom1 to Custom99 are assigned directly. Keep
            // these splits when a field's type changes on either side. initialLoadedState is
            // stored exactly as passed, with no check against the proto's contents.
            var model = new RecordIndex
            {
                TempRecordIndexId = proto.TempRecordID.ToNullableGuid(),
                // The server sends this device the signed-in user's records; the record lists
                // read them under the user's id.
                OrganizationId = SessionStateManager.Current.CurrentUser?.UserId,
                ServerRecordIndexId = proto.RecordID.FromProtobuf(),
                RecordTypeId = proto.RecordTypeID,
                Surname = proto.Surname,
                FirstNames = proto.FirstNames,
                DateOfBirth = proto.DateofBirth.ToNullableDateTime(),
                IdNumber = proto.IDNo,
                Status = proto.Status,
                LastEditBy = proto.LastEditBy,
                LastEditDate = proto.LastEditDate.ToDateTime(),
                LoadedState = initialLoadedState,
                ProfileImageId = proto.ProfileImageID.FromProtobuf(),
                ExternalId = proto.ExternalID.FromProtobuf(),
                ExternalStatus = proto.ExternalStatus.FromProtobuf(),
                Address1 = proto.Address1.FromProtobuf(),
                Address2 = proto.Address2.FromProtobuf(),
                County = proto.County.FromProtobuf(),
                TownCity = proto.TownCity.FromProtobuf(),
                PostCode = proto.PostCode.FromProtobuf(),
                Email = proto.Email.FromProtobuf(),
                MobilePhone = proto.MobilePhone.FromProtobuf(),
                Phone = proto.Phone.FromProtobuf(),
                Custom1 = proto.Custom1,
                Custom2 = proto.Custom2,
                Custom3 = proto.Custom3,
                Custom4 = proto.Custom4,
                Custom5 = proto.Custom5,
                Custom6 = proto.Custom6,
                Custom7 = proto.Custom7,
                Custom8 = proto.Custom8,
                Custom9 = proto.Custom9,
                Custom10 = proto.Custom10,
                Custom11 = proto.Custom11,
                Custom12 = proto.Custom12,
                Custom13 = proto.Custom13,
                Custom14 = proto.Custom14,
                Custom15 = proto.Custom15,
                Custom16 = proto.Custom16,
                Custom17 = proto.Custom17,
                Custom18 = proto.Custom18,
                Custom19 = proto.Custom19,
                Custom20 = proto.Custom20,
                Custom21 = proto.Custom21,
                Custom22 = proto.Custom22,
                Custom23 = proto.Custom23,
                Custom24 = proto.Custom24,
                Custom25 = proto.Custom25,
                Custom26 = proto.Custom26,
                Custom27 = proto.Custom27,
                Custom28 = proto.Custom28,
                Custom29 = proto.Custom29,
                Custom30 = proto.Custom30,
                Custom31 = proto.Custom31,
                Custom32 = proto.Custom32,
                Custom33 = proto.Custom33,
                Custom34 = proto.Custom34,
                Custom35 = proto.Custom35,
                Custom36 = proto.Custom36,
                Custom37 = proto.Custom37,
                Custom38 = proto.Custom38,
                Custom39 = proto.Custom39,
                Custom40 = proto.Custom40,
                Custom41 = proto.Custom41,
                Custom42 = proto.Custom42,
                Custom43 = proto.Custom43,
                Custom44 = proto.Custom44,
                Custom45 = proto.Custom45,
                Custom46 = proto.Custom46,
                Custom47 = proto.Custom47,
                Custom48 = proto.Custom48,
                Custom49 = proto.Custom49,
                Custom50 = proto.Custom50,
                Custom51 = proto.Custom51,
                Custom52 = proto.Custom52,
                Custom53 = proto.Custom53,
                Custom54 = proto.Custom54,
                Custom55 = proto.Custom55,
                Custom56 = proto.Custom56,
                Custom57 = proto.Custom57,
                Custom58 = proto.Custom58,
                Custom59 = proto.Custom59,
                Custom60 = proto.Custom60,
                Custom61 = proto.Custom61,
                Custom62 = proto.Custom62,
                Custom63 = proto.Custom63,
                Custom64 = proto.Custom64,
                Custom65 = proto.Custom65,
                Custom66 = proto.Custom66,
                Custom67 = proto.Custom67,
                Custom68 = proto.Custom68,
                Custom69 = proto.Custom69,
                Custom70 = proto.Custom70,
                Custom71 = proto.Custom71,
                Custom72 = proto.Custom72,
                Custom73 = proto.Custom73,
                Custom74 = proto.Custom74,
                Custom75 = proto.Custom75,
                Custom76 = proto.Custom76,
                Custom77 = proto.Custom77,
                Custom78 = proto.Custom78,
                Custom79 = proto.Custom79,
                Custom80 = proto.Custom80,
                Custom81 = proto.Custom81,
                Custom82 = proto.Custom82,
                Custom83 = proto.Custom83,
                Custom84 = proto.Custom84,
                Custom85 = proto.Custom85,
                Custom86 = proto.Custom86,
                Custom87 = proto.Custom87,
                Custom88 = proto.Custom88,
                Custom89 = proto.Custom89,
                Custom90 = proto.Custom90,
                Custom91 = proto.Custom91,
                Custom92 = proto.Custom92,
                Custom93 = proto.Custom93,
                Custom94 = proto.Custom94,
                Custom95 = proto.Custom95,
                Custom96 = proto.Custom96,
                Custom97 = proto.Custom97,
                Custom98 = proto.Custom98,
                Custom99 = proto.Custom99
            };

            // A new model is built on every call and nothing is cached, so converting the same
            // proto twice gives two separate instances. They may differ in OrganizationId if the
            // signed-in user changed between calls.
            return model;
        }
    }
}
