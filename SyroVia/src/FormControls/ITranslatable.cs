namespace SyroVia.FormControls
{
    /// <summary>
    /// Interface for FormControls containing specific text that needs to be translated in order to be localised for the user
    /// </summary>
    public interface ITranslatable
    {
        /// <summary>
        /// Sets the translation of the text located in the IFormControl
        /// </summary>
        /// <param name="translatableText">The raw text within the IFormControl</param>
        /// <param name="translation">The translated version of the raw text</param>
        void SetTranslation(
            string translatableText,
            string translation);
    }
}
