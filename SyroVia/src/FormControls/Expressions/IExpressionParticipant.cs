using Expressive;

namespace SyroVia.FormControls.Expressions
{
    /// <summary>
    /// Allow objects to be tracked as expression state participants
    /// </summary>
    public interface IExpressionParticipant
    {
        /// <summary>
        /// An expression to apply to the control state.
        /// </summary>
        Expression Expression { get; }

        /// <summary>
        /// A name helping other expression users to identify the control.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Set the value within the client (the system of logic the expression is being used)
        /// </summary>
        /// <param name="value">A value which may be required.</param>
        /// <returns>True if the value changed, false otherwise.</returns>
        bool SetValue(
            object value);
    }
}
