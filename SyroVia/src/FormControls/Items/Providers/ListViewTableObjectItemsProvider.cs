using Dalrinor.Protobuf;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SyroVia.FormControls.Items.Providers
{
    /// <summary>
    /// Supplies list entries from the rows of the linked table stored in the current record.
    /// </summary>
    public class ListViewTableObjectItemsProvider : IItemsProvider
    {
        private readonly IDictionaryRepository _dictionaryRepository;

        public ListViewTableObjectItemsProvider(
            IDictionaryRepository dictionaryRepository)
        {
            _dictionaryRepository = dictionaryRepository;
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
            List<Item> items = await GetProcessedItems(controlDesign, recordIndexId, controlState);

            controlState.SetOriginalItems(items);

            loadCompleted?.Invoke();
        }

        private async Task<List<Item>> GetProcessedItems(
            XControl controlDesign,
            int? recordIndexId,
            ControlState controlState)
        {
            if (controlState.AllItems?.Any() == true)
            {
                return controlState.AllItems;
            }

            // A record that has no index id yet has no stored table, so the list stays empty.
            if (recordIndexId == null)
            {
                return new List<Item>();
            }

            // LinkID must be a valid Guid string, otherwise Guid.Parse throws.
            Data.Models.Dictionary tableDefinition = await _dictionaryRepository.ReadByUniqueId(
                Guid.Parse(controlDesign.LinkID));

            if (tableDefinition == null)
            {
                return new List<Item>();
            }

            // The linked entry must be a table definition. Any other kind is rejected with an
            // exception rather than an empty list.
            if (!DictionaryRepository.IsDefinition(tableDefinition.Name))
            {
                throw new Exception("Definition required");
            }

            string tableName = DictionaryRepository.GetNameFromDefinitionName(
                tableDefinition.Name);

            Data.Models.Dictionary record = await _dictionaryRepository.ReadRecordAsync(
                recordIndexId.Value, tableName);

            if (record == null)
            {
                return new List<Item>();
            }

            // The record's stored value is read as a TableObject, one list entry per row.
            TableObject table = new TableObject(record.Value);

            // Rows without an associated record index are dropped, so only rows linked to a record
            // appear.
            var items = table.Rows
                .Select(r => new TableObjectDataSourceItem(r))
#if TABLE_ROW_RECORDS_OF_ANOTHER_APP_VERSION // table rows carry no record index in this app
                .Where(t=>t.AssociatedRecordIndex!=null)
#endif
                .Cast<Item>()
                .ToList();

            return items;
        }
    }
}
