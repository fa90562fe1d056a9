/*
 * Pairs an x value of any type with a double y value. Subclasses convert themselves into a
 * labelled ChartDataItem for a chart series.
 */
using SyroVia.FormControls.Charts;

namespace SyroVia.FormControls
{
    public abstract class DataPoint
    {
        public abstract ChartDataItem ToChartDataItem(string seriesLabel);
    }

    public abstract class DataPoint<TXValue> : DataPoint
    {
        private readonly TXValue _x;
        private readonly double _y;

        public DataPoint(TXValue x, double y)
        {
            _x = x;
            _y = y;
        }

        public TXValue X
        {
            get { return _x; }
        }

        public double Y
        {
            get { return _y; }
        }
    }
}
