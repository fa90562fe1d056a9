// Stand-in for the setting enums of Syncfusion.ListView.XForms.
namespace Syncfusion.ListView.XForms
{
    public enum SelectionMode
    {
        Single,
        Multiple
    }

    /// <summary>
    /// Only None here; Syncfusion's AutoFitMode also has Height and DynamicHeight.
    /// </summary>
    public enum AutoFitMode
    {
        None
    }

    public enum ItemsSourceChangeCachingStrategy
    {
        RecreateListView,
        ClearItems,
        RecycleItems
    }

    public enum ListViewCachingStrategy
    {
        CreateNewTemplate,
        RecycleTemplate
    }

    public enum Orientation
    {
        Vertical,
        Horizontal
    }
}
