// Stand-in for Syncfusion's PDF library: PdfGraphics, drawing on a page's client area with PdfSharpCore.
using System.Collections.Generic;
using PdfSharpCore.Drawing;
using Syncfusion.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public class PdfGraphics
    {
        /// <summary>
        /// The page margin on every side; drawing positions are taken from the top left of the
        /// area inside it.
        /// </summary>
        private const float Margin = 40;

        private readonly PdfSharpCore.Pdf.PdfPage _page;
        private XGraphics _graphics;

        internal PdfGraphics(PdfSharpCore.Pdf.PdfPage page)
        {
            _page = page;
        }

        public SizeF ClientSize => new SizeF((float)_page.Width.Point - 2 * Margin, (float)_page.Height.Point - 2 * Margin);

        private XGraphics Canvas
        {
            get
            {
                if (_graphics == null)
                {
                    _graphics = XGraphics.FromPdfPage(_page);
                    _graphics.TranslateTransform(Margin, Margin);
                }
                return _graphics;
            }
        }

        public void DrawImage(PdfImage image, PointF point, SizeF size)
        {
            Canvas.DrawImage(image.Image, point.X, point.Y, size.Width, size.Height);
        }

        public void DrawRectangle(PdfPen pen, RectangleF rectangle)
        {
            Canvas.DrawRectangle(pen.Pen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        public void DrawString(string s, PdfFont font, PdfBrush brush, PointF point)
        {
            DrawString(s, font, brush, point.X, point.Y);
        }

        public void DrawString(string s, PdfFont font, PdfBrush brush, float x, float y)
        {
            Canvas.DrawString(s, font.Font, brush.Brush, x, y, XStringFormats.TopLeft);
        }

        internal void FillRectangle(PdfBrush brush, RectangleF rectangle)
        {
            Canvas.DrawRectangle(brush.Brush, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        /// <summary>
        /// Splits text into lines no wider than width, breaking at spaces and line breaks; a
        /// word wider than width gets a line of its own.
        /// </summary>
        internal IList<string> WrapText(string text, PdfFont font, float width)
        {
            var lines = new List<string>();
            foreach (var paragraph in (text ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
            {
                var line = string.Empty;
                foreach (var word in paragraph.Split(' '))
                {
                    var candidate = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && Canvas.MeasureString(candidate, font.Font).Width > width)
                    {
                        lines.Add(line);
                        candidate = word;
                    }
                    line = candidate;
                }
                lines.Add(line);
            }
            return lines;
        }

        internal void End()
        {
            _graphics?.Dispose();
            _graphics = null;
        }
    }
}
