// Stands in for the Expressive library's function parameter: one NCalc.Core argument, evaluated on demand.
using System.Collections.Generic;
using NCalc;
using NCalc.Handlers;

namespace Expressive.Expressions
{
    internal sealed class ParameterExpression : IExpression
    {
        private readonly FunctionData data;
        private readonly int index;

        internal ParameterExpression(FunctionData data, int index)
        {
            this.data = data;
            this.index = index;
        }

        /// <summary>
        /// Evaluates with the variables of the evaluation that called the function.
        /// </summary>
        public object Evaluate(IDictionary<string, object> variables) => data.Evaluate(index);

        /// <summary>
        /// A bare [variable] gives its name.
        /// </summary>
        public override string ToString() => data[index] is Identifier identifier ? identifier.Name : data[index].ToString();
    }
}
