using System.Collections.Generic;
using System.IO;

namespace WELTEDEX.MobileToolkit.Fonts
{
    /// <summary>
    /// The registered fonts, keyed by style name: the font file name without its weight, for example "fa-solid" for
    /// "fa-solid-900.ttf". An icon name is the style name, a hyphen and the glyph name, for example "fa-solid-home".
    /// </summary>
    public static class FontRegistry
    {
        private static readonly Dictionary<string, GeneratedFont> _fonts = new Dictionary<string, GeneratedFont>();

        public static void RegisterFonts(IEnumerable<GeneratedFont> fonts)
        {
            foreach (var font in fonts)
            {
                var fileName = Path.GetFileNameWithoutExtension(font.FontFileName);
                _fonts[fileName.Substring(0, fileName.LastIndexOf('-'))] = font;
            }
        }

        /// <summary>
        /// Finds the font family (the font's alias) and glyph for an icon name such as "fa-solid-home".
        /// </summary>
        public static bool TryGetGlyph(string name, out string fontFamily, out string glyph)
        {
            fontFamily = null;
            glyph = null;

            foreach (var style in _fonts)
            {
                if (name != null && name.StartsWith(style.Key + "-")
                    && style.Value.TryGetGlyph(style.Value.Prefix + name.Substring(style.Key.Length), out glyph))
                {
                    fontFamily = style.Value.Alias;
                    return true;
                }
            }

            return false;
        }
    }
}
