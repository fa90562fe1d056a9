/*
 * Filters list controls by a boolean expression evaluated for each data source item. Register asks
 * the expression manager which names an expression depends on and files the control under each, or
 * under the empty string when there are none. Once OnLoaded has run, a change to a control whose
 * name matches a key, ignoring case, refilters the dependents filed under it. Filtering sets each
 * DataSourceItem's properties as scoped values, evaluates the expression in that item's scope and
 * keeps the item when it returns true. It then replaces the control's items and notifies every
 * handler with the trigger chain extended. ApplyFilter filters one control on demand, and a
 * control with no registration gets all its items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyroVia.Common;
using SyroVia.FormControls.Items;

namespace SyroVia.FormControls
{
    internal class FilteredListViewController : IControlValueChangedHandler
    {
        /// <summary>
        /// OrdinalIgnoreCase lets names returned by the expression manager match changed control
        /// names whatever their case; the empty-string key collects expressions that reference no
        /// names.
        /// </summary>
        private readonly IDictionary<string, IList<DependentControl>> dependencyMap = new Dictionary<string, IList<DependentControl>>(StringComparer.OrdinalIgnoreCase);
        private readonly Expressions.IExpressionManager expressionManager;
        /// <summary>
        /// Ties a registered expression to the control state it filters and the control that shows
        /// the result.
        /// </summary>
        private sealed class DependentControl
        {
            private readonly string        expression;
            private readonly ControlState  controlState;
            private readonly IItemsControl itemsControl;

            public DependentControl(string expression, ControlState controlState, IItemsControl itemsControl)
            {
                this.expression   = expression;
                this.controlState = controlState;
                this.itemsControl = itemsControl;
            }

            public string        Expression   => expression;
            public ControlState  ControlState => controlState;
            public IItemsControl ItemsControl => itemsControl;
        }

        private IEnumerable<IControlValueChangedHandler> handlers;
        /// <summary>
        /// Until OnLoaded sets this, value changes are ignored, so no filtering cascades run while
        /// the form is being set up.
        /// </summary>
        private bool readyForUpdates;

        public FilteredListViewController(Expressions.IExpressionManager expressionManager)
        {
            this.expressionManager = expressionManager;
        }

        /// <summary>
        /// Only the handlers are kept; the form state is not needed by this controller.
        /// </summary>
        public void Initialise(FormRenderState formState, IEnumerable<IControlValueChangedHandler> updateHandlers)
        {
            handlers = updateHandlers;
        }

        public void OnControlValueChanged(ControlIdentifier controlIdentifier, string[] trigger = null)
        {
            if (!this.readyForUpdates)
                return;

            if (!this.dependencyMap.TryGetValue(controlIdentifier.ControlName, out var dependents))
                return;

            foreach (var dependent in dependents)
            {
                this.UpdateItems(dependent, trigger);
            }
        }

        public void OnLoaded()
        {
            this.readyForUpdates = true;
        }

        public void ApplyFilter(IItemsControl itemsControl)
        {
            // The registration is found by reference to this control instance, and only the first
            // match is used even if it is listed under several names.
            var dependent = this.dependencyMap.Values.SelectMany(i => i).FirstOrDefault(i => ReferenceEquals(i.ItemsControl, itemsControl));
            if (dependent != null)
            {
                this.UpdateItems(dependent, null);
                return;
            }

            // A control with no registered expression shows its full item list.
            itemsControl.ItemsList = itemsControl.ControlState.AllItems;
        }

        public void Register(string name, ControlState controlState, IItemsControl itemsControl)
        {
            // A null or empty expression registers nothing, so ApplyFilter later shows all items
            // for this control.
            if (string.IsNullOrEmpty(name))
                return;

            var dependent = new DependentControl(name, controlState, itemsControl);
            // Each returned name becomes a key for this control; for example, an expression
            // depending on A and B is refiltered when either A or B changes.
            var refs      = this.expressionManager.GetDependencies(name);

            if (!refs.Any())
            {
                this.RegisterDependency(string.Empty, dependent);
            }

            foreach (var varRef in refs)
            {
                this.RegisterDependency(varRef, dependent);
            }
        }

        private void RegisterDependency(string name, DependentControl dependent)
        {
            if (this.dependencyMap.ContainsKey(name))
            {
                this.dependencyMap[name].Add(dependent);
            }
            else
            {
                this.dependencyMap.Add(name, new List<DependentControl> { dependent });
            }
        }

        private void UpdateItems(DependentControl item, string[] trigger)
        {
            // A control already in the chain would feed back into itself, so it is not filtered
            // again.
            if (trigger != null && trigger.Contains(item.ControlState.ControlName))
                return;

            List<Item> filteredItems = new List<Item>();

            // With null or empty AllItems nothing is replaced and no handler is notified, so the
            // current list stays as it is.
            if (item.ControlState.AllItems != null && item.ControlState.AllItems.Any())
            {
                using (StopwatchProfiler profiler = new StopwatchProfiler("FilteredListView.UpdateItems", false))
                {
                    // OfType drops any item that is not a DataSourceItem, so such items never
                    // reach the filtered list.
                    List<DataSourceItem> dataSourceItems = item.ControlState.AllItems.OfType<DataSourceItem>().ToList();
                    profiler.Print($"{dataSourceItems.Count} datasource items");

                    foreach (var di in dataSourceItems)
                    {
                        // Each row gets a scope made of the control id and its own id, so
                        // properties set for one row are evaluated only in that row's scope.
                        var scope = new ControlScope(item.ControlState.ControlId, di.Id);
                        profiler.Print($"Processing {scope.ScopeId}");

                        foreach (var p in di.Properties)
                        {
                            this.expressionManager.SetScopedValue(scope, p.Key, p.Value);
                        }
                        profiler.Print($"set scoped values {scope.ScopeId}");

                        // The expression runs in the row's scope with the row's
                        // OverridingRecordIndexId, and a false result leaves the row out.
                        var keep = this.expressionManager.Evaluate<bool>(item.Expression, scope, di.OverridingRecordIndexId);
                        profiler.Print($"evaluate scoped values {scope.ScopeId} {keep}");
                        if (keep)
                        {
                            filteredItems.Add(di);
                        }
                    }
                    profiler.Print("Finished looping");

                    // The control's view and its state receive the same list instance.
                    item.ItemsControl.ItemsList = filteredItems;
                    profiler.Print("Finished listViewItemsControl.ItemsList = filteredItems");
                    item.ControlState.Items = filteredItems;

                    List<string> updatedTrigger = new List<string>();
                    if (trigger != null)
                        updatedTrigger.AddRange(trigger);
                    // Appending this control's name lets a later UpdateItems call for it in the
                    // same cascade stop at the check at the top.
                    updatedTrigger.Add(item.ControlState.ControlName);

                    profiler.Print("Notifying handlers:");
                    // Handlers are always notified after filtering, even when the result is
                    // unchanged, with this control's name appended to the trigger.
                    foreach (IControlValueChangedHandler controlHandler in handlers)
                        controlHandler.OnControlValueChanged(new ControlIdentifier(item.ControlState.ControlId, item.ControlState.ControlName), updatedTrigger.ToArray());
                    profiler.Print("Notified handlers");
                }
            }
        }
    }
}
