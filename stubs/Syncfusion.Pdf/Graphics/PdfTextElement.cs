// Stand-in for Syncfusion's PDF library: PdfTextElement, text wrapped into a rectangle and carried on to the next page.
using Syncfusion.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public class PdfTextElement
    {
        public PdfTextElement(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
        public PdfBrush Brush { get; set; }
        public PdfFont Font { get; set; }

        /// <summary>
        /// Draws the text in lines as wide as bounds; lines below the bounds or the page go on at
        /// the top of the following page.
        /// </summary>
        public void Draw(PdfPage page, RectangleF bounds, PdfLayoutFormat format)
        {
            var y = bounds.Y;
            foreach (var line in page.Graphics.WrapText(Text, Font, bounds.Width))
            {
                if (y + Font.Height > bounds.Bottom || y + Font.Height > page.Graphics.ClientSize.Height)
                {
                    page = page.Next();
                    y = 0;
                }
                page.Graphics.DrawString(line, Font, Brush, bounds.X, y);
                y += Font.Height;
            }
        }
    }

    public class PdfLayoutFormat
    {
        public PdfLayoutBreakType Break { get; set; }
    }

    public enum PdfLayoutBreakType
    {
        FitPage
    }

    public class PdfStringFormat
    {
        public PdfStringFormat(PdfTextAlignment alignment)
        {
            Alignment = alignment;
        }

        public PdfTextAlignment Alignment { get; set; }
    }

    public enum PdfTextAlignment
    {
        Left
    }
}
