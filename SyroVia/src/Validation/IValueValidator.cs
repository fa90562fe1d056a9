namespace SyroVia.Validation
{
    /// <summary>
    /// Implementations provode value validation support.
    /// </summary>
    public interface IValueValidator
    {
        /// <summary>
        /// Validate the supplied value. 
        /// </summary>
        /// <param name="value">The serialized value to validate.</param>
        /// <returns>True if the value is validated. False otherwise.</returns>
        bool Validate(
            string value);
    }
}
