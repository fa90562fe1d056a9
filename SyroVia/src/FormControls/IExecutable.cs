namespace SyroVia.FormControls
{
    /// <summary>
    /// FormControls can implement this interface to be disabled and enabled via expression.
    /// </summary>
    internal interface IExecutable
    {
        /// <summary>
        /// Expressions set this. False disables the control and true enables it.
        /// </summary>
        bool IsEnabled { get; set; }
    }
}
