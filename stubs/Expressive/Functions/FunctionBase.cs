// Stands in for the Expressive library's FunctionBase.
using System.Collections.Generic;
using Expressive.Exceptions;
using Expressive.Expressions;

namespace Expressive.Functions
{
    public abstract class FunctionBase : IFunction
    {
        public IDictionary<string, object> Variables { get; set; }

        public abstract string Name { get; }

        public abstract object Evaluate(IExpression[] parameters, Context context);

        /// <summary>
        /// An expected count of -1 allows any count from the minimum up.
        /// </summary>
        protected void ValidateParameterCount(IExpression[] parameters, int expectedCount, int minimumCount)
        {
            if ((expectedCount >= 0 && parameters.Length != expectedCount) || parameters.Length < minimumCount)
            {
                throw new ParameterCountMismatchException(
                    $"{Name}() takes {(expectedCount >= 0 ? expectedCount.ToString() : "at least " + minimumCount)} parameter(s), not {parameters.Length}.");
            }
        }
    }
}
