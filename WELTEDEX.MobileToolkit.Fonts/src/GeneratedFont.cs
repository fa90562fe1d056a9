using System.Collections.Generic;

namespace WELTEDEX.MobileToolkit.Fonts
{
    /// <summary>
    /// Base class of the generated font classes: the font file, its alias and the glyph names mapped to code points.
    /// </summary>
    public abstract class GeneratedFont
    {
        protected Dictionary<string, string> _mappings;

        protected GeneratedFont()
        {
        }

        public string Alias { get; protected set; }

        public string FontFileName { get; protected set; }

        public string Prefix { get; protected set; }

        /// <summary>
        /// Looks up a glyph by its full key, for example "fa-home".
        /// </summary>
        public bool TryGetGlyph(string key, out string glyph)
        {
            glyph = null;
            return key != null && _mappings != null && _mappings.TryGetValue(key, out glyph);
        }
    }
}
