/*
 * Expression function that returns DistanceHelper's distance between two postcodes given as
 * parameters. Both are upper-cased with the invariant culture before the lookup, so the case of
 * the input makes no difference. Any exception goes to the error callback and 0.0f is returned.
 * ValidateParameters checks for exactly two parameters and then returns the Evaluate result.
 */
using System;
using Expressive;
using Expressive.Expressions;

namespace Dalrinor.Expressions.Functions.Distance
{
    public class DistanceBetweenPostcodesFunction : DalrinorFunctionBase
    {
        private readonly Action<Exception> errorLog;

        public DistanceBetweenPostcodesFunction(Action<Exception> errorLog)
        {
            this.errorLog = errorLog;
        }

        public override object Evaluate(IExpression[] parameters, Context context)
        {
            try
            {
                var startingPostcode = GetParameter(0, parameters, o => o?.ToString());
                var destinationPostcode = GetParameter(1, parameters, o => o?.ToString());

                // A null postcode stays null through the null-conditional calls and is passed on
                // as null.
                return DistanceHelper.DistanceBetween(startingPostcode?.ToUpperInvariant(), destinationPostcode?.ToUpperInvariant());
            }
            catch (Exception ex)
            {
                errorLog?.Invoke(ex);
            }

            return 0.0f;
        }

        public override string Name => "DistanceBetweenPostcodes";

        public override object ValidateParameters(IExpression[] parameters, Context context)
        {
            if (parameters.Length != 2)
            {
                throw new ArgumentException($"{Name} expects 2 parameters.");
            }

            ValidateParameter(parameters, 0, "startingPostcode", o => o?.ToString());
            ValidateParameter(parameters, 1, "destinationPostcode", o => o?.ToString());

            return Evaluate(parameters, context);
        }
    }
}
