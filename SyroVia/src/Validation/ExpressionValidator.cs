/*
 * Validates by evaluating the participant's expression against a shared context dictionary, not by
 * inspecting the value.
 */
using System;
using System.Collections.Generic;
using SyroVia.FormControls.Expressions;

namespace SyroVia.Validation
{
    class ExpressionValidator : IValueValidator
    {
        private IExpressionParticipant _participant;
        private readonly IDictionary<string, object> _context;

        public ExpressionValidator(IExpressionParticipant model, IDictionary<string,object> context)
        {
            _participant = model;
            _context = context;
        }

        /// <summary>
        /// The string argument is ignored. Only a boolean result from the expression counts; any
        /// other result type, or an exception during evaluation, yields false.
        /// </summary>
        public bool Validate(string value)
        {
            try
            {
                var result = _participant.Expression.Evaluate(_context);
                if (result is bool boolResult)
                {
                    return boolResult;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }
    }
}
