/*
 * Adapts a numeric x/y point into a chart item for a named series.
 */
using SyroVia.FormControls.Charts;

namespace SyroVia.FormControls
{
    public class NumericalDataPoint : DataPoint<double>
    {
        public NumericalDataPoint(double x, double y)
            : base(x, y)
        {

        }

        /// <summary>
        /// X fills both the numeric x value and the label via default ToString, so 2.5 is labelled
        /// "2.5" under a culture using ".".
        /// </summary>
        public override ChartDataItem ToChartDataItem(string seriesLabel)
        {
            return new ChartDataItem
            {
                XValue = X,
                Label = X.ToString(),
                SeriesLabel = seriesLabel,
                YValue = Y
            };
        }
    }
}
