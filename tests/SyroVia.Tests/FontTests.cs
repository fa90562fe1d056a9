/*
 * Checks that an icon name resolves through the registered Font Awesome maps to a glyph and font
 * family, and that an unknown name leaves both null rather than throwing.
 */
using WELTEDEX.MobileToolkit.Controls;
using WELTEDEX.MobileToolkit.Fonts;
using Xunit;

namespace SyroVia.Tests
{
    public class FontTests
    {
        /// <summary>
        /// xUnit builds the class anew for each test, so the fonts are registered before every
        /// test.
        /// </summary>
        public FontTests()
        {
            // As App's constructor registers them.
            FontRegistry.RegisterFonts(new[] { FontAwesomeSolid.Font, FontAwesomeRegular.Font });
        }

        [Fact]
        public void MenuIconNameResolvesToItsCodePoint()
        {
            var icon = new IconImageSource { Name = "fa-solid-home" };

            Assert.Equal("\uf015", icon.Glyph);
            Assert.Equal("fas", icon.FontFamily);
        }

        [Fact]
        public void NameMissingFromTheMapLeavesTheGlyphBlank()
        {
            // A Font Awesome 6 name; the map holds Font Awesome 5 names (fa-cog).
            var icon = new IconImageSource { Name = "fa-solid-gear" };

            Assert.Null(icon.Glyph);
            Assert.Null(icon.FontFamily);
        }
    }
}
