// Stands in for the Expressive library's Context: the options and the registered functions, handed on to NCalc.Core.
using System;
using System.Collections.Generic;
using System.Linq;
using Expressive.Exceptions;
using Expressive.Expressions;
using Expressive.Functions;
using NCalc.Handlers;

namespace Expressive
{
    public sealed class Context
    {
        public Context(ExpressiveOptions options)
        {
            Options = options;
            NameComparer = options.HasFlag(ExpressiveOptions.IgnoreCaseForParsing) ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;
            Functions = new Dictionary<string, ExpressionFunction>(NameComparer);
        }

        internal ExpressiveOptions Options { get; }

        /// <summary>
        /// Compares variable and function names.
        /// </summary>
        internal StringComparer NameComparer { get; }

        internal IDictionary<string, ExpressionFunction> Functions { get; }

        public void RegisterFunction(string functionName, Func<IExpression[], IDictionary<string, object>, object> function, bool force = false)
        {
            if (!force && Functions.ContainsKey(functionName))
            {
                throw new FunctionNameAlreadyRegisteredException(functionName);
            }

            // Parameters reach the function unevaluated; each is evaluated when the function asks.
            Functions[functionName] = data => function(
                Enumerable.Range(0, data.Count).Select(i => (IExpression)new ParameterExpression(data, i)).ToArray(),
                data.Context.Parameters);
        }

        public void RegisterFunction(IFunction function, bool force = false)
        {
            RegisterFunction(function.Name, (parameters, variables) =>
            {
                function.Variables = variables;
                return function.Evaluate(parameters, this);
            }, force);
        }
    }
}
