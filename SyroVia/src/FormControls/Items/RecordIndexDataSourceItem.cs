/*
 * Wraps one RecordIndex as a DataSourceItem. Its Id is the record's RecordIndexId, and its
 * Properties is a case-insensitive map from field name to field value, filled once in the
 * constructor. The map holds the named contact, address and status fields plus Custom1 through
 * Custom99. RecordIndexId itself is not a key in the map; it goes only to the base constructor.
 * ConfigureControlState turns a Navigate action into SwitchRecord and leaves any other action as
 * it was. OverridingRecordIndexId hands back the wrapped record's own Id, so this item points at
 * the record it was built from.
 */
using System;
using System.Collections.Generic;
using SyroVia.Data.Models;

namespace SyroVia.FormControls.Items
{
    /// <summary>
    /// Each instance stands for exactly one RecordIndex. The dictionary reference is fixed in the
    /// constructor and not replaced afterwards, so every member below works from that same map and
    /// from the Id passed to the base.
    /// </summary>
    public class RecordIndexDataSourceItem : DataSourceItem
    {
        /// <summary>
        /// Keys are the RecordIndex property names, looked up without regard to case.
        /// Lookups by other spellings of the same name resolve to the same entry.
        /// </summary>
        private readonly IDictionary<string, object> _properties;

        /// <summary>
        /// A null recordIndex throws as soon as RecordIndexId is read for the base call, before any
        /// map is built. Keys come from nameof, so each key is the exact member name, for example
        /// "Custom7". Renaming a RecordIndex property therefore renames its key, and any lookup
        /// that still uses the old text then finds nothing. The finished map has 119 entries: 20
        /// named fields and 99 custom ones. Adding a new RecordIndex field needs a new line here,
        /// or it never appears in Properties.
        /// </summary>
        public RecordIndexDataSourceItem(RecordIndex recordIndex) : base(recordIndex.RecordIndexId)
        {
            // This is a snapshot taken at construction. Later edits to the record object do not
            // show up here. Each property name must be distinct ignoring case, because
            // the indexer initializer overwrites rather than throws. A clash would silently drop
            // the earlier field's value. Null field values are stored as null entries, so a key is
            // always present even when its value is empty.
            _properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                [nameof(RecordIndex.Address1)] = recordIndex.Address1,
                [nameof(RecordIndex.Address2)] = recordIndex.Address2,
                [nameof(RecordIndex.County)] = recordIndex.County,
                [nameof(RecordIndex.DateOfBirth)] = recordIndex.DateOfBirth,
                [nameof(RecordIndex.Email)] = recordIndex.Email,
                [nameof(RecordIndex.ExternalId)] = recordIndex.ExternalId,
                [nameof(RecordIndex.ExternalStatus)] = recordIndex.ExternalStatus,
                [nameof(RecordIndex.FirstNames)] = recordIndex.FirstNames,
                [nameof(RecordIndex.IdNumber)] = recordIndex.IdNumber,
                [nameof(RecordIndex.LastEditBy)] = recordIndex.LastEditBy,
                [nameof(RecordIndex.LastEditDate)] = recordIndex.LastEditDate,
                [nameof(RecordIndex.MobilePhone)] = recordIndex.MobilePhone,
                [nameof(RecordIndex.Phone)] = recordIndex.Phone,
                [nameof(RecordIndex.PostCode)] = recordIndex.PostCode,
                [nameof(RecordIndex.ProfileImageId)] = recordIndex.ProfileImageId,
                [nameof(RecordIndex.ServerRecordIndexId)] = recordIndex.ServerRecordIndexId,
                [nameof(RecordIndex.RecordTypeId)] = recordIndex.RecordTypeId,
                [nameof(RecordIndex.TownCity)] = recordIndex.TownCity,
                [nameof(RecordIndex.Status)] = recordIndex.Status,
                [nameof(RecordIndex.Surname)] = recordIndex.Surname,
                [nameof(RecordIndex.Custom1)] = recordIndex.Custom1,
                [nameof(RecordIndex.Custom2)] = recordIndex.Custom2,
                [nameof(RecordIndex.Custom3)] = recordIndex.Custom3,
                [nameof(RecordIndex.Custom4)] = recordIndex.Custom4,
                [nameof(RecordIndex.Custom5)] = recordIndex.Custom5,
                [nameof(RecordIndex.Custom6)] = recordIndex.Custom6,
                [nameof(RecordIndex.Custom7)] = recordIndex.Custom7,
                [nameof(RecordIndex.Custom8)] = recordIndex.Custom8,
                [nameof(RecordIndex.Custom9)] = recordIndex.Custom9,
                [nameof(RecordIndex.Custom10)] = recordIndex.Custom10,
                [nameof(RecordIndex.Custom11)] = recordIndex.Custom11,
                [nameof(RecordIndex.Custom12)] = recordIndex.Custom12,
                [nameof(RecordIndex.Custom13)] = recordIndex.Custom13,
                [nameof(RecordIndex.Custom14)] = recordIndex.Custom14,
                [nameof(RecordIndex.Custom15)] = recordIndex.Custom15,
                [nameof(RecordIndex.Custom16)] = recordIndex.Custom16,
                [nameof(RecordIndex.Custom17)] = recordIndex.Custom17,
                [nameof(RecordIndex.Custom18)] = recordIndex.Custom18,
                [nameof(RecordIndex.Custom19)] = recordIndex.Custom19,
                [nameof(RecordIndex.Custom20)] = recordIndex.Custom20,
                [nameof(RecordIndex.Custom21)] = recordIndex.Custom21,
                [nameof(RecordIndex.Custom22)] = recordIndex.Custom22,
                [nameof(RecordIndex.Custom23)] = recordIndex.Custom23,
                [nameof(RecordIndex.Custom24)] = recordIndex.Custom24,
                [nameof(RecordIndex.Custom25)] = recordIndex.Custom25,
                [nameof(RecordIndex.Custom26)] = recordIndex.Custom26,
                [nameof(RecordIndex.Custom27)] = recordIndex.Custom27,
                [nameof(RecordIndex.Custom28)] = recordIndex.Custom28,
                [nameof(RecordIndex.Custom29)] = recordIndex.Custom29,
                [nameof(RecordIndex.Custom30)] = recordIndex.Custom30,
                [nameof(RecordIndex.Custom31)] = recordIndex.Custom31,
                [nameof(RecordIndex.Custom32)] = recordIndex.Custom32,
                [nameof(RecordIndex.Custom33)] = recordIndex.Custom33,
                [nameof(RecordIndex.Custom34)] = recordIndex.Custom34,
                [nameof(RecordIndex.Custom35)] = recordIndex.Custom35,
                [nameof(RecordIndex.Custom36)] = recordIndex.Custom36,
                [nameof(RecordIndex.Custom37)] = recordIndex.Custom37,
                [nameof(RecordIndex.Custom38)] = recordIndex.Custom38,
                [nameof(RecordIndex.Custom39)] = recordIndex.Custom39,
                [nameof(RecordIndex.Custom40)] = recordIndex.Custom40,
                [nameof(RecordIndex.Custom41)] = recordIndex.Custom41,
                [nameof(RecordIndex.Custom42)] = recordIndex.Custom42,
                [nameof(RecordIndex.Custom43)] = recordIndex.Custom43,
                [nameof(RecordIndex.Custom44)] = recordIndex.Custom44,
                [nameof(RecordIndex.Custom45)] = recordIndex.Custom45,
                [nameof(RecordIndex.Custom46)] = recordIndex.Custom46,
                [nameof(RecordIndex.Custom47)] = recordIndex.Custom47,
                [nameof(RecordIndex.Custom48)] = recordIndex.Custom48,
                [nameof(RecordIndex.Custom49)] = recordIndex.Custom49,
                [nameof(RecordIndex.Custom50)] = recordIndex.Custom50,
                [nameof(RecordIndex.Custom51)] = recordIndex.Custom51,
                [nameof(RecordIndex.Custom52)] = recordIndex.Custom52,
                [nameof(RecordIndex.Custom53)] = recordIndex.Custom53,
                [nameof(RecordIndex.Custom54)] = recordIndex.Custom54,
                [nameof(RecordIndex.Custom55)] = recordIndex.Custom55,
                [nameof(RecordIndex.Custom56)] = recordIndex.Custom56,
                [nameof(RecordIndex.Custom57)] = recordIndex.Custom57,
                [nameof(RecordIndex.Custom58)] = recordIndex.Custom58,
                [nameof(RecordIndex.Custom59)] = recordIndex.Custom59,
                [nameof(RecordIndex.Custom60)] = recordIndex.Custom60,
                [nameof(RecordIndex.Custom61)] = recordIndex.Custom61,
                [nameof(RecordIndex.Custom62)] = recordIndex.Custom62,
                [nameof(RecordIndex.Custom63)] = recordIndex.Custom63,
                [nameof(RecordIndex.Custom64)] = recordIndex.Custom64,
                [nameof(RecordIndex.Custom65)] = recordIndex.Custom65,
                [nameof(RecordIndex.Custom66)] = recordIndex.Custom66,
                [nameof(RecordIndex.Custom67)] = recordIndex.Custom67,
                [nameof(RecordIndex.Custom68)] = recordIndex.Custom68,
                [nameof(RecordIndex.Custom69)] = recordIndex.Custom69,
                [nameof(RecordIndex.Custom70)] = recordIndex.Custom70,
                [nameof(RecordIndex.Custom71)] = recordIndex.Custom71,
                [nameof(RecordIndex.Custom72)] = recordIndex.Custom72,
                [nameof(RecordIndex.Custom73)] = recordIndex.Custom73,
                [nameof(RecordIndex.Custom74)] = recordIndex.Custom74,
                [nameof(RecordIndex.Custom75)] = recordIndex.Custom75,
                [nameof(RecordIndex.Custom76)] = recordIndex.Custom76,
                [nameof(RecordIndex.Custom77)] = recordIndex.Custom77,
                [nameof(RecordIndex.Custom78)] = recordIndex.Custom78,
                [nameof(RecordIndex.Custom79)] = recordIndex.Custom79,
                [nameof(RecordIndex.Custom80)] = recordIndex.Custom80,
                [nameof(RecordIndex.Custom81)] = recordIndex.Custom81,
                [nameof(RecordIndex.Custom82)] = recordIndex.Custom82,
                [nameof(RecordIndex.Custom83)] = recordIndex.Custom83,
                [nameof(RecordIndex.Custom84)] = recordIndex.Custom84,
                [nameof(RecordIndex.Custom85)] = recordIndex.Custom85,
                [nameof(RecordIndex.Custom86)] = recordIndex.Custom86,
                [nameof(RecordIndex.Custom87)] = recordIndex.Custom87,
                [nameof(RecordIndex.Custom88)] = recordIndex.Custom88,
                [nameof(RecordIndex.Custom89)] = recordIndex.Custom89,
                [nameof(RecordIndex.Custom90)] = recordIndex.Custom90,
                [nameof(RecordIndex.Custom91)] = recordIndex.Custom91,
                [nameof(RecordIndex.Custom92)] = recordIndex.Custom92,
                [nameof(RecordIndex.Custom93)] = recordIndex.Custom93,
                [nameof(RecordIndex.Custom94)] = recordIndex.Custom94,
                [nameof(RecordIndex.Custom95)] = recordIndex.Custom95,
                [nameof(RecordIndex.Custom96)] = recordIndex.Custom96,
                [nameof(RecordIndex.Custom97)] = recordIndex.Custom97,
                [nameof(RecordIndex.Custom98)] = recordIndex.Custom98,
                [nameof(RecordIndex.Custom99)] = recordIndex.Custom99
            };
        }

        /// <summary>
        /// Returns the same dictionary instance on every call rather than a copy. A change made
        /// through this IDictionary, such as adding, removing or overwriting a key, is seen by
        /// every later reader of this item. Such a change does not write back to the source
        /// RecordIndex, because the values were read out of it at construction.
        /// </summary>
        public override IDictionary<string, object> Properties => _properties;

        /// <summary>
        /// Changes the given ControlState in place instead of returning a new one, so the caller
        /// sees the result on its own object. A null argument throws when ActionType is first read.
        /// </summary>
        public override void ConfigureControlState(ControlState controlState)
        {
            // Only Navigate is rewritten; every other action type passes through untouched.
            if (controlState.ActionType == ActionType.Navigate)
            {
                // For example, a state arriving with Navigate leaves with SwitchRecord. A second
                // call then does nothing more, because the action is no longer Navigate, so
                // repeated calls give the same result.
                controlState.ActionType = ActionType.SwitchRecord;
            }
        }

        /// <summary>
        /// Reports the Id that the constructor set from RecordIndexId. For a record built with
        /// RecordIndexId 42, this yields 42, naming the wrapped record as the overriding one.
        /// </summary>
        public override int? OverridingRecordIndexId => Id;
    }
}
