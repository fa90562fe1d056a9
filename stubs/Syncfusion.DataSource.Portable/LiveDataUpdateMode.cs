// Stand-in for Syncfusion.DataSource.LiveDataUpdateMode.
namespace Syncfusion.DataSource
{
    public enum LiveDataUpdateMode
    {
        Default,
        AllowDataShaping
    }
}
