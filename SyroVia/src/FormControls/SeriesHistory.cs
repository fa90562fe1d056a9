/*
 * Holds a named chart series and its read-only list of data points.
 */
using System.Collections.Generic;
using Syncfusion.SfChart.XForms;

namespace SyroVia.FormControls
{
   public class SeriesHistory
   {
      public string SeriesName { get; set; }
      public IReadOnlyCollection<DataPoint> DataPoints { get; set; }
   }
}
