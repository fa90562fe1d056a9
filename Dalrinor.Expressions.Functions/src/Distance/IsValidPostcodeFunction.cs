/*
 * Provides the postcode check as an expression function named IsValidPostcode, which takes one
 * argument read as a string.
 */
using Expressive.Expressions;

namespace Dalrinor.Expressions.Functions.Distance
{
	public class IsValidPostcodeFunction: DalrinorFunctionBase
	{
		public override object Evaluate(IExpression[] parameters, Expressive.Context context)
		{
			return DistanceHelper.IsValidPostcode(GetParameter(0, parameters, o => o?.ToString()));
		}

		public override string Name => "IsValidPostcode";
		public override object ValidateParameters(IExpression[] parameters, Expressive.Context context)
		{
			if (parameters.Length != 1)
			{
				// Exactly one argument is required.
				throw new System.ArgumentException(Name + " expects 1 parameter.");
			}

			ValidateParameter(parameters, 0, "postcode", o => o?.ToString());
			// Once the argument passes validation, the function is evaluated at once and its
			// result is returned.
			return Evaluate(parameters, context);
		}
	}
}
