// Stand-in for Syncfusion.ListView.XForms.LayoutBase and GridLayout: how many items a row of the list holds.
namespace Syncfusion.ListView.XForms
{
    public abstract class LayoutBase
    {
    }

    public class GridLayout : LayoutBase
    {
        public int SpanCount { get; set; } = 1;
    }
}
