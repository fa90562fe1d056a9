/*
 * Filters dropdown items by the current value of another control and passes changes on. An item
 * with a FilterControlId is kept only when that control's ValueString matches the item's
 * FilterControlValue, ignoring case; items without one are always kept. RegisterDependency files
 * dropdowns under the id of a control they filter on. OnControlValueChanged refilters the
 * dropdowns filed under the changed control, and OnLoaded refilters all of them. When refiltering
 * changes a dropdown's selection, each handler passed to Initialise is told, with a trigger list
 * of control names that stops cycles, so Initialise must run before OnLoaded or any change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyroVia.Diagnostics;

namespace SyroVia.FormControls
{
    internal class FilteredDropdownController : IControlValueChangedHandler
    {
        /// <summary>
        /// A dropdown may be listed under several ids, or more than once under one; UpdateItems
        /// applies Distinct so each is filtered once per pass.
        /// </summary>
        private readonly IDictionary<int, IList<Items.IItemsControl>> dependencyMap = new Dictionary<int, IList<Items.IItemsControl>>();
        private          IEnumerable<IControlValueChangedHandler>     handlers;
        private          FormRenderState                              formRenderState;

        public void Initialise(FormRenderState formState, IEnumerable<IControlValueChangedHandler> updateHandlers)
        {
            formRenderState = formState;
            handlers        = updateHandlers;
        }

        public void OnControlValueChanged(ControlIdentifier controlIdentifier, string[] trigger = null)
        {
            // Lookup is by ControlId, not name, and a control with no dependents is ignored.
            if (dependencyMap.TryGetValue(controlIdentifier.ControlId, out var dependentControls))
                UpdateItems(dependentControls, trigger);
        }

        public void OnLoaded()
        {
            UpdateItems(null, null);
        }

        internal void RegisterDependency(int dependencyControlId, Items.IItemsControl itemsControl)
        {
            if (dependencyMap.ContainsKey(dependencyControlId))
            {
                dependencyMap[dependencyControlId].Add(itemsControl);
            }
            else
            {
                dependencyMap.Add(dependencyControlId, new List<Items.IItemsControl>() { itemsControl });
            }
        }

        private void UpdateItems(IEnumerable<Items.IItemsControl> controls, string[] trigger, bool forceReload = true)
        {
            // Null means every registered dropdown, which is how OnLoaded refilters everything.
            if (controls == null)
                controls = dependencyMap.Values.SelectMany(c => c);

            foreach (Items.IItemsControl itemsControl in controls.Distinct())
            {
                // The trigger holds the controls already changed in this cascade; for example,
                // with trigger ["A","B"] and this dropdown named A, filtering A again would loop,
                // so it is logged and skipped.
                if (trigger != null && trigger.Contains(itemsControl.ControlState.ControlName))
                {
                    LogService.Error($"Circular reference detected ({String.Join(",", trigger)}->{itemsControl.ControlState.ControlName}).");
                    continue;
                }

                try
                {
                    // The selection is captured before the list is replaced, so it can be compared
                    // after filtering.
                    var selectedItem = itemsControl.ConcreteSelectedItem;

                    var original = itemsControl.ControlState;
                    var filtered = new List<Items.Item>();

                    foreach (Items.Item item in original.AllItems)
                    {
                        if (!item.FilterControlId.HasValue)
                        {
                            filtered.Add(item);
                            continue;
                        }

                        // Filter controls are looked up in root scope, and an item whose filter
                        // control is not found is dropped.
                        var filterControl = formRenderState.GetControlState(item.FilterControlId.Value, ControlScope.Root);

                        if (filterControl == null)
                            continue;
                        
                        if(String.Equals(filterControl.ValueString, item.FilterControlValue, StringComparison.OrdinalIgnoreCase))
                            filtered.Add(item);
                    }

                    // When the filtered list matches the current Items element for element,
                    // nothing is updated and no handler is notified.
                    if (filtered.SequenceEqual(original.Items))
                        continue;

                    original.Items         = filtered;
                    itemsControl.ItemsList = filtered;

                    List<string> updatedTrigger = new List<string>();
                    if (trigger != null)
                        updatedTrigger.AddRange(trigger);

                    // With a null new selection the comparison yields null, which is not 0, so
                    // that case also counts as a change and is propagated.
                    if (itemsControl.ConcreteSelectedItem?.CompareTo(selectedItem) != 0)
                    {
                        updatedTrigger.Add(itemsControl.ControlState.ControlName);

                        foreach (IControlValueChangedHandler controlHandler in handlers)
                            controlHandler.OnControlValueChanged(new ControlIdentifier(itemsControl.ControlState.ControlId, itemsControl.ControlState.ControlName), updatedTrigger.ToArray());
                    }
                }
                catch (Exception e)
                {
                    // A failure for one dropdown is logged at debug level and the loop moves on to
                    // the next.
                    LogService.Debug("Unable to filter dropdown " + itemsControl.ControlState.ControlName + ".", e);
                }
            }
        }
    }
}
