namespace SyroVia.ViewModels
{
    /// <summary>
    /// Argument names that dialogs read from the arguments they are shown with.
    /// </summary>
    internal static class DialogParameterNames
    {
        internal const string Validator = "Validator";
    }
}
