/*
 * Builds a risk report as a PDF in memory from a CompassModel, three lists of complication risks
 * and three summary figures. The constructor keeps sorted copies of the lists. CreatePdf then
 * draws the logo, a patient-label box and the procedure line, replaces complication descriptions
 * with localized text, and calls RenderComplicationGroup once for each list and once for the
 * summary. The document, page, graphics, fonts and the currentX/currentY cursor are shared state:
 * CreatePdf sets them up first, and each render step draws at the cursor and then moves it down.
 * Each caption falls back to built-in English text when the model's string is null or blank.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using SyroVia.Common;
using SyroVia.Controls.Compass;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Tables;
using SyncRectF = Syncfusion.Drawing.RectangleF;

namespace SyroVia.Compass
{
    internal class CompassPdfGenerator
    {
        /// <summary>
        /// Fallback footer text, used when the model's Footer string is null or only whitespace; it
        /// is built once for the class.
        /// </summary>
        private static readonly string DefaultFooterText = string.Concat("Default footer text ", string.Format("{0}", 0.2f), ".");

        /// <summary>
        /// Source of the logo, the procedure name and every localized caption in textStrings.
        /// </summary>
        private readonly CompassModel compass;
        /// <summary>
        /// Each list holds the complications sorted with the highest RiskPercentage first.
        /// </summary>
        private readonly IList<CompassComplicationRisk> generalComplications;
        private readonly IList<CompassComplicationRisk> specificComplications;
        private readonly IList<CompassComplicationRisk> lateComplications;
        /// <summary>
        /// Summary values shown as extra rows after the three groups. The length of stay is printed
        /// as whole days, not as a percentage.
        /// </summary>
        private readonly double overallRiskOfComplications;
        private readonly double overallRiskOfDeath;
        private readonly double estimatedLengthOfStay;

        /// <summary>
        /// Drawing targets, all replaced by CreatePdf. currentPage and graphics change together
        /// when the footer needs a new page.
        /// </summary>
        private PdfDocument document;
        private PdfPage currentPage;
        private PdfGraphics graphics;

        private PdfFont mainFont;
        private PdfFont boldFont;
        private PdfFont titleFont;
        private PdfFont subTitleFont;
        private PdfFont italicsFont;
        private PdfFont italicsSmallFont;
        private PdfFont pageTitleFont;

        /// <summary>
        /// Drawing cursor in points from the top-left of the page. Each section reads it and then
        /// moves it down.
        /// </summary>
        private float currentX = 0;
        private float currentY = 0;

        /// <summary>
        /// The lists must not be null, because LINQ's OrderByDescending throws on a null source.
        /// The sort is stable, so risks with equal percentages keep the caller's order.
        /// </summary>
        public CompassPdfGenerator(
            CompassModel compass,
            IList<CompassComplicationRisk> generalComplications,
            IList<CompassComplicationRisk> specificComplications,
            IList<CompassComplicationRisk> lateComplications,
            double overallRiskOfComplications,
            double overallRiskOfDeath,
            double estimatedLengthOfStay)
        {
            this.compass = compass;
            this.generalComplications = generalComplications.OrderByDescending(c => c.RiskPercentage).ToList();
            this.specificComplications = specificComplications.OrderByDescending(c => c.RiskPercentage).ToList();
            this.lateComplications = lateComplications.OrderByDescending(c => c.RiskPercentage).ToList();
            this.overallRiskOfComplications = overallRiskOfComplications;
            this.overallRiskOfDeath = overallRiskOfDeath;
            this.estimatedLengthOfStay = estimatedLengthOfStay;
        }

        /// <summary>
        /// Resets the document, fonts and cursor, then draws top to bottom and returns the saved
        /// PDF in a new MemoryStream that the caller owns.
        /// </summary>
        public Stream CreatePdf()
        {
            document = new PdfDocument();

            mainFont = new PdfStandardFont(PdfFontFamily.Helvetica, 10, PdfFontStyle.Regular);
            boldFont = new PdfStandardFont(PdfFontFamily.Helvetica, 10, PdfFontStyle.Bold);
            titleFont = new PdfStandardFont(PdfFontFamily.Helvetica, 12);
            italicsFont = new PdfStandardFont(PdfFontFamily.Helvetica, 10, PdfFontStyle.Italic);
            italicsSmallFont = new PdfStandardFont(PdfFontFamily.Helvetica, 8, PdfFontStyle.Italic);
            pageTitleFont = new PdfStandardFont(PdfFontFamily.Helvetica, 20, PdfFontStyle.Bold);
            subTitleFont = new PdfStandardFont(PdfFontFamily.Helvetica, 14, PdfFontStyle.Bold);

            currentPage = document.Pages.Add();
            graphics = currentPage.Graphics;
            currentX = 0;
            currentY = 0;

            // The logo is drawn scaled to 150 by 80 points at the top-left corner, and the cursor
            // moves below it. Without a logo the cursor stays at 0.
            if (compass.Logo != null)
            {
                using (var bitmap = new PdfBitmap(compass.Logo))
                {
                    graphics.DrawImage(bitmap, new Syncfusion.Drawing.PointF(currentX, currentY), new Syncfusion.Drawing.SizeF(150, 80));
                    currentY += 80;
                }
            }

            // The patient-label box is fixed at x 210, y 0, whether or not a logo was drawn.
            var pen = new PdfPen(PdfBrushes.Gray, 1);
            var rectangle = new SyncRectF(210, 0, 300, 70);
            graphics.DrawRectangle(pen, rectangle);

            // A whitespace-only StickLabel counts as blank because of Trim, so the default caption
            // is shown.
            graphics.DrawString(
                compass.textStrings.StickLabel == null || compass.textStrings.StickLabel.Trim() == string.Empty ? "Patient Label" : compass.textStrings.StickLabel,
                boldFont,
                PdfBrushes.DarkBlue,
                new Syncfusion.Drawing.PointF(215, 0)
                );

            // The procedure line lands at y 120 after a logo, or at y 40 without one.
            currentY += 40;

            // The model's format string receives the procedure as {0}, for example "Procedure:
            // {0}" with "Hip replacement" gives "Procedure: Hip replacement".
            graphics.DrawString(
                    string.Format(compass.textStrings.ProcedureTextFmt == null || compass.textStrings.ProcedureTextFmt.Trim() == string.Empty ? "Procedure: {0}" : compass.textStrings.ProcedureTextFmt, compass.Procedure),
                    boldFont,
                    PdfBrushes.Black,
                    new Syncfusion.Drawing.PointF(currentX + 20, currentY)
                );

            currentY += 20;

            // Each description that matches a key in textStrings.complications is replaced with
            // that entry's value, and when keys repeat the first match wins. The risk objects are
            // shared with the caller's lists, so the caller also sees the new text.
            foreach (var comp in generalComplications)
            {
                if (compass.textStrings.complications.Any(c => c.Key == comp.Description))
                {
                    var kv = compass.textStrings.complications.First(c => c.Key == comp.Description);
                    comp.Description = kv.Value.ToString();
                }
            }

            foreach (var comp in specificComplications)
            {
                if (compass.textStrings.complications.Any(c => c.Key == comp.Description))
                {
                    var kv = compass.textStrings.complications.First(c => c.Key == comp.Description);
                    comp.Description = kv.Value.ToString();
                }
            }

            foreach (var comp in lateComplications)
            {
                if (compass.textStrings.complications.Any(c => c.Key == comp.Description))
                {
                    var kv = compass.textStrings.complications.First(c => c.Key == comp.Description);
                    comp.Description = kv.Value.ToString();
                }
            }

            // Groups with no items are skipped inside RenderComplicationGroup, but the 20-point
            // gap after each call is still added.
            RenderComplicationGroup(generalComplications, compass.textStrings.GeneralComplications == null || compass.textStrings.GeneralComplications.Trim() == string.Empty ? "General Complications" : compass.textStrings.GeneralComplications, false);
            currentY += 20;
            RenderComplicationGroup(specificComplications, compass.textStrings.SpecificComplications == null || compass.textStrings.SpecificComplications.Trim() == string.Empty ? "Specific Complications" : compass.textStrings.SpecificComplications, false);
            currentY += 20;
            RenderComplicationGroup(lateComplications, compass.textStrings.LateComplications == null || compass.textStrings.LateComplications.Trim() == string.Empty ?  "Major Late Complications" : compass.textStrings.LateComplications, false);
            currentY += 20;

            // The summary is built as risk rows so the same table code draws it.
            // RenderComplicationGroup tells the length-of-stay row apart by its description.
            var summary = new List<CompassComplicationRisk>
            {
                new CompassComplicationRisk { Description = compass.textStrings.OverallRiskOfComplications == null || compass.textStrings.OverallRiskOfComplications.Trim() == string.Empty ? "Overall Risk of Complications" : compass.textStrings.OverallRiskOfComplications, RiskPercentage = overallRiskOfComplications },
                new CompassComplicationRisk { Description = compass.textStrings.OverallRiskOfDeath == null || compass.textStrings.OverallRiskOfDeath.Trim() == string.Empty ? "Overall Risk of Death" : compass.textStrings.OverallRiskOfDeath, RiskPercentage = overallRiskOfDeath },
                new CompassComplicationRisk { Description = compass.textStrings.EstimatedLengthOfStay == null || compass.textStrings.EstimatedLengthOfStay.Trim() == string.Empty ? "Estimated Length of Stay" : compass.textStrings.EstimatedLengthOfStay, RiskPercentage = estimatedLengthOfStay },
            };

            // A null label produces a summary table with no header row.
            RenderComplicationGroup(summary, null, false);

            // The footer is placed 300 points below the last table, whatever the table heights
            // were, or at the top of a new page when that would run past the bottom of this one.
            currentY += 300;
            if (currentY + 30 + italicsSmallFont.Height > graphics.ClientSize.Height)
            {
                currentPage = document.Pages.Add();
                graphics = currentPage.Graphics;
                currentY = 0;
            }

            // The footer goes through PdfTextElement so that long text wraps within the page
            // width.
            var textElement = new PdfTextElement(
                compass.textStrings.Footer == null || compass.textStrings.Footer.Trim() == string.Empty ? DefaultFooterText : compass.textStrings.Footer
                );

            textElement.Brush = new PdfSolidBrush(Syncfusion.Drawing.Color.Black);
            textElement.Font = italicsSmallFont;

            var format = new PdfLayoutFormat();
            // FitPage lets the footer continue onto following pages instead of being cut off.
            format.Break = PdfLayoutBreakType.FitPage;

            // The layout area starts at the cursor and is as large as the whole client area. The
            // page bottom limits the text, and FitPage handles any overflow.
            var rect = new SyncRectF(new Syncfusion.Drawing.PointF(currentX, currentY), graphics.ClientSize);
            textElement.Draw(currentPage, rect, format);

            currentY += 30;
            graphics.DrawString(compass.textStrings.C2Ai == null || compass.textStrings.C2Ai.Trim() == string.Empty ? "©CC2AI 2021 Empowering Clinicians to be more efficient, consistent, and accurate in the delivery of Informed Consent." : compass.textStrings.C2Ai, italicsSmallFont, PdfBrushes.Black, currentX, currentY);

            // After the document is saved it is closed, so the stream holds the only copy of the
            // output.
            var stream = new MemoryStream();
            document.Save(stream);
            document.Close(true);

            // The logo is the model's; it is rewound, not disposed, once the document is saved, so
            // another CreatePdf for the same model draws it again.
            if (compass.Logo != null)
                compass.Logo.Seek(0, SeekOrigin.Begin);

            return stream;
        }

        /// <summary>
        /// Draws one two-column table of descriptions and values at the cursor, indented by 20
        /// points, then moves the cursor down. When nextPage is true the table is drawn on a new
        /// page, but every call in CreatePdf passes false.
        /// </summary>
        private void RenderComplicationGroup(IList<CompassComplicationRisk> complications, string label, bool nextPage)
        {
            if (!complications.Any())
                return;

            if (nextPage)
                currentPage = document.Pages.Add();

            var grid = new PdfLightTable();

            // The regular font is created again here but is not assigned to the table style. Only
            // the header uses boldFont.
            mainFont = new PdfStandardFont(PdfFontFamily.Helvetica, 10, PdfFontStyle.Regular);

            grid.DataSourceType = PdfLightTableDataSourceType.TableDirect;
            grid.Style.HeaderStyle = new PdfCellStyle();
            grid.Style.HeaderStyle.BackgroundBrush = PdfBrushes.LightGray;
            grid.Style.HeaderStyle.Font = boldFont;

            var columns = grid.Columns;

            // The header row is shown only when HasContent accepts the label. The label is also
            // the first column's caption.
            grid.Style.ShowHeader = label.HasContent();

            // The column widths add up to 440 points, 400 for the description and 40 for the
            // value.
            var col1 = new PdfColumn(label.HasContent() ? label : string.Empty)
            {
                Width = 400,
                ColumnName = label,
                StringFormat = new PdfStringFormat(PdfTextAlignment.Left)
            };
            columns.Add(col1);

            var riskLabel = compass.textStrings.Risk == null || compass.textStrings.Risk.Trim() == string.Empty ? "Risk" : compass.textStrings.Risk;

            var col2 = new PdfColumn(riskLabel)
            {
                ColumnName = riskLabel,
                Width = 40,
                StringFormat = new PdfStringFormat(PdfTextAlignment.Left)
            };
            columns.Add(col2);

            var iColSize = 0;

            foreach (var compli in complications)
            {
                // This check has no Trim, unlike the caption choice for the summary row.
                var estStayLabel = compass.textStrings.EstimatedLengthOfStay == null || compass.textStrings.EstimatedLengthOfStay == string.Empty ? "Estimated Length of Stay" : compass.textStrings.EstimatedLengthOfStay;
                // A row whose description equals the length-of-stay caption is printed in days and
                // not as a percentage.
                if (compli.Description == estStayLabel)
                {
                    var daysLabel = compass.textStrings.Days == null || compass.textStrings.Days == string.Empty ? "Days" : compass.textStrings.Days;
                    // The cast truncates the value, so 3.7 becomes "3 Days". The leading space
                    // pads the description away from the cell border.
                    grid.Rows.Add(new object[] { " " + compli.Description, $"{(int)compli.RiskPercentage} {daysLabel}" });
                }
                else
                {
                    // The percentage uses default double formatting, so 12.5 prints as "12.5%".
                    grid.Rows.Add(new object[] { " " + compli.Description, $"{compli.RiskPercentage}%" });
                }

                // The cursor advance is estimated at 12 points per data row instead of being
                // measured from the drawn table. The header row is not counted.
                iColSize += 12;
            }

            grid.Draw(currentPage, new Syncfusion.Drawing.PointF(currentX + 20, currentY));
            currentY += iColSize;
        }
    }
}
