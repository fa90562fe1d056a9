namespace SyroVia.FormControls
{
    /// <summary>
    /// Controls can implement this interface to take advantage of common logic to set their
    /// values. For example, SetValyue might be passed a decimal value; whereas the control itself
    /// usually holds its value as a string. The implementation of SetValue will convert the value
    /// to the string representation and then set the control.
    /// </summary>
    internal interface IControlValueSetter
    {
        /// <summary>
        /// Set the control value from a given source. The source object may not be of the same type
        /// as the control accepts.
        /// </summary>
        /// <param name="controlName">The Id of the control</param>
        /// <param name="controlScope">The scope for which to set the value</param>
        /// <param name="value">The value to set, which may not be of the matching type... in which case
        /// it will be converted by the control itself.</param>
        void SetValue(
            string controlName,
            ControlScope controlScope,
            object value);
    }
}
