namespace SyroVia.FormControls.Controllers
{
    /// <summary>
    /// An interface that provides methods for localising controls
    /// </summary>
    public interface ILanguageController
    {
        /// <summary>
        /// Registers an instance of an ITranslatable with a language controller
        /// </summary>
        /// <param name="translatable">The object to be translated</param>
        /// <param name="translatableText">The raw text to be translated</param>
        void Register(
            ITranslatable translatable,
            string translatableText);
    }
}
