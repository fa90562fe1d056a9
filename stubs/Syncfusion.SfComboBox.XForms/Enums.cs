// Stand-in for the setting enums of Syncfusion.XForms.ComboBox.
namespace Syncfusion.XForms.ComboBox
{
    public enum ComboBoxMode
    {
        SuggestAppend
    }

    public enum SuggestionMode
    {
        Contains
    }

    public enum TextHighlightMode
    {
        MultipleOccurrence
    }
}
