/*
 * Expression function that lower-cases the text form of its single parameter with the invariant
 * culture, so the result does not depend on the machine's culture. A null value returns null, and
 * any exception is swallowed and returns null without logging. ValidateParameters requires exactly
 * one parameter and returns the Evaluate result.
 */
using Expressive;
using Expressive.Expressions;
using System;

namespace Dalrinor.Expressions.Functions.Strings
{
    public class ToLowerFunction : DalrinorFunctionBase
    {
        public override object Evaluate(IExpression[] parameters, Context context)
        {
            try
            {
                return parameters[0].Evaluate(Variables)?.ToString().ToLowerInvariant();
            }
            catch
            {
                return null;
            }
        }

        public override string Name => "ToLower";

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
