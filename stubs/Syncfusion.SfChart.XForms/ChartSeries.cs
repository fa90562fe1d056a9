// Stand-in for Syncfusion.SfChart.XForms series classes: each holds its items, binding paths and look; nothing drawn.
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    /// <summary>
    /// A plain class in this stub; Syncfusion's series are bindable, so a binding on ItemsSource or
    /// any setting here takes no effect.
    /// </summary>
    public abstract class ChartSeries
    {
        public object ItemsSource { get; set; }

        public string XBindingPath { get; set; }

        public string YBindingPath { get; set; }

        public Color Color { get; set; }

        public string Label { get; set; }

        public double Opacity { get; set; } = 1;

        public bool IsVisibleOnLegend { get; set; }

        public ChartLegendIcon LegendIcon { get; set; }

        public bool EnableAnimation { get; set; }

        public bool EnableDataPointSelection { get; set; }

        public bool EnableTooltip { get; set; }

        public DataTemplate TooltipTemplate { get; set; }

        public ChartDataMarker DataMarker { get; set; }
    }

    public class ChartDataMarker
    {
        public bool ShowLabel { get; set; }

        public bool ShowMarker { get; set; }

        public Color MarkerColor { get; set; }

        public double MarkerWidth { get; set; }

        public double MarkerHeight { get; set; }
    }

    public abstract class CartesianSeries : ChartSeries
    {
        public ChartAxis XAxis { get; set; }

        public ChartAxis YAxis { get; set; }

        public bool IsTransposed { get; set; }
    }

    public abstract class XyDataSeries : CartesianSeries
    {
    }

    public class LineSeries : XyDataSeries
    {
        public double StrokeWidth { get; set; }
    }

    public class FastLineSeries : XyDataSeries
    {
        public double StrokeWidth { get; set; }
    }

    public class SplineSeries : XyDataSeries
    {
        public SplineType SplineType { get; set; }
    }

    public enum SplineType
    {
        Monotonic
    }

    public class BarSeries : XyDataSeries
    {
        public double Width { get; set; }
    }

    public class BubbleSeries : XyDataSeries
    {
    }

    public abstract class RangeSeriesBase : CartesianSeries
    {
        public string High { get; set; }

        public string Low { get; set; }
    }

    public class RangeAreaSeries : RangeSeriesBase
    {
        public Color StrokeColor { get; set; }

        public double StrokeWidth { get; set; }
    }

    public class RangeColumnSeries : RangeSeriesBase
    {
    }

    public abstract class CircularSeries : ChartSeries
    {
        public bool ExplodeOnTouch { get; set; }
    }

    public class PieSeries : CircularSeries
    {
    }

    public class DoughnutSeries : CircularSeries
    {
    }

    public abstract class PolarRadarSeriesBase : ChartSeries
    {
    }

    public class PolarSeries : PolarRadarSeriesBase
    {
    }

    public class RadarSeries : PolarRadarSeriesBase
    {
    }
}
