/*
 * Expression function that builds a string of the requested length from characters picked at
 * random out of a given character set. It has no catch, so conversion errors propagate to the
 * caller and are not logged.
 */
using Expressive;
using Expressive.Expressions;
using System;
using System.Globalization;
using System.Text;

namespace Dalrinor.Expressions.Functions.Strings
{
    public class RandomStringFunction : DalrinorFunctionBase
    {
        public override object Evaluate(IExpression[] parameters, Context context)
        {
            var characterSet = GetParameter<string>(0, parameters, v => v?.ToString());

            // A null character set returns null before the length is read.
            if (characterSet == null)
            {
                return null;
            }

            // A null length becomes 0 through GetParameter's default. Any length of 0 or below
            // leaves the loop unrun and gives an empty string.
            var length = GetParameter<int>(1, parameters, v => Convert.ToInt32(v, CultureInfo.InvariantCulture));

            // A new Random is created for each call. Each position is drawn independently, so
            // characters can repeat; for example, set ab with length 3 can give aba.
            var random = new Random();
            var builder = new StringBuilder();

            for (var i = 0; i < length; i++)
            {
                builder.Append(characterSet[random.Next(characterSet.Length)]);
            }

            return builder.ToString();
        }

        public override string Name => "RandomString";

        public override object ValidateParameters(IExpression[] parameters, Context context)
        {
            if (parameters.Length != 2)
            {
                throw new ArgumentException($"{Name} expects at least 2 parameters.");
            }

            ValidateParameter(parameters, 0, "characterSet", o => o?.ToString());
            ValidateParameter(parameters, 1, "length", o => Convert.ToInt32(o, CultureInfo.InvariantCulture));

            return Evaluate(parameters, context);
        }
    }
}
