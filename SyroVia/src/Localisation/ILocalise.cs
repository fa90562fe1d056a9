using System.Globalization;

namespace SyroVia.Localisation
{
    /// <summary>
    /// Implementations can support culture specific display needs.
    /// </summary>
    public interface ILocalise
    {
        /// <summary>
        /// Allow retrieval of the current culture info
        /// </summary>
        CultureInfo GetCurrentCultureInfo();

        /// <summary>
        /// Allow setting of the culture info
        /// </summary>
        void SetLocale(CultureInfo ci);
    }
}
