/*
 * Supplies list view items built from all form data of the linked form for one record, each item
 * pairing data values with the form's design control names. Items already held in the state are
 * reused without a load.
 */
using System.Linq;
using System.Threading.Tasks;
using SyroVia.Data.Repositories;
using SyroVia.FormControls.Items;

namespace SyroVia.FormControls.Items.Providers
{
	internal class ListViewFormDataItemsProvider : IItemsProvider
	{
		readonly IFormDataRepository _formDataRepository;
		readonly IFormVersionRepository _formVersionRepository;

		public ListViewFormDataItemsProvider(IFormDataRepository formDataRepository, IFormVersionRepository formVersionRepository)
		{
			_formDataRepository = formDataRepository;
			_formVersionRepository = formVersionRepository;
		}

		public async Task LoadItemsAsync(ControlState state, Dalrinor.Protobuf.XControl designControl, Dalrinor.Protobuf.XControlData dataControl,
			IItemsControl itemsControl, int? recordIndexId, System.Guid userId, System.Action finishedCallback)
		{
			var items = await ItemsFromFormDataDataSource(designControl, recordIndexId, state);

			state.SetOriginalItems(items);

			itemsControl.ItemsList = items;

			finishedCallback?.Invoke();
		}

		async Task<System.Collections.Generic.List<Item>> ItemsFromFormDataDataSource(Dalrinor.Protobuf.XControl control, int? recordIndexId, ControlState state)
		{
			// A null or empty AllItems list triggers a fresh load.
			if (state.AllItems?.Any() == true)
				return state.AllItems;

			// Without a record there is nothing to load, so an empty list is returned.
			if (!recordIndexId.HasValue)
				return new System.Collections.Generic.List<Item>();

			// LinkID must hold a GUID; Guid.Parse throws FormatException otherwise, before any
			// load.
			var formId = System.Guid.Parse(control.LinkID);
			var form = await _formVersionRepository.LoadFormAsync(formId);

			if (form == null)
				return new System.Collections.Generic.List<Item>();

			return (await _formDataRepository.LoadAllAsync(formId, recordIndexId.Value))
				.Select(fd => new FormDataDataSourceItem(fd, form))
				.Cast<Item>()
				.ToList();
		}
	}
}
