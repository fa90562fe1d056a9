// Stand-in for Syncfusion.SfChart.XForms.ChartLegend and its label style.
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public class ChartLegend
    {
        public LegendPlacement DockPosition { get; set; }

        public bool ToggleSeriesVisibility { get; set; }

        public ChartLegendOverflowMode OverflowMode { get; set; }

        public bool IsVisible { get; set; }

        public double IconWidth { get; set; }

        public double IconHeight { get; set; }

        public ChartLegendLabelStyle LabelStyle { get; } = new ChartLegendLabelStyle();
    }

    public class ChartLegendLabelStyle
    {
        public Color TextColor { get; set; }
    }

    public enum LegendPlacement
    {
        Bottom
    }

    public enum ChartLegendOverflowMode
    {
        Scroll
    }

    public enum ChartLegendIcon
    {
        SeriesType,
        Circle
    }
}
