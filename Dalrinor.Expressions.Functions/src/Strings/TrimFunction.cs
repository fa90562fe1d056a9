/*
 * Expression function that removes leading and trailing whitespace from the text form of its
 * single parameter. A null value returns null, and any exception is swallowed and returns null
 * without logging. ValidateParameters requires exactly one parameter and returns the Evaluate
 * result.
 */
using Expressive;
using Expressive.Expressions;
using System;

namespace Dalrinor.Expressions.Functions.Strings
{
    public class TrimFunction : DalrinorFunctionBase
    {
        public override object Evaluate(IExpression[] parameters, Context context)
        {
            try
            {
                return parameters[0].Evaluate(Variables)?.ToString().Trim();
            }
            catch
            {
                return null;
            }
        }

        public override string Name => "Trim";

        public override object ValidateParameters(IExpression[] parameters, Context context)
        {
            if (parameters.Length != 1)
            {
                throw new ArgumentException($"{Name} expects 1 parameters.");
            }

            ValidateParameter(parameters, 0, "text", o => o?.ToString());

            return Evaluate(parameters, context);
        }
    }
}
