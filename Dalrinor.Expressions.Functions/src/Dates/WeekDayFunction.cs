using Expressive;
using Expressive.Expressions;
using System;
using System.Globalization;

namespace Dalrinor.Expressions.Functions.Dates
{
    /// <summary>
    /// Returns the day of the week of a date as a number, Sunday being 0, the numbering of the
    /// TaskProgress schedule mask.
    /// </summary>
    public class WeekDayFunction : DalrinorFunctionBase
    {
        private readonly Action<Exception> errorLog;

        public WeekDayFunction(Action<Exception> errorLog)
        {
            this.errorLog = errorLog;
        }

        public override object Evaluate(IExpression[] parameters, Context context)
        {
            try
            {
                var date = GetParameter<DateTime?>(0, parameters, o => Convert.ToDateTime(o, CultureInfo.InvariantCulture));

                // A null input gives null.
                return (int?)date?.DayOfWeek;
            }
            catch (Exception ex)
            {
                errorLog?.Invoke(ex);
            }

            return null;
        }

        public override string Name => "WeekDay";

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
