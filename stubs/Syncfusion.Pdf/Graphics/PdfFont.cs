// Stand-in for Syncfusion's PDF library: PdfFont and PdfStandardFont, drawn with a TrueType font the machine has.
using System.IO;
using PdfSharpCore.Drawing;
using PdfSharpCore.Fonts;
using PdfSharpCore.Pdf;

namespace Syncfusion.Pdf.Graphics
{
    public abstract class PdfFont
    {
        static PdfFont()
        {
            GlobalFontSettings.FontResolver = new SansFontResolver();
        }

        internal PdfFont(float size, PdfFontStyle style)
        {
            var fontStyle = style == PdfFontStyle.Bold ? XFontStyle.Bold : style == PdfFontStyle.Italic ? XFontStyle.Italic : XFontStyle.Regular;
            Font = new XFont(SansFontResolver.FamilyName, size, fontStyle, new XPdfFontOptions(PdfFontEncoding.Unicode));
        }

        internal XFont Font { get; }

        public float Height => (float)Font.GetHeight();
    }

    public class PdfStandardFont : PdfFont
    {
        public PdfStandardFont(PdfFontFamily fontFamily, float size, PdfFontStyle style = PdfFontStyle.Regular)
            : base(size, style)
        {
        }
    }

    public enum PdfFontFamily
    {
        Helvetica
    }

    public enum PdfFontStyle
    {
        Regular,
        Bold,
        Italic
    }

    /// <summary>
    /// The standard Helvetica is drawn with DejaVu Sans (Debian's fonts-dejavu-core), bold from
    /// its bold face and italic slanted by PdfSharpCore.
    /// </summary>
    internal class SansFontResolver : IFontResolver
    {
        internal const string FamilyName = "Helvetica";

        private const string FontFolder = "/usr/share/fonts/truetype/dejavu";

        public string DefaultFontName => FamilyName;

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo(isBold ? "DejaVuSans-Bold" : "DejaVuSans", false, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(Path.Combine(FontFolder, faceName + ".ttf"));
        }
    }
}
