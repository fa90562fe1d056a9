using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Xamarin.Forms;

namespace SyroVia.FormControls.Charts
{
  /// <summary>
  /// ChartSeries contains data series and various other required attributes for
  /// drawing a series within an SfChart. 
  /// </summary>
  public class ChartRangeSeries : ChartSeries
  {
    /// <summary>
    /// Typed as ChartRangeDataItem, so only range items can be added through DataItems.
    /// </summary>
    readonly IList _dataItems = new ObservableCollection<ChartRangeDataItem>();
    public override IList DataItems
    {
      get { return _dataItems;  }
    }

    /// <summary>
    /// The next set of properties are specific to this type of chart.
    /// </summary>

    internal string HighSourceControlId { get; set; }

    // For the bar core
    internal Color HighColor { get; set; }

    // For the bar label
    internal String HighLabel { get; set; }

    /// <summary>
    /// High and low each have their own source control, colour and label, so each bound of the
    /// range is drawn and named separately.
    /// </summary>
    internal String LowSourceControlId { get; set; }

    // For the bar core
    internal Color LowColor { get; set; }

    // For the bar label
    internal String LowLabel { get; set;  }
  }
}
