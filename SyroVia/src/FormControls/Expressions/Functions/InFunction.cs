/*
 * Returns true when the first argument equals any later argument, or any element of a later
 * argument that is a collection. Equality means Comparison.CompareUsingMostPreciseType gives zero,
 * and the scan stops at the first match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Expressive;
using Expressive.Exceptions;
using Expressive.Expressions;
using Expressive.Functions;

namespace SyroVia.FormControls.Expressions.Functions
{
    internal class InFunction : FunctionBase
    {
        public InFunction() { }

        public override string Name { get { return "in"; } }

        public override object Evaluate(IExpression[] parameters, Context context)
        {
            // At least two arguments are required, with no upper limit.
            ValidateParameterCount(parameters, -1, 2);
            bool result = false;

            object lookupValue = parameters[0].Evaluate(Variables);
            for (int i = 1; i < parameters.Length; i++)
            {
                object valueItem = parameters[i].Evaluate(Variables);
                // A string is not an ICollection, so it is compared whole. For in(3, 1, a list of
                // 2 and 3), the list's second element matches and true is returned.
                if (valueItem is ICollection collection)
                    result = collection.Cast<object>().Any(x => Comparison.CompareUsingMostPreciseType(lookupValue, x, context) == 0);
                else
                    result = Comparison.CompareUsingMostPreciseType(lookupValue, valueItem, context) == 0;
                if (result)
                    break;
            }
            return result;
        }
    }
}
