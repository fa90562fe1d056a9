namespace SyroVia.FormControls
{
    /// <summary>
    /// FormControls can implement this interface to be enabled and disabled via an expression.
    /// </summary>
    internal interface IEditable
    {
        /// <summary>
        /// A value indicating whether the control can be edited.
        /// </summary>
        bool IsEnabled { get; set; }
    }
}
