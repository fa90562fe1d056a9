using System;

namespace SyroVia.FormControls.Charts
{
  public class ChartDataItem
  {
    public ChartDataItem()
    {
    }
    public DateTime DateTimeLocal { get; set; }
    /// <summary>
    /// Null when the item has no numeric X value, so DateTimeLocal is used instead.
    /// </summary>
    public double? XValue { get; set; }   // Curently only used for integer date values (second column in a range control)
    public String Label { get; set; }
    public String SeriesLabel { get; set; }
    public double YValue { get; set; }
  }
}
