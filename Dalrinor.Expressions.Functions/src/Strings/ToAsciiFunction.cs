/*
 * Expression function that turns text into the decimal codes of its characters, joined with no
 * separator. Each character is cast to byte, so only its low eight bits are kept; for example, AB
 * gives 6566. Null input returns null, an empty string returns an empty string, and exceptions
 * give null. ValidateParameters requires exactly one parameter.
 */
using Expressive;
using Expressive.Expressions;
using System;
using System.Linq;

namespace Dalrinor.Expressions.Functions.Strings
{
    public class ToAsciiFunction : DalrinorFunctionBase
    {
        public override object Evaluate(IExpression[] parameters, Context context)
        {
            try
            {
                var text = parameters[0].Evaluate(Variables);

                return text?.ToString().Aggregate("", (res, c) => res + ((byte)c).ToString("D"));
            }
            catch
            {
                return null;
            }
        }

        public override string Name => "ToAscii";

        public override object ValidateParameters(IExpression[] parameters, Context context)
        {
            if (parameters.Length != 1)
            {
                throw new ArgumentException($"{Name} expects 1 parameter.");
            }

            ValidateParameter(parameters, 0, "text", o => o?.ToString());

            return Evaluate(parameters, context);
        }
    }
}
