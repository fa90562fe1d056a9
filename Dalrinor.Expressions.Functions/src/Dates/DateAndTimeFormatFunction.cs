using Expressive;
using Expressive.Expressions;
using System;
using System.Globalization;

namespace Dalrinor.Expressions.Functions.Dates
{
    /// <summary>
    /// Writes a date and time as "yyyy-MM-dd HH:mm:ss", the form date and time controls keep
    /// with seconds.
    /// </summary>
    public class DateAndTimeFormatFunction : DalrinorFunctionBase
    {
        public override object Evaluate(IExpression[] parameters, Context context)
        {
            try
            {
                // A date value is used as is; other values are converted with invariant rules.
                var date = GetParameter<DateTime?>(0, parameters, o => Convert.ToDateTime(o, CultureInfo.InvariantCulture));

                // A null input stays null.
                return date?.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            catch
            {
                return null;
            }
        }

        public override string Name => "DateAndTimeFormat";

        public override object ValidateParameters(IExpression[] parameters, Context context)
        {
            if (parameters.Length != 1)
            {
                throw new ArgumentException($"{Name} expects 1 parameter.");
            }

            ValidateParameter(parameters, 0, "date", o => Convert.ToDateTime(o, CultureInfo.InvariantCulture));

            return Evaluate(parameters, context);
        }
    }
}
