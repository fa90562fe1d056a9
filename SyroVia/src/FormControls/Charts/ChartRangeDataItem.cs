using System;

namespace SyroVia.FormControls.Charts
{
  public class ChartRangeDataItem : ChartDataItem
  {
    public ChartRangeDataItem()
    {

    }
    // for liveeditor null reference

    public double? High { get; set; }

    // for liveeditor null reference
    public String HighLabel { get; set; }

    /// <summary>
    /// Nullable so a range item can hold only one bound.
    /// </summary>
    public double? Low { get; set; }

    // for liveeditor null reference
    public String LowLabel { get; set; }
  }
}
