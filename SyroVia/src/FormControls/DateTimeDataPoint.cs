/*
 * A chart data point with a DateTime X value that turns itself into a chart item for a named
 * series.
 */
using System;
using Syncfusion.SfChart.XForms;

namespace SyroVia.FormControls
{
    public class DateTimeDataPoint : DataPoint<DateTime>
    {
        public DateTimeDataPoint(DateTime x, double y) : base(x, y)
        {
        }
        /// <summary>
        /// X fills both the local date-time and the label, using its default string form.
        /// </summary>
        public override Charts.ChartDataItem ToChartDataItem(string seriesLabel)
        {
            return new Charts.ChartDataItem
            {
                DateTimeLocal = X,
                Label = X.ToString(),
                SeriesLabel = seriesLabel,
                YValue = Y
            };
        }
    }
}
