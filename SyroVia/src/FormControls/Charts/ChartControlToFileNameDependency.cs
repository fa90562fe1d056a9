using System;

namespace SyroVia.FormControls.Charts
{
  /// <summary>
  /// Talk to other chart controls on the same form via this label.
  /// </summary>
  public class ChartControlToFileNameDependency : BaseChartControlDependency
  {
    private readonly string _fileName;
    public ChartControlToFileNameDependency(string fileName)
    {
      _fileName = fileName;
    }
    public override bool IsDependentOn(object value)
    {
      string attachmentKey = (value as string);
      
     // Null or non-string values never match; names compare ordinally and ignore case.
     return (attachmentKey != null) && String.Equals(_fileName, attachmentKey, StringComparison.OrdinalIgnoreCase);
    }
  }
}
