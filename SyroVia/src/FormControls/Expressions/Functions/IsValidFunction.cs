/*
 * Reports whether a named control at root scope is currently valid, reading its state through the
 * injected IControlStateProvider.
 */
using System;
using Expressive;
using Expressive.Exceptions;
using Expressive.Expressions;
using Expressive.Functions;

namespace SyroVia.FormControls.Expressions.Functions
{
    public class IsValidFunction : FunctionBase
    {
        readonly IControlStateProvider _controlStateProvider;

        public IsValidFunction(IControlStateProvider controlStateProvider)
        {
            _controlStateProvider = controlStateProvider;
        }

        public override string Name { get { return "isvalid"; } }

        public override object Evaluate(IExpression[] parameters, Context context)
        {
            // Escaped and plain double quotes are stripped, so an argument written as a quoted
            // string literal still yields the bare control name.
            var controlName = (parameters[0].Evaluate(Variables)).ToString().Replace("\\\"", string.Empty).Replace("\"", string.Empty);
            var controlState = _controlStateProvider.GetControlState(controlName, ControlScope.Root);
            return controlState.IsValid;
        }
    }
}
