namespace SyroVia.FormControls.Expressions.Functions
{
    /// <summary>
    /// Texts and codes of the form functions: the messages they log or throw, and the save-type
    /// letters of Dictionary and DictionaryUpdate.
    /// </summary>
    internal static class AppResources
    {
        internal static class ErrorMessages
        {
            internal const string ControlValueFunctionNeedsParameters = "{0} needs {1} arguments.";
            internal const string ValueFunctionFailed = "Reading the control value {0} failed.";
            internal const string ReadDictionaryFailed = "Reading the dictionary failed: ";
        }

        internal static class SaveType
        {
            internal const string String = "S";
        }
    }
}
