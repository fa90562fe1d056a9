using Dalrinor.Protobuf;

namespace SyroVia.ViewModels
{
    /// <summary>
    /// Implementations will provide functionalty to convert values between databinding and control databinding.
    /// </summary>
    public interface IFormControlValueConverter
    {
        /// <summary>
        /// Convert a given value from a protobuf value type.
        /// </summary>
        /// <param name="dataType">The protobuf data type of the value to convert.</param>
        /// <param name="value">The protobuf value of the value to convert.</param>
        /// <returns>The converted value.</returns>
        object ConvertFromProtobufValue(
            XDataType dataType,
            string value);

        /// <summary>
        /// Convert a FormControl value to the expected type for use in the control.
        /// </summary>
        /// <remarks>
        /// Controls are bound to an inner control data wrapper.
        /// Control.Text ------[is bound to]------------ControlData.Value.
        /// Logic in here converts from the Control.Text which is always a string; to a suitable value.
        /// 
        /// For example, if the text is "3.14000" and the data type is a Double; it will return a Double of value 3.14.
        /// This allows for js code and other code that's expecting this value to be strong types and work with this control data wrapper in the form.						
        /// </remarks>
        /// <param name="control">The control in which to get the value from.</param>
        /// <param name="controlData">The data we wish to convert the value to.</param>
        /// <param name="keepOriginalTextTypeIfPossible">True to keep the original type of text... rather than converting it into its data type. For example, convert a "1" into a string as "1", rather than an integer:1.</param>
        /// <returns>The converted value.</returns>
        object ConvertToExpectedType(
            XControl control,
            XControlData controlData,
            bool keepOriginalTextTypeIfPossible,
            bool useValue);
    }
}
