using System;
using System.Collections.Generic;
using Dalrinor.Protobuf;
using SyroVia.FormControls;
using SyroVia.FormControls.Expressions;

namespace SyroVia.FormControls.Expressions
{
    /// <summary>
    /// Manages expression behaviour on FormControl initialisation, changes to FormControl content and
    /// the collection of FormControl state.
    /// </summary>
    internal interface IExpressionManager : IControlValueChangedHandler
    {
        /// <summary>
        /// Evaluates one expression within the given control scope and returns its result as
        /// TValueType. The same expression may give different results in different scopes, because
        /// SetScopedValue sets variables per scope. recordIndexId may be null, as with the nullable
        /// record index Id taken by the registration methods.
        /// </summary>
        TValueType Evaluate<TValueType>(
            string expressionIdentifier,
            ControlScope controlScope,
            int? recordIndexId);

        /// <summary>
        /// Evaluates every expression whose identifier is in the set, unlike
        /// EvaluateExpressionsForScope, which works by scope. A HashSet holds each identifier only
        /// once, so an expression named several times by the caller is listed once.
        /// </summary>
        void EvaluateExpressions(
            HashSet<string> evaluableExpressionIdentifiers);

        /// <summary>
        /// Evaluates expressions for the FormControls in a particular scope.
        /// </summary>
        /// <param name="scope">The scope for which to evaluate the expions.</param>
        void EvaluateExpressionsForScope(
            ControlScope scope);

        /// <summary>
        /// Get the dependencies of an expression
        /// </summary>
        /// <param name="expressionName">The name or alias of the expression</param>
        IReadOnlyCollection<string> GetDependencies(
            string expressionName);

        /// <summary>
        /// Extract expressions from the control design and register them with the expression manager for subsequent management and evaluation.
        /// </summary>
        /// <param name="collectedDependencies">Parent collection of scoped control dependencies to which to append those from within this control.</param>
        /// <param name="controlDesign">The design of the control, which may include Expressions to cater for behaviour.</param>
        /// <param name="formControl">The control itself, so the expression can be isolated to this control and controlled.</param>
        /// <param name="controlState">The state of the control (maintaining the tablet location reference etc. if applicable)</param>
        /// <param name="scope">The scope of the control</param>
        /// <param name="recordIndexId">The record index Id of the control (used for prefetching of data). May be null.</param>
        void RegisterControlExpressions(
            IDictionary<string, IList<string>> collectedDependencies,
            XControl controlDesign,
            IFormControl formControl,
            ControlState controlState,
            ControlScope scope,
            int? recordIndexId);

        /// <summary>
        /// Register an expression to be used to set the Appearance of a control.
        /// </summary>
        /// <param name="id">The design Id of the expression (allows access to ValueType and Script)</param>
        /// <param name="expressionName">The name of the expression (the expression can be explicitly reference by other expressions)</param>
        /// <param name="expressionScript">The script of the expression.</param>
        /// <param name="evaluationAction">The appearance logic to apply based on the value of the evaluated expression.</param>
        /// <param name="dependencies">The list of dependencies this expression has.</param>
        /// <param name="scope">The scope of the control.</param>
        /// <param name="recordIndexId">The record index Id of the control (used for prefetching of data). May be null.</param>
        void RegisterAppearanceExpression(
            int id,
            string expressionName,
            string expressionScript,
            Func<string, object, bool> evaluationAction,
            IDictionary<string, IList<string>> dependencies,
            ControlScope scope,
            int? recordIndexId);

        /// <summary>
        /// Register an expression to be used to set a specific aspect of a control.
        /// </summary>
        /// <param name="id">The design Id of the expression (allows access to ValueType and Script).</param>
        /// <param name="expressionName">The name of the expression (the expression can be explicitly reference by other expressions).</param>
        /// <param name="expressionScript">The script of the expression.</param>
        /// <param name="evaluationAction">Action to apply behaviour based on the value of the evaluated expression.</param>
        /// <param name="dependencies">The list of dependencies this expression has.</param>
        /// <param name="expressionType">The type of expression to register.</param>
        /// <param name="scope">The control scope.</param>
        /// <param name="recordIndexId">The record index Id of the control (used for prefetching of data).</param>
        void RegisterExpression(
            int id, string expressionName,
            string expressionScript,
            Func<string, object, bool> evaluationAction,
            IDictionary<string, IList<string>> dependencies,
            ExpressionType expressionType,
            ControlScope scope,
            int? recordIndexId);

        /// <summary>
        /// Set the value of a named non-control variable
        /// </summary>
        /// <remarks>
        /// For example, if a view is launched with a RecordIndexId navigation parameter, the RecordIndexId value may be set
        /// as an external value.
        /// </remarks>
        /// <param name="variableName">The name of the variable to set</param>
        /// <param name="value">The value to set on the variable</param>
        void SetExternalValue(
            string variableName,
            object value);

        /// <summary>
        /// Will set the value of a control within a particular scope (will set a value in essence external to the control itself; the context of the expression manager)
        /// </summary>
        /// <param name="controlScope">The specific control scope for which the variable to set</param>
        /// <param name="variableName">The variable name (as found in the expression)</param>
        /// <param name="value">The value to set</param>
        void SetScopedValue(
            ControlScope controlScope,
            string variableName,
            object value);
    }
}
