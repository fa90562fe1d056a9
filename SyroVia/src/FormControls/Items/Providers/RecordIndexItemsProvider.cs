/*
 * Fills a dropdown-style items control with entries from a record index. The public method checks
 * its arguments and sets a default placeholder when none is configured. It then reads the record
 * index id from the control's filter text and gets the item list through the private overload.
 * That overload reuses the list already held in the control state, or fetches the entries from the
 * repository and turns each one into an Item. Only after the list is ready does the public method
 * set flags on the state, give the list to the control and to the state, and invoke the callback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Dalrinor.Expressions;
using Dalrinor.Protobuf;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.FormControls.Controllers;
using SyroVia.Localisation;
using System.Diagnostics.CodeAnalysis;

namespace SyroVia.FormControls.Items.Providers
{
    [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    internal class RecordIndexItemsProvider : IItemsProvider
    {
        private readonly ILanguageController _languageController;

        /// <summary>
        /// Used only on a cache miss in the private overload, to fetch the record index entries for
        /// a job.
        /// </summary>
        private readonly IRecordIndexRepository _recordIndexRepository;

        /// <summary>
        /// Neither dependency is checked here, so a null repository shows up only later, when a
        /// fetch is attempted.
        /// </summary>
        public RecordIndexItemsProvider(IRecordIndexRepository recordIndexRepository, ILanguageController languageController)
        {
            _recordIndexRepository = recordIndexRepository;
            _languageController = languageController;


        }
        /// <summary>
        /// Runs in a fixed order: argument checks, placeholder, filter parse, load, state flags,
        /// control assignment, then the callback. If any step throws, the later steps do not run,
        /// so the state and the control keep their earlier values.
        /// </summary>
        public async Task LoadItemsAsync(ControlState state, XControl xControl,
            XControlData xControlData, IItemsControl control, int? recordId, Guid jobId, Action callback)
        {



            // Only state, xControl and control are checked. A null in any of them throws before
            // the placeholder is touched or anything is fetched.
            if (state == null)
                throw new ArgumentNullException($"{nameof(state)} must be provided");
            if (xControl == null)
                throw new ArgumentNullException($"{nameof(xControl)} must be provided");
            if (control == null)
                throw new ArgumentNullException($"{nameof(control)} must be provided");


            // A placeholder that is empty or only whitespace is replaced with the localised
            // no-selection text. This needs the control to be a DropdownControl, because any other
            // IItemsControl makes the cast throw InvalidCastException. When a placeholder is
            // configured, no cast happens.
            if (string.IsNullOrWhiteSpace(xControl.PlaceHolder))
            {
                ((DropdownControl)control).Placeholder = AppResources.NoSelection;
            }


            // The filter must hold a plain integer, and it is read with the invariant culture so
            // the device locale does not matter. For example, "42" gives 42. A null filter throws
            // ArgumentNullException, "abc" throws FormatException, and a value outside the int
            // range throws OverflowException.
            var assignedRecordId = int.Parse(xControl.Filter, CultureInfo.InvariantCulture);
            // ConfigureAwait(true) resumes on the captured context, so the state and control
            // updates below run on the caller's context (for example, a UI thread) rather than on
            // a pool thread.
            var response = await LoadItemsAsync (assignedRecordId, jobId, xControl.DisplayColumn, state).ConfigureAwait(true);
            // These three flags are set only after the load succeeds. A failed fetch leaves them
            // as they were.
            state.CanGetDirty = false;
            state.CanHoldData = true;
            state.ActionType = ActionType.SwitchRecord;
            // The control and the state's original items get the same list instance, not separate
            // copies.
            control.ItemsList = response;
            state.SetOriginalItems(response);
            // The callback is optional and runs last, once the control already holds its items.
            callback?.Invoke();



        }

        /// <summary>
        /// Returns the cached state.AllItems when it has entries. In that case recordIndexId and
        /// attr are ignored, and any label or id change since the first load is not picked up.
        /// Otherwise it fetches the entries for one record index id within the job and builds one
        /// Item per entry.
        /// </summary>
        private async Task<List<Item>> LoadItemsAsync(int recordIndexId, Guid jobId, string attr, ControlState state)
        {
            var items = state.AllItems;
            // An empty cached list counts as a miss, so a list that loaded with no entries is
            // fetched again on every call.
            if (items != null && items.Any()) return state.AllItems;
            // The id is sent as a one-element array, so the result holds only the entries for that
            // single record index.
            var response = await _recordIndexRepository.ListAsync(jobId, new[] { recordIndexId }).ConfigureAwait(true);
            var data = new List<Item>();
            foreach (var item in response)
            {
                // Starts as null so that a missing field value on the entry falls through to the
                // empty-string fallback when the Item is built.
                string name = null;
                // The match is exact and case-sensitive. Only "Custom1" to "Custom99" pick a
                // custom field. Any other value, such as "custom1", "Custom100" or null, falls to
                // the default label.
                switch (attr)
                {
                    case "Custom1":
                        name = item.Custom1;
                        break;
                    case "Custom2":
                        name = item.Custom2;
                        break;
                    case "Custom3":
                        name = item.Custom3;
                        break;
                    case "Custom4":
                        name = item.Custom4;
                        break;
                    case "Custom5":
                        name = item.Custom5;
                        break;
                    case "Custom6":
                        name = item.Custom6;
                        break;
                    case "Custom7":
                        name = item.Custom7;
                        break;
                    case "Custom8":
                        name = item.Custom8;
                        break;
                    case "Custom9":
                        name = item.Custom9;
                        break;
                    case "Custom10":
                        name = item.Custom10;
                        break;
                    case "Custom11":
                        name = item.Custom11;
                        break;
                    case "Custom12":
                        name = item.Custom12;
                        break;
                    case "Custom13":
                        name = item.Custom13;
                        break;
                    case "Custom14":
                        name = item.Custom14;
                        break;
                    case "Custom15":
                        name = item.Custom15;
                        break;
                    case "Custom16":
                        name = item.Custom16;
                        break;
                    case "Custom17":
                        name = item.Custom17;
                        break;
                    case "Custom18":
                        name = item.Custom18;
                        break;
                    case "Custom19":
                        name = item.Custom19;
                        break;
                    case "Custom20":
                        name = item.Custom20;
                        break;
                    case "Custom21":
                        name = item.Custom21;
                        break;
                    case "Custom22":
                        name = item.Custom22;
                        break;
                    case "Custom23":
                        name = item.Custom23;
                        break;
                    case "Custom24":
                        name = item.Custom24;
                        break;
                    case "Custom25":
                        name = item.Custom25;
                        break;
                    case "Custom26":
                        name = item.Custom26;
                        break;
                    case "Custom27":
                        name = item.Custom27;
                        break;
                    case "Custom28":
                        name = item.Custom28;
                        break;
                    case "Custom29":
                        name = item.Custom29;
                        break;
                    case "Custom30":
                        name = item.Custom30;
                        break;
                    case "Custom31":
                        name = item.Custom31;
                        break;
                    case "Custom32":
                        name = item.Custom32;
                        break;
                    case "Custom33":
                        name = item.Custom33;
                        break;
                    case "Custom34":
                        name = item.Custom34;
                        break;
                    case "Custom35":
                        name = item.Custom35;
                        break;
                    case "Custom36":
                        name = item.Custom36;
                        break;
                    case "Custom37":
                        name = item.Custom37;
                        break;
                    case "Custom38":
                        name = item.Custom38;
                        break;
                    case "Custom39":
                        name = item.Custom39;
                        break;
                    case "Custom40":
                        name = item.Custom40;
                        break;
                    case "Custom41":
                        name = item.Custom41;
                        break;
                    case "Custom42":
                        name = item.Custom42;
                        break;
                    case "Custom43":
                        name = item.Custom43;
                        break;
                    case "Custom44":
                        name = item.Custom44;
                        break;
                    case "Custom45":
                        name = item.Custom45;
                        break;
                    case "Custom46":
                        name = item.Custom46;
                        break;
                    case "Custom47":
                        name = item.Custom47;
                        break;
                    case "Custom48":
                        name = item.Custom48;
                        break;
                    case "Custom49":
                        name = item.Custom49;
                        break;
                    case "Custom50":
                        name = item.Custom50;
                        break;
                    case "Custom51":
                        name = item.Custom51;
                        break;
                    case "Custom52":
                        name = item.Custom52;
                        break;
                    case "Custom53":
                        name = item.Custom53;
                        break;
                    case "Custom54":
                        name = item.Custom54;
                        break;
                    case "Custom55":
                        name = item.Custom55;
                        break;
                    case "Custom56":
                        name = item.Custom56;
                        break;
                    case "Custom57":
                        name = item.Custom57;
                        break;
                    case "Custom58":
                        name = item.Custom58;
                        break;
                    case "Custom59":
                        name = item.Custom59;
                        break;
                    case "Custom60":
                        name = item.Custom60;
                        break;
                    case "Custom61":
                        name = item.Custom61;
                        break;
                    case "Custom62":
                        name = item.Custom62;
                        break;
                    case "Custom63":
                        name = item.Custom63;
                        break;
                    case "Custom64":
                        name = item.Custom64;
                        break;
                    case "Custom65":
                        name = item.Custom65;
                        break;
                    case "Custom66":
                        name = item.Custom66;
                        break;
                    case "Custom67":
                        name = item.Custom67;
                        break;
                    case "Custom68":
                        name = item.Custom68;
                        break;
                    case "Custom69":
                        name = item.Custom69;
                        break;
                    case "Custom70":
                        name = item.Custom70;
                        break;
                    case "Custom71":
                        name = item.Custom71;
                        break;
                    case "Custom72":
                        name = item.Custom72;
                        break;
                    case "Custom73":
                        name = item.Custom73;
                        break;
                    case "Custom74":
                        name = item.Custom74;
                        break;
                    case "Custom75":
                        name = item.Custom75;
                        break;
                    case "Custom76":
                        name = item.Custom76;
                        break;
                    case "Custom77":
                        name = item.Custom77;
                        break;
                    case "Custom78":
                        name = item.Custom78;
                        break;
                    case "Custom79":
                        name = item.Custom79;
                        break;
                    case "Custom80":
                        name = item.Custom80;
                        break;
                    case "Custom81":
                        name = item.Custom81;
                        break;
                    case "Custom82":
                        name = item.Custom82;
                        break;
                    case "Custom83":
                        name = item.Custom83;
                        break;
                    case "Custom84":
                        name = item.Custom84;
                        break;
                    case "Custom85":
                        name = item.Custom85;
                        break;
                    case "Custom86":
                        name = item.Custom86;
                        break;
                    case "Custom87":
                        name = item.Custom87;
                        break;
                    case "Custom88":
                        name = item.Custom88;
                        break;
                    case "Custom89":
                        name = item.Custom89;
                        break;
                    case "Custom90":
                        name = item.Custom90;
                        break;
                    case "Custom91":
                        name = item.Custom91;
                        break;
                    case "Custom92":
                        name = item.Custom92;
                        break;
                    case "Custom93":
                        name = item.Custom93;
                        break;
                    case "Custom94":
                        name = item.Custom94;
                        break;
                    case "Custom95":
                        name = item.Custom95;
                        break;
                    case "Custom96":
                        name = item.Custom96;
                        break;
                    case "Custom97":
                        name = item.Custom97;
                        break;
                    case "Custom98":
                        name = item.Custom98;
                        break;
                    case "Custom99":
                        name = item.Custom99;
                        break;
                    // The default label joins the full name and the id number. For example,
                    // FullName "Ann Lee" with IdNumber "A12" gives "Ann Lee - A12". An empty
                    // FullName with "A12" gives "A12". An empty IdNumber keeps FullName as it is,
                    // even when FullName is null.
                    default:
                        name = item.FullName;
                        if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(item.IdNumber))
                        {
                            name = name + " - " + item.IdNumber;
                        }
                        else if (!string.IsNullOrEmpty(item.IdNumber))
                        {
                            name = item.IdNumber;
                        }
                        break;
                }
                // A null label becomes an empty string. The item's value is the server id as text,
                // or the temporary id when the server id is null. For example, a null server id
                // with temp id 7 gives "7". If both ids are null, the value is null.
                data.Add(new Item(name ?? string.Empty, item.ServerRecordIndexId?.ToString() ?? item.TempRecordIndexId?.ToString()));
            }
            // The items keep the repository's order, one per entry. An empty response gives an
            // empty list, not null.
            return data;
        }
    }
}
