// Stands in for the Expressive library's IExpression.
using System.Collections.Generic;

namespace Expressive.Expressions
{
    public interface IExpression
    {
        object Evaluate(IDictionary<string, object> variables);
    }
}
