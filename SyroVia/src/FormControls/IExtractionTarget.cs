namespace SyroVia.FormControls
{
    /// <summary>
    /// FormControls that can be the target of a data extract should implement this interface.
    /// </summary>
    public interface IExtractionTarget : IFormControl
    {
        /// <summary>
        /// Set the value of the control from the media scan
        /// </summary>
        /// <param name="value">Value to set on the control</param>
        /// <param name="suppressUpdates">True to suppress updates to subscribed controls</param>
        /// <returns>A value to set back to the document control</returns>
        object SetValue(
            object value,
            bool suppressUpdates);
    }
}
