// Stand-in for Syncfusion.SfChart.XForms axes: plain range and label settings.
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    /// <summary>
    /// A plain class in this stub, where Syncfusion's axes are bindable.
    /// </summary>
    public abstract class ChartAxis
    {
        public ChartAxisLabelStyle LabelStyle { get; } = new ChartAxisLabelStyle();

        public bool ShowTrackballInfo { get; set; }
    }

    public class ChartAxisLabelStyle
    {
        public Color TextColor { get; set; }

        public string LabelFormat { get; set; }
    }

    public class NumericalAxis : ChartAxis
    {
        public NumericalPadding RangePadding { get; set; }

        public bool EnableAutoIntervalOnZooming { get; set; }

        public double? Minimum { get; set; }

        public double? Maximum { get; set; }
    }

    public class DateTimeAxis : ChartAxis
    {
        public DateTimeRangePadding RangePadding { get; set; }
    }

    public enum NumericalPadding
    {
        Round
    }

    public enum DateTimeRangePadding
    {
        Round
    }
}
