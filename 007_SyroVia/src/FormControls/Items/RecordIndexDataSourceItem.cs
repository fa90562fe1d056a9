using System;
using System.Collections.Generic;
using SyroVia.Data.Models;

namespace SyroVia.FormControls.Items
{
    /// <summary>
    /// Wraps a stored person record as a selectable item. Choosing it on a form turns a navigation
    /// into a switch to this record, and the record's own id becomes the overriding record for the
    /// form.
    /// </summary>
    public class RecordIndexDataSourceItem : DataSourceItem
    {
        /// <summary>
        /// Keys are the RecordIndex property-name constants, looked up without regard to case.
        /// Lookups by other spellings of the same name resolve to the same entry.
        /// </summary>
        private readonly IDictionary<string, object> _properties;

        /// <summary>
        /// The base id is the local RecordIndexId, and OverridingRecordIndexId returns it as well.
        /// The server id is kept only as an ordinary property.
        /// </summary>
        public RecordIndexDataSourceItem(RecordIndex recordIndex) : base(recordIndex.RecordIndexId)
        {
            // This is a snapshot taken at construction. Later edits to the record object do not
            // show up here. Each property-name constant must be distinct ignoring case, because
            // the indexer initializer overwrites rather than throws. A clash would silently drop
            // the earlier field's value. Null field values are stored as null entries, so a key is
            // always present even when its value is empty.
            _properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                [RecordIndex.Address1_PROPERTY_NAME] = recordIndex.Address1,
                [RecordIndex.Address2_PROPERTY_NAME] = recordIndex.Address2,
                [RecordIndex.County_PROPERTY_NAME] = recordIndex.County,
                [RecordIndex.DateOfBirth_PROPERTY_NAME] = recordIndex.DateOfBirth,
                [RecordIndex.Email_PROPERTY_NAME] = recordIndex.Email,
                [RecordIndex.ExternalId_PROPERTY_NAME] = recordIndex.ExternalId,
                [RecordIndex.ExternalStatus_PROPERTY_NAME] = recordIndex.ExternalStatus,
                [RecordIndex.FirstNames_PROPERTY_NAME] = recordIndex.FirstNames,
                [RecordIndex.IdNumber_PROPERTY_NAME] = recordIndex.IdNumber,
                [RecordIndex.LastEditBy_PROPERTY_NAME] = recordIndex.LastEditBy,
                [RecordIndex.LastEditDate_PROPERTY_NAME] = recordIndex.LastEditDate,
                [RecordIndex.MobilePhone_PROPERTY_NAME] = recordIndex.MobilePhone,
                [RecordIndex.Phone_PROPERTY_NAME] = recordIndex.Phone,
                [RecordIndex.PostCode_PROPERTY_NAME] = recordIndex.PostCode,
                [RecordIndex.ProfileImageId_PROPERTY_NAME] = recordIndex.ProfileImageId,
                [RecordIndex.ServerRecordIndexId_PROPERTY_NAME] = recordIndex.ServerRecordIndexId,
                [RecordIndex.LocalRecordIndexTypeId_PROPERTY_NAME] = recordIndex.RecordTypeId,
                [RecordIndex.TownCity_PROPERTY_NAME] = recordIndex.TownCity,
                [RecordIndex.Status_PROPERTY_NAME] = recordIndex.Status,
                [RecordIndex.Surname_PROPERTY_NAME] = recordIndex.Surname,
                [RecordIndex.Custom1_PROPERTY_NAME] = recordIndex.Custom1,
                [RecordIndex.Custom2_PROPERTY_NAME] = recordIndex.Custom2,
                [RecordIndex.Custom3_PROPERTY_NAME] = recordIndex.Custom3,
                [RecordIndex.Custom4_PROPERTY_NAME] = recordIndex.Custom4,
                [RecordIndex.Custom5_PROPERTY_NAME] = recordIndex.Custom5,
                [RecordIndex.Custom6_PROPERTY_NAME] = recordIndex.Custom6,
                [RecordIndex.Custom7_PROPERTY_NAME] = recordIndex.Custom7,
                [RecordIndex.Custom8_PROPERTY_NAME] = recordIndex.Custom8,
                [RecordIndex.Custom9_PROPERTY_NAME] = recordIndex.Custom9,
                [RecordIndex.Custom10_PROPERTY_NAME] = recordIndex.Custom10,
                [RecordIndex.Custom11_PROPERTY_NAME] = recordIndex.Custom11,
                [RecordIndex.Custom12_PROPERTY_NAME] = recordIndex.Custom12,
                [RecordIndex.Custom13_PROPERTY_NAME] = recordIndex.Custom13,
                [RecordIndex.Custom14_PROPERTY_NAME] = recordIndex.Custom14,
                [RecordIndex.Custom15_PROPERTY_NAME] = recordIndex.Custom15,
                [RecordIndex.Custom16_PROPERTY_NAME] = recordIndex.Custom16,
                [RecordIndex.Custom17_PROPERTY_NAME] = recordIndex.Custom17,
                [RecordIndex.Custom18_PROPERTY_NAME] = recordIndex.Custom18,
                [RecordIndex.Custom19_PROPERTY_NAME] = recordIndex.Custom19,
                [RecordIndex.Custom20_PROPERTY_NAME] = recordIndex.Custom20,
                [RecordIndex.Custom21_PROPERTY_NAME] = recordIndex.Custom21,
                [RecordIndex.Custom22_PROPERTY_NAME] = recordIndex.Custom22,
                [RecordIndex.Custom23_PROPERTY_NAME] = recordIndex.Custom23,
                [RecordIndex.Custom24_PROPERTY_NAME] = recordIndex.Custom24,
                [RecordIndex.Custom25_PROPERTY_NAME] = recordIndex.Custom25,
                [RecordIndex.Custom26_PROPERTY_NAME] = recordIndex.Custom26,
                [RecordIndex.Custom27_PROPERTY_NAME] = recordIndex.Custom27,
                [RecordIndex.Custom28_PROPERTY_NAME] = recordIndex.Custom28,
                [RecordIndex.Custom29_PROPERTY_NAME] = recordIndex.Custom29,
                [RecordIndex.Custom30_PROPERTY_NAME] = recordIndex.Custom30,
                [RecordIndex.Custom31_PROPERTY_NAME] = recordIndex.Custom31,
                [RecordIndex.Custom32_PROPERTY_NAME] = recordIndex.Custom32,
                [RecordIndex.Custom33_PROPERTY_NAME] = recordIndex.Custom33,
                [RecordIndex.Custom34_PROPERTY_NAME] = recordIndex.Custom34,
                [RecordIndex.Custom35_PROPERTY_NAME] = recordIndex.Custom35,
                [RecordIndex.Custom36_PROPERTY_NAME] = recordIndex.Custom36,
                [RecordIndex.Custom37_PROPERTY_NAME] = recordIndex.Custom37,
                [RecordIndex.Custom38_PROPERTY_NAME] = recordIndex.Custom38,
                [RecordIndex.Custom39_PROPERTY_NAME] = recordIndex.Custom39,
                [RecordIndex.Custom40_PROPERTY_NAME] = recordIndex.Custom40,
                [RecordIndex.Custom41_PROPERTY_NAME] = recordIndex.Custom41,
                [RecordIndex.Custom42_PROPERTY_NAME] = recordIndex.Custom42,
                [RecordIndex.Custom43_PROPERTY_NAME] = recordIndex.Custom43,
                [RecordIndex.Custom44_PROPERTY_NAME] = recordIndex.Custom44,
                [RecordIndex.Custom45_PROPERTY_NAME] = recordIndex.Custom45,
                [RecordIndex.Custom46_PROPERTY_NAME] = recordIndex.Custom46,
                [RecordIndex.Custom47_PROPERTY_NAME] = recordIndex.Custom47,
                [RecordIndex.Custom48_PROPERTY_NAME] = recordIndex.Custom48,
                [RecordIndex.Custom49_PROPERTY_NAME] = recordIndex.Custom49,
                [RecordIndex.Custom50_PROPERTY_NAME] = recordIndex.Custom50,
                [RecordIndex.Custom51_PROPERTY_NAME] = recordIndex.Custom51,
                [RecordIndex.Custom52_PROPERTY_NAME] = recordIndex.Custom52,
                [RecordIndex.Custom53_PROPERTY_NAME] = recordIndex.Custom53,
                [RecordIndex.Custom54_PROPERTY_NAME] = recordIndex.Custom54,
                [RecordIndex.Custom55_PROPERTY_NAME] = recordIndex.Custom55,
                [RecordIndex.Custom56_PROPERTY_NAME] = recordIndex.Custom56,
                [RecordIndex.Custom57_PROPERTY_NAME] = recordIndex.Custom57,
                [RecordIndex.Custom58_PROPERTY_NAME] = recordIndex.Custom58,
                [RecordIndex.Custom59_PROPERTY_NAME] = recordIndex.Custom59,
                [RecordIndex.Custom60_PROPERTY_NAME] = recordIndex.Custom60,
                [RecordIndex.Custom61_PROPERTY_NAME] = recordIndex.Custom61,
                [RecordIndex.Custom62_PROPERTY_NAME] = recordIndex.Custom62,
                [RecordIndex.Custom63_PROPERTY_NAME] = recordIndex.Custom63,
                [RecordIndex.Custom64_PROPERTY_NAME] = recordIndex.Custom64,
                [RecordIndex.Custom65_PROPERTY_NAME] = recordIndex.Custom65,
                [RecordIndex.Custom66_PROPERTY_NAME] = recordIndex.Custom66,
                [RecordIndex.Custom67_PROPERTY_NAME] = recordIndex.Custom67,
                [RecordIndex.Custom68_PROPERTY_NAME] = recordIndex.Custom68,
                [RecordIndex.Custom69_PROPERTY_NAME] = recordIndex.Custom69,
                [RecordIndex.Custom70_PROPERTY_NAME] = recordIndex.Custom70,
                [RecordIndex.Custom71_PROPERTY_NAME] = recordIndex.Custom71,
                [RecordIndex.Custom72_PROPERTY_NAME] = recordIndex.Custom72,
                [RecordIndex.Custom73_PROPERTY_NAME] = recordIndex.Custom73,
                [RecordIndex.Custom74_PROPERTY_NAME] = recordIndex.Custom74,
                [RecordIndex.Custom75_PROPERTY_NAME] = recordIndex.Custom75,
                [RecordIndex.Custom76_PROPERTY_NAME] = recordIndex.Custom76,
                [RecordIndex.Custom77_PROPERTY_NAME] = recordIndex.Custom77,
                [RecordIndex.Custom78_PROPERTY_NAME] = recordIndex.Custom78,
                [RecordIndex.Custom79_PROPERTY_NAME] = recordIndex.Custom79,
                [RecordIndex.Custom80_PROPERTY_NAME] = recordIndex.Custom80,
                [RecordIndex.Custom81_PROPERTY_NAME] = recordIndex.Custom81,
                [RecordIndex.Custom82_PROPERTY_NAME] = recordIndex.Custom82,
                [RecordIndex.Custom83_PROPERTY_NAME] = recordIndex.Custom83,
                [RecordIndex.Custom84_PROPERTY_NAME] = recordIndex.Custom84,
                [RecordIndex.Custom85_PROPERTY_NAME] = recordIndex.Custom85,
                [RecordIndex.Custom86_PROPERTY_NAME] = recordIndex.Custom86,
                [RecordIndex.Custom87_PROPERTY_NAME] = recordIndex.Custom87,
                [RecordIndex.Custom88_PROPERTY_NAME] = recordIndex.Custom88,
                [RecordIndex.Custom89_PROPERTY_NAME] = recordIndex.Custom89,
                [RecordIndex.Custom90_PROPERTY_NAME] = recordIndex.Custom90,
                [RecordIndex.Custom91_PROPERTY_NAME] = recordIndex.Custom91,
                [RecordIndex.Custom92_PROPERTY_NAME] = recordIndex.Custom92,
                [RecordIndex.Custom93_PROPERTY_NAME] = recordIndex.Custom93,
                [RecordIndex.Custom94_PROPERTY_NAME] = recordIndex.Custom94,
                [RecordIndex.Custom95_PROPERTY_NAME] = recordIndex.Custom95,
                [RecordIndex.Custom96_PROPERTY_NAME] = recordIndex.Custom96,
                [RecordIndex.Custom97_PROPERTY_NAME] = recordIndex.Custom97,
                [RecordIndex.Custom98_PROPERTY_NAME] = recordIndex.Custom98,
                [RecordIndex.Custom99_PROPERTY_NAME] = recordIndex.Custom99
            };
        }

        /// <summary>
        /// The same dictionary instance is returned on every call. It is not read-only, so changes
        /// made through it by callers persist for this item.
        /// </summary>
        public override IDictionary<string, object> Properties => _properties;

        /// <summary>
        /// Only a Navigate action is rewritten. Every other action type passes through unchanged.
        /// Picking a person record therefore keeps the user on the form and swaps its record rather
        /// than opening a new page.
        /// </summary>
        public override void ConfigureControlState(ControlState controlState)
        {
            if (controlState.ActionType == ActionType.Navigate)
            {
                // Relies on ControlState being a shared mutable object. The caller must read
                // ActionType after this call for the switch to take effect.
                controlState.ActionType = ActionType.SwitchRecord;
            }
        }

        /// <summary>
        /// A non-null value here marks this item as carrying a record to switch to, which pairs
        /// with the SwitchRecord action set above.
        /// </summary>
        public override int? OverridingRecordIndexId => Id;
    }
}
