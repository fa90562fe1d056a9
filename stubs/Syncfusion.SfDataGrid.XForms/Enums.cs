// Stand-in for the setting enums of Syncfusion.SfDataGrid.XForms.
namespace Syncfusion.SfDataGrid.XForms
{
    /// <summary>
    /// Only Both and None here; Syncfusion's enum also has Horizontal and Vertical.
    /// </summary>
    public enum GridLinesVisibility
    {
        Both,
        None
    }

    public enum TapAction
    {
        OnDoubleTap,
        OnTap
    }

    public enum NavigationMode
    {
        Row,
        Cell
    }

    public enum SelectionMode
    {
        None,
        SingleDeselect
    }

    public enum LostFocusBehavior
    {
        Default
    }

    public enum EditorSelectionBehavior
    {
        Default,
        SelectAll
    }

    public enum ColumnSizer
    {
        None,
        Star
    }
}
