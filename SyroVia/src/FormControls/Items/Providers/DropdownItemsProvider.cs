/*
 * Fills a dropdown from the design control's fixed item list, registers each item for translation
 * and marks the design default. Items keep design order. The control receives the list first, and
 * only then is the selected item read back into the state, so those two steps must stay in that
 * order.
 */
using System.Linq;
using System.Threading.Tasks;
using SyroVia.FormControls.Controllers;

namespace SyroVia.FormControls.Items.Providers
{
    internal class DropdownItemsProvider : IItemsProvider
	{
		readonly ILanguageController _languageController;

        public DropdownItemsProvider(ILanguageController languageController)
        {
            _languageController = languageController;
        }

        public Task LoadItemsAsync(ControlState state, Dalrinor.Protobuf.XControl designControl, Dalrinor.Protobuf.XControlData dataControl,
            IItemsControl itemsControl, int? recordIndexId, System.Guid userId, System.Action finishedCallback)
		{
			if (state == null)
				throw new System.ArgumentNullException(nameof(state));

			if (designControl == null)
				throw new System.ArgumentNullException(nameof(designControl));

			if (itemsControl == null)
				throw new System.ArgumentNullException(nameof(itemsControl));

			var result = new System.Collections.Generic.List<Item>();

			foreach (var item in designControl.OriginalItems.Select(xitem => new Item(xitem.Text, xitem.Value, xitem.FilterID, xitem.FilterValue, xitem.ID)))
			{
				_languageController.Register(item, item.Display);

                result.Add(item);
			}

			// The default is found by display text, ignoring case, not by value. The first match
			// wins, and a null or empty default leaves no item marked.
			var selectedItem = !System.String.IsNullOrEmpty(designControl.DefaultValue) ? result.FirstOrDefault(item => System.String.Equals(designControl.DefaultValue, item.Display, System.StringComparison.OrdinalIgnoreCase)) : null;

			if (selectedItem != null)
				selectedItem.IsDefault = true;

			itemsControl.ItemsList = result;

			state.Value = itemsControl.ConcreteSelectedItem;

			// The original value may be null when no item matched the default.
			state.SetOriginalValue(selectedItem);
			state.SetOriginalItems(result);

			finishedCallback?.Invoke();

			return Task.CompletedTask;
        }
    }
}
