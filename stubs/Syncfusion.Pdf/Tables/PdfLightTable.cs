// Stand-in for Syncfusion's PDF library: PdfLightTable, rows of text drawn as a grid of cells.
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Tables
{
    public class PdfLightTable
    {
        private const float CellPadding = 1.5f;

        public PdfLightTableDataSourceType DataSourceType { get; set; }
        public PdfLightTableStyle Style { get; } = new PdfLightTableStyle();
        public List<PdfColumn> Columns { get; } = new List<PdfColumn>();
        public List<object[]> Rows { get; } = new List<object[]>();

        /// <summary>
        /// Draws the header (when shown) and the rows from location down, each cell's text wrapped
        /// to its column width; a row that does not fit under the page goes on at the top of the
        /// following page.
        /// </summary>
        public void Draw(PdfPage page, PointF location)
        {
            var y = location.Y;
            if (Style.ShowHeader)
            {
                var header = Style.HeaderStyle ?? new PdfCellStyle();
                y = DrawRow(ref page, location.X, y, Columns.Select(c => (object)c.ColumnName).ToArray(), header.Font ?? Style.DefaultFont, header.BackgroundBrush);
            }

            foreach (var row in Rows)
                y = DrawRow(ref page, location.X, y, row, Style.DefaultFont, null);
        }

        private float DrawRow(ref PdfPage page, float x, float y, object[] values, PdfFont font, PdfBrush background)
        {
            var graphics = page.Graphics;
            var cells = Columns.Select((c, i) => graphics.WrapText(i < values.Length ? values[i]?.ToString() : string.Empty, font, c.Width - 2 * CellPadding)).ToList();
            var height = cells.Max(lines => lines.Count) * font.Height + 2 * CellPadding;
            if (y + height > page.Graphics.ClientSize.Height && y > 0)
            {
                page = page.Next();
                y = 0;
            }

            for (var i = 0; i < Columns.Count; i++)
            {
                var cell = new RectangleF(x, y, Columns[i].Width, height);
                if (background != null)
                    page.Graphics.FillRectangle(background, cell);
                page.Graphics.DrawRectangle(Style.BorderPen, cell);
                for (var line = 0; line < cells[i].Count; line++)
                    page.Graphics.DrawString(cells[i][line], font, PdfBrushes.Black, x + CellPadding, y + CellPadding + line * font.Height);
                x += Columns[i].Width;
            }
            return y + height;
        }
    }

    public enum PdfLightTableDataSourceType
    {
        TableDirect
    }

    public class PdfLightTableStyle
    {
        public PdfCellStyle HeaderStyle { get; set; }
        public bool ShowHeader { get; set; }

        internal PdfFont DefaultFont { get; } = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
        internal PdfPen BorderPen { get; } = new PdfPen(PdfBrushes.Black, 0.5f);
    }

    public class PdfCellStyle
    {
        public PdfBrush BackgroundBrush { get; set; }
        public PdfFont Font { get; set; }
    }

    public class PdfColumn
    {
        public PdfColumn(string columnName)
        {
            ColumnName = columnName;
        }

        public string ColumnName { get; set; }
        public float Width { get; set; }
        /// <summary>
        /// Kept but never read: cells are always drawn left-aligned here, whereas Syncfusion
        /// applies the column's format.
        /// </summary>
        public PdfStringFormat StringFormat { get; set; }
    }
}
