/*
 * Expression function that replaces every occurrence of one string with another in a text, using
 * ordinal string.Replace. Any exception is swallowed and turns into a null result, with no
 * logging. ValidateParameters requires exactly three parameters and returns the Evaluate result.
 */
using Expressive;
using Expressive.Expressions;
using System;

namespace Dalrinor.Expressions.Functions.Strings
{
    public class ReplaceFunction : DalrinorFunctionBase
    {
        public override object Evaluate(IExpression[] parameters, Context context)
        {
            try
            {
                var text = parameters[0].Evaluate(Variables)?.ToString();
                // oldValue and newValue have no null check, so a null for either throws and the
                // catch returns null. An empty oldValue makes string.Replace throw, with the same
                // result.
                var oldValue = parameters[1].Evaluate(Variables).ToString();
                var newValue = parameters[2].Evaluate(Variables).ToString();

                // A null text returns null.
                return text?.Replace(oldValue, newValue);
            }
            catch
            {
                return null;
            }
        }

        public override string Name => "Replace";

        public override object ValidateParameters(IExpression[] parameters, Context context)
        {
            if (parameters.Length != 3)
            {
                throw new ArgumentException($"{Name} expects 3 parameters.");
            }

            ValidateParameter(parameters, 0, "text", o => o?.ToString());
            ValidateParameter(parameters, 1, "oldValue", o => o.ToString());
            ValidateParameter(parameters, 2, "newValue", o => o.ToString());

            return Evaluate(parameters, context);
        }
    }
}
