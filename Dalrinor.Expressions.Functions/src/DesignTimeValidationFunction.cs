/*
 * Adapts a custom function for design time. Registered under the same Name, it answers each call
 * by running the wrapped function's ValidateParameters instead of Evaluate.
 */
using Expressive;
using Expressive.Expressions;
using Expressive.Functions;

namespace Dalrinor.Expressions.Functions
{
    public class DesignTimeValidationFunction : FunctionBase
    {
        private readonly DalrinorFunctionBase dalrinorFunction;

        internal DesignTimeValidationFunction(DalrinorFunctionBase dalrinorFunction)
        {
            this.dalrinorFunction = dalrinorFunction;
        }

        public override object Evaluate(IExpression[] parameters, Context context)
        {
            // The wrapped instance reads parameters through its own Variables, so the wrapper's
            // Variables are copied onto it first, overwriting that instance's state.
            dalrinorFunction.Variables = Variables;
            return dalrinorFunction.ValidateParameters(parameters, context);
        }

        public override string Name => dalrinorFunction.Name;
    }
}
