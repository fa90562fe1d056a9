using System;
using System.Collections.Generic;
using SyroVia.FormControls.Events;
using SyroVia.FormControls.Items.Providers;

namespace SyroVia.FormControls.Items
{
    /// <summary>
    /// Contract for list-based FormControls. Each instance is passed to
    /// IItemsProvider.LoadItemsAsync as the consumer of the loaded items.
    /// </summary>
    public interface IItemsControl : IFormControl
    {
        /// <summary>
        /// Return the concrete selected Item against only, if it's really an ItemsControl (secletd item is equal to null for others)
        /// </summary>
        Item ConcreteSelectedItem { get; }

        /// <summary>
        /// Return a list of items that marked as lazy loading with childs
        /// </summary>
        List<Item> ItemsList { get; set; }

        /// <summary>
        /// Gets the items provider of the control
        /// </summary>
        IItemsProvider ItemsProvider { get; }

        /// <summary>
        /// Indicate whether the dropdown has multiple item selection support
        /// </summary>
        bool SupportsMultipleSelection { get; }

        /// <summary>
        /// Request that an item be selected.
        /// </summary>
        event EventHandler<SelectItemEventArgs> RequestSelectItem;
    }
}
