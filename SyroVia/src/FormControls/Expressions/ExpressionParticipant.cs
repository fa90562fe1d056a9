/*
 * Wraps one control's parsed formula with the callback that writes its result back by name, the
 * scope and optional record index it runs under, and its kind. SetValue hands a result to that
 * callback and records that an evaluation happened. For default-value formulas, that record turns
 * CanEvaluate off, so such a formula is written at most once, while formulas of other kinds stay
 * evaluable.
 */
using Expressive;
using System;
using Dalrinor.Protobuf;

namespace SyroVia.FormControls.Expressions
{
    internal class ExpressionParticipant : IExpressionParticipant
    {
        private readonly int _controlId;
        private Expression _expression;
        private readonly string _expressionText;
        private readonly ExpressionType _expressionType;
        private bool _hasEvaluated;
        private readonly string _fullyQualifiedName;
        private readonly int? _overridingRecordIndexId;
        private readonly ControlScope _scope;
        private readonly Func<string, object, bool> _setValueAction;

        public ExpressionParticipant(int controlId, string fullyQualifiedName, Expression expression, ExpressionType expressionType, Func<string, object, bool> setValueAction, ControlScope scope, string expressionText, int? overridingRecordIndexId)
        {
            _controlId = controlId;
            _fullyQualifiedName = fullyQualifiedName;
            Expression = expression;
            _expressionType = expressionType;
            _setValueAction = setValueAction;
            _scope = scope;
            _expressionText = expressionText;
            _overridingRecordIndexId = overridingRecordIndexId;
        }

        /// <summary>
        /// Example: a DefaultValue participant is true until its first SetValue call and false
        /// afterwards; a participant of any other type stays true.
        /// </summary>
        public bool CanEvaluate => ExpressionType != ExpressionType.DefaultValue || !HasEvaluated;

        public int ControlId => _controlId;

        public Expression Expression
        {
            get => _expression;
            set => _expression = value;
        }

        public string ExpressionText => _expressionText;

        public ExpressionType ExpressionType => _expressionType;

        public bool HasEvaluated => _hasEvaluated;

        private void SetHasEvaluated(bool value)
        {
            _hasEvaluated = value;
        }

        public string Name => _fullyQualifiedName;

        public int? OverridingRecordIndexId => _overridingRecordIndexId;

        public ControlScope Scope => _scope;

        /// <summary>
        /// The control whose formula this is, with its design type; null for a formula registered
        /// apart from a control.
        /// </summary>
        public IFormControl Control { get; set; }

        public XControlType ControlType { get; set; }

        public Func<string, object, bool> SetValueAction => _setValueAction;

        /// <summary>
        /// The evaluated flag is set before the callback runs, so it is set even when there is no
        /// callback or the callback returns false; with no callback the result is false.
        /// </summary>
        public bool SetValue(object value)
        {
            SetHasEvaluated(true);
            return SetValueAction?.Invoke(Name, value) ?? false;
        }
    }
}
