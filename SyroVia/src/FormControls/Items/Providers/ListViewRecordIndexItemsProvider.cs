/*
 * Loads list entries for a list control from the record index repository. LoadItemsAsync turns the
 * design's comma-separated pre-filter ids and optional sort order into query arguments.
 * GetProcessedItems either reuses the control state's cached items or fetches the user's matching
 * record indexes and wraps each one as a list item. The result is stored on the control state
 * before the completion callback runs.
 */
using Dalrinor.Protobuf;
using SyroVia.Data;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SyroVia.FormControls.Items.Providers
{
    public class ListViewRecordIndexItemsProvider : IItemsProvider
    {
        private const string DescendingSortPrefix = "<descending-prefix>";

        private readonly IRecordIndexRepository _recordIndexRepository;

        public ListViewRecordIndexItemsProvider(
            IRecordIndexRepository recordIndexRepository)
        {
            _recordIndexRepository = recordIndexRepository;
        }

        public async Task LoadItemsAsync(
            ControlState controlState,
            XControl controlDesign,
            XControlData controlData,
            IItemsControl itemsControl,
            int? recordIndexId,
            Guid userId,
            Action loadCompleted)
        {
            // Example: "3,,7" yields [3, 7] because empty entries are removed; any entry that is
            // not an integer makes int.Parse throw.
            int[] preFilterIds = controlDesign.PreFilter
                .Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => int.Parse(s))
                .ToArray();

            // Stays null when no sort order is configured, so the repository receives no sort.
            ColumnSort sort = null;
            if (controlDesign.SortOrder != string.Empty)
            {
                string sortColumn = controlDesign.SortOrder;
                SortDirection direction = SortDirection.Ascending;
                if (sortColumn.StartsWith(DescendingSortPrefix))
                {
                    direction = SortDirection.Descending;
                    sortColumn = sortColumn.Substring(1);
                }
                sort = new ColumnSort(sortColumn, direction);
            }

            List<Item> items = await GetProcessedItems(preFilterIds, userId, sort, controlState);

            controlState.SetOriginalItems(items);

            // Runs only after the items are stored, so the callback sees the loaded list; a null
            // callback is skipped.
            loadCompleted?.Invoke();
        }

        private async Task<List<Item>> GetProcessedItems(
            int[] preFilterIds,
            Guid userId,
            ColumnSort sort,
            ControlState controlState)
        {
            // Cached items are reused only when the list is non-empty; a null or empty list
            // triggers a repository read.
            if (controlState.AllItems?.Any() == true)
            {
                return controlState.AllItems;
            }

            List<RecordIndex> recordIndexes = await _recordIndexRepository.ListAsync(
                userId, preFilterIds, sort);

            var items = recordIndexes.Select(r => new RecordIndexDataSourceItem(r))
                .Cast<Item>()
                .ToList();

            return items;
        }
    }
}
