// Stands in for the Expressive library's Expression: parsing and evaluation are handed on to NCalc.Core.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Expressive.Exceptions;
using Expressive.Expressions;
using NCalc;
using NCalc.Exceptions;
using NCalc.Handlers;

namespace Expressive
{
    public sealed class Expression : IExpression
    {
        private readonly string expression;
        private readonly Context context;
        private readonly ExpressionOptions options;
        private readonly LogicalExpression logicalExpression;

        public Expression(string expression, Context context)
        {
            this.expression = expression;
            this.context = context;
            options = ExpressionOptions.AllowNullParameter |
                      (context.Options.HasFlag(ExpressiveOptions.IgnoreCaseForParsing) ? ExpressionOptions.IgnoreCaseAtBuiltInFunctions : ExpressionOptions.None) |
                      (context.Options.HasFlag(ExpressiveOptions.IgnoreCaseForEquality) ? ExpressionOptions.CaseInsensitiveStringComparer : ExpressionOptions.None);

            var parsed = new NCalc.Expression(RewriteDateLiterals(expression), options);
            if (parsed.HasErrors())
            {
                throw new ExpressiveException(parsed.Error);
            }

            logicalExpression = parsed.LogicalExpression;
            // NCalc names the null literal as a parameter.
            ReferencedVariables = parsed.GetParameterNames().Where(n => n != "null").Distinct(context.NameComparer).ToArray();
        }

        /// <summary>
        /// The [bracketed] names in the text, without brackets, each once.
        /// </summary>
        public IReadOnlyCollection<string> ReferencedVariables { get; }

        public object Evaluate(IDictionary<string, object> variables = null)
        {
            // Names are looked up as the context's options say; a later value wins a clash.
            var parameters = new Dictionary<string, object>(context.NameComparer);
            foreach (var variable in variables ?? new Dictionary<string, object>())
            {
                parameters[variable.Key] = variable.Value;
            }

            var evaluationContext = new ExpressionContext(parameters, null, context.Functions, null, null) { EvaluateBinaryHandler = JoinStrings };
            try
            {
                return new NCalc.Expression(logicalExpression, options, evaluationContext, CultureInfo.InvariantCulture, null).Evaluate();
            }
            catch (NCalcException e)
            {
                throw new ExpressiveException(e);
            }
        }

        public T Evaluate<T>(IDictionary<string, object> variables = null)
        {
            var result = Evaluate(variables);
            return result is T value ? value : result == null ? default(T) : (T)Convert.ChangeType(result, typeof(T), CultureInfo.InvariantCulture);
        }

        public override string ToString() => expression;

        /// <summary>
        /// + with a string on either side joins the two as text, null giving "".
        /// </summary>
        private static void JoinStrings(BinaryEventArgs args)
        {
            if (args.BinaryExpression.Type == BinaryExpressionType.Plus)
            {
                var left = args.LeftValue();
                var right = args.RightValue();
                if (left is string || right is string)
                {
                    args.Result = Convert.ToString(left, CultureInfo.InvariantCulture) + Convert.ToString(right, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Re-writes each #date# outside strings and [names] in the one form NCalc reads, #yyyy/MM/dd HH:mm:ss#.
        /// </summary>
        private static string RewriteDateLiterals(string text)
        {
            var builder = new StringBuilder();
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                var close = c == '[' ? ']' : c;
                var end = c == '\'' || c == '"' || c == '[' || c == '#' ? text.IndexOf(close, i + 1) : -1;
                if (end < 0)
                {
                    builder.Append(c);
                    continue;
                }

                var part = text.Substring(i, end - i + 1);
                if (c == '#' && DateTime.TryParse(part.Substring(1, part.Length - 2), CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                {
                    part = date.ToString("'#'yyyy'/'MM'/'dd HH':'mm':'ss'#'", CultureInfo.InvariantCulture);
                }

                builder.Append(part);
                i = end;
            }

            return builder.ToString();
        }
    }
}
