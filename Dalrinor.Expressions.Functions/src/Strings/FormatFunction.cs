/*
 * Expression function that fills a .NET composite format string, taken from the first parameter,
 * with the values of the remaining parameters through string.Format. A null format returns null.
 * Any exception goes to the error callback and returns null, for example the FormatException
 * raised when the format refers to a missing argument.
 */
using Expressive;
using Expressive.Expressions;
using System;
using System.Linq;

namespace Dalrinor.Expressions.Functions.Strings
{
    public class FormatFunction : DalrinorFunctionBase
    {
        private readonly Action<Exception> errorLog;

        public FormatFunction(Action<Exception> errorLog)
        {
            this.errorLog = errorLog;
        }

        public override object Evaluate(IExpression[] parameters, Context context)
        {
            try
            {
                var format = parameters[0].Evaluate(Variables)?.ToString();

                if (format == null)
                {
                    return null;
                }

                // Arguments keep their evaluated types, so string.Format formats numbers and dates
                // with the current culture. For example, Format('{0}-{1}', 'a', 2) gives a-2.
                var args = parameters.Skip(1).Select(a => a.Evaluate(Variables)).ToArray();

                return string.Format(format, args);
            }
            catch (Exception ex)
            {
                errorLog?.Invoke(ex);
            }

            return null;
        }

        public override string Name => "Format";

        public override object ValidateParameters(IExpression[] parameters, Context context)
        {
            if (parameters.Length < 1)
            {
                throw new ArgumentException($"{Name} expects at least 1 parameter.");
            }

            // Only the first parameter is type-checked. Whether the argument count matches the
            // format is left to string.Format during evaluation.
            ValidateParameter(parameters, 0, "text", o => o?.ToString());

            return Evaluate(parameters, context);
        }
    }
}
