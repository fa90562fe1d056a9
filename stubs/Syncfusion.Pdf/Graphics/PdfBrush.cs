// Stand-in for Syncfusion's PDF library: brushes and pens, as PdfSharpCore brushes and pens.
using PdfSharpCore.Drawing;
using Syncfusion.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public abstract class PdfBrush
    {
        internal PdfBrush(Color color)
        {
            Color = XColor.FromArgb(color.A, color.R, color.G, color.B);
        }

        internal XColor Color { get; }

        internal XBrush Brush => new XSolidBrush(Color);
    }

    public class PdfSolidBrush : PdfBrush
    {
        public PdfSolidBrush(Color color)
            : base(color)
        {
        }
    }

    public static class PdfBrushes
    {
        public static PdfBrush Black => new PdfSolidBrush(Color.Black);
        public static PdfBrush Gray => new PdfSolidBrush(Color.Gray);
        public static PdfBrush DarkBlue => new PdfSolidBrush(Color.DarkBlue);
        public static PdfBrush LightGray => new PdfSolidBrush(Color.LightGray);
    }

    public class PdfPen
    {
        public PdfPen(PdfBrush brush, float width)
        {
            Pen = new XPen(brush.Color, width);
        }

        internal XPen Pen { get; }
    }
}
