using System;

namespace SyroVia.FormControls.Charts
{
  /// <summary>
  /// Present single dependency for the chart control between it and something else, like
  /// another chart on the form to talk too.
  /// </summary>
  public abstract class BaseChartControlDependency
  {
    /// <summary>
    /// True when value identifies the item this chart depends on; other value types give false.
    /// </summary>
    public abstract bool IsDependentOn(Object value);
  }
}
