/*
 * Ties a chart dependency to an integer control id; IsDependentOn is true only for a boxed int
 * equal to that id, false otherwise, including null.
 */
namespace SyroVia.FormControls.Charts
{
  public class ChartControlToControlIdDependency : BaseChartControlDependency
  {
    private readonly int _controlId;
    public ChartControlToControlIdDependency(int controlId)
    {
      _controlId = controlId;
    }
    public override bool IsDependentOn(object value)
    {
      if (value is int intValue)
      {
        return _controlId == intValue;
      }

      return false; 
    }
  }
}
