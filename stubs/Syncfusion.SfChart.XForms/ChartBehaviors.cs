// Stand-in for Syncfusion.SfChart.XForms chart behaviours (zoom/pan, tooltip) and colour model: plain settings.
namespace Syncfusion.SfChart.XForms
{
    public abstract class ChartBehavior
    {
    }

    public class ChartZoomPanBehavior : ChartBehavior
    {
        public ZoomMode ZoomMode { get; set; }

        public bool EnableZooming { get; set; }

        public bool EnablePanning { get; set; }

        public bool EnableDirectionalZooming { get; set; }

        public bool EnableSelectionZooming { get; set; }
    }

    public class ChartTooltipBehavior : ChartBehavior
    {
        public int Duration { get; set; }
    }

    public enum ZoomMode
    {
        XY
    }

    public class ChartColorModel
    {
        public ChartColorPalette Palette { get; set; }
    }

    public enum ChartColorPalette
    {
        Pineapple
    }
}
