/*
 * Implements the dataSource formula function, which reads one property of one data source item
 * held in a named control's state in the root scope. It takes the control name, the item Id and
 * the property key. It returns the stored value, or null when the control, its items, the item or
 * the property is missing.
 */
using Expressive;
using Expressive.Functions;
using System;
using System.Collections.Generic;
using System.Linq;
using SyroVia.FormControls.Items;

namespace SyroVia.FormControls.Expressions.Functions
{
    public class DataSourceFunction : IFunction
    {
        private readonly IControlStateProvider _controlStateProvider;
        private IDictionary<string, object> _variables;

        internal DataSourceFunction(IControlStateProvider controlStateProvider)
        {
            _controlStateProvider = controlStateProvider;
        }

        public IDictionary<string, object> Variables
        {
            get => _variables;
            set => _variables = value;
        }

        public string Name => "dataSource";

        public object Evaluate(Expressive.Expressions.IExpression[] parameters, Context context)
        {
            // Each parameter is turned into text with ToString, so a parameter that evaluates to
            // null throws; the item Id text must parse as an integer, for example "3" gives 3.
            string controlName = parameters[0].Evaluate(Variables).ToString();
            // itemIndex is matched against the item Id, not its position in the list.
            int itemIndex = Convert.ToInt32(parameters[1].Evaluate(Variables).ToString());
            string key = parameters[2].Evaluate(Variables).ToString();
            ControlState controlState = _controlStateProvider.GetControlState(controlName, ControlScope.Root);
            if (controlState == null)
            {
                return null;
            }
            var items = controlState.AllItems;
            if (items == null)
            {
                return null;
            }
            // Only items of DataSourceItem type are searched, and the first with a matching Id is
            // used.
            DataSourceItem dataSourceItem = items.OfType<DataSourceItem>().FirstOrDefault(p => (p.Id == itemIndex));

            if (dataSourceItem == null || dataSourceItem.Properties == null)
            {
                return null;
            }

            // Properties are stored under the data source's property prefix, so the key from the
            // expression gets the prefix added first.
            string propertyKey = SyroVia.FormControls.DataSourceAttributes.PropertyPrefix + key;

            return dataSourceItem.Properties.TryGetValue(propertyKey, out object value) ? value : null;
        }
    }
}
