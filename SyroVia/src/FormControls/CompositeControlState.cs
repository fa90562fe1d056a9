/*
 * Combines several scoped ControlState objects behind one state. Reading Value gathers the values
 * of children that can hold data, while ValueString joins the text of every child. For the root
 * scope, expression variables are merged across all children; for any other scope they are
 * delegated to the child matching the requesting scope. Children are kept in insertion order and
 * are addressed by position when Value is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyroVia.FormControls
{
    public class CompositeControlState : ControlState
    {
        private readonly IList<ControlState> controlStates = new List<ControlState>();
        /// <summary>
        /// Children with this ScopeId still create their variable keys at root scope but add no
        /// values to them.
        /// </summary>
        public const int PlaceholderScopeId = -1;

        public CompositeControlState()
        {
            CanHoldData = true;
        }

        public void AddSpecificControlState(ControlState controlState)
        {
            controlStates.Add(controlState);
        }

        /// <summary>
        /// Matches with ControlScope.Equals and returns the first child added for a scope, or null
        /// when none matches.
        /// </summary>
        public ControlState GetSpecificControlState(ControlScope scope)
        {
            return controlStates.FirstOrDefault(controlState => controlState.ControlScope.Equals(scope));
        }

        public override object Value
        {
            get
            {
                return controlStates
                    .Where(state => state.CanHoldData)
                    .Select(state => state.Value)
                    .ToList();
            }
            set
            {
                // Non-enumerable values are ignored. Elements are written by position starting at
                // the second child, so the first child is never assigned, and a sequence longer
                // than the remaining children throws ArgumentOutOfRangeException.
                if (!(value is System.Collections.IEnumerable))
                {
                    return;
                }
                var index = 1;
                foreach (var element in (System.Collections.IEnumerable)value)
                {
                    controlStates[index].Value = element;
                    ++index;
                }
            }
        }

        public override string ValueString
        {
            get
            {
                // Includes every child regardless of CanHoldData; for example, children with texts
                // a and b give "a; b".
                return string.Join("; ",
                    controlStates.Select(state => state.ValueString));
            }
        }

        public override void SetExpressionVariables(IDictionary<string, object> variables,
            ControlScope requestingControlScope)
        {
            if (requestingControlScope == ControlScope.Root)
            {
                foreach (var controlState in controlStates)
                {
                    // Each child writes into a fresh case-insensitive dictionary, so its entries
                    // can be merged one by one instead of overwriting earlier children's entries
                    // in variables.
                    var controlStateVariables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    controlState.SetExpressionVariables(controlStateVariables, requestingControlScope);
                    foreach (var variable in controlStateVariables)
                    {
                        if (!variables.TryGetValue(variable.Key, out var currentValue))
                        {
                            currentValue = null;
                        }
                        // Any existing non-list value under the key is replaced by a new list, so
                        // after the root pass each key maps to a List<object> with one entry per
                        // non-placeholder child that set it; for example, children scoped 1 and 2
                        // setting x to 5 and 7 give x = [5, 7].
                        if (!(currentValue is List<object> existingList))
                        {
                            existingList = new List<object>();
                            variables[variable.Key] = existingList;
                        }
                        if (controlState.ControlScope.ScopeId != PlaceholderScopeId)
                        {
                            existingList.Add(variable.Value);
                        }
                    }
                }

            }
            else
            {
                GetSpecificControlState(requestingControlScope)?.SetExpressionVariables(variables, requestingControlScope);
            }
        }
    }
}
