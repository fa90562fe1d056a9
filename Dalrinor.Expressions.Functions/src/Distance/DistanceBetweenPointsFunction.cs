/*
 * Expression function that takes two latitude and longitude pairs as four numeric parameters and
 * returns the distance DistanceHelper computes between the two positions. At runtime, any
 * exception is passed to the error callback and 0.0f is returned. ValidateParameters throws
 * ArgumentException for a wrong count or an unconvertible parameter, then returns whatever
 * Evaluate returns.
 */
using Expressive;
using Expressive.Expressions;
using System;

namespace Dalrinor.Expressions.Functions.Distance
{
    public class DistanceBetweenPointsFunction : DalrinorFunctionBase
    {
        private readonly Action<Exception> errorLog;

        public DistanceBetweenPointsFunction(Action<Exception> errorLog)
        {
            this.errorLog = errorLog;
        }

        public override object Evaluate(IExpression[] parameters, Context context)
        {
            try
            {
                // A parameter that evaluates to null becomes 0 through GetParameter's default, so
                // a missing coordinate is read as 0 and does not fail.
                var latitude1 = GetParameter(0, parameters, o => Convert.ToDouble(o));
                var longitude1 = GetParameter(1, parameters, o => Convert.ToDouble(o));
                var latitude2 = GetParameter(2, parameters, o => Convert.ToDouble(o));
                var longitude2 = GetParameter(3, parameters, o => Convert.ToDouble(o));

                return DistanceHelper.DistanceBetween(new Position(latitude1, longitude1), new Position(latitude2, longitude2));
            }
            catch (Exception ex)
            {
                errorLog?.Invoke(ex);
            }

            // Reached only after an exception. This fallback is a float, not a double.
            return 0.0f;
        }

        public override string Name => "DistanceBetweenPoints";

        public override object ValidateParameters(IExpression[] parameters, Context context)
        {
            if (parameters.Length != 4)
            {
                throw new ArgumentException($"{Name} expects 4 parameters.");
            }

            ValidateParameter(parameters, 0, "latitude1", o => Convert.ToDouble(o));
            ValidateParameter(parameters, 1, "longitude1", o => Convert.ToDouble(o));
            ValidateParameter(parameters, 2, "latitude2", o => Convert.ToDouble(o));
            ValidateParameter(parameters, 3, "longitude2", o => Convert.ToDouble(o));

            // Each parameter is evaluated twice here: once by its ValidateParameter call and again
            // inside Evaluate.
            return Evaluate(parameters, context);
        }
    }
}
