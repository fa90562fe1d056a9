using System.Collections.Generic;

namespace WELTEDEX.MobileToolkit.Fonts
{
    /// <summary>
    /// Class implementation for the FontAwesomeFree.Regular font. No Regular glyph mappings are held, so its map is empty.
    /// </summary>
    internal sealed class FontAwesomeRegularImplementation : GeneratedFont
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public FontAwesomeRegularImplementation() : base()
        {
            Alias = "far";
            FontFileName = "fa-regular-400.ttf";
            Prefix = "fa";
            _mappings = new Dictionary<string, string>();
        }
    }
}
