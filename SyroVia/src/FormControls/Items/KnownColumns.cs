namespace Dalrinor.Core
{
    /// <summary>
    /// Values of a group item's column: selected or not, as a boolean is written.
    /// </summary>
    internal static class KnownColumns
    {
        internal const string VALUE_TRUE = "True";
        internal const string VALUE_FALSE = "False";
    }
}
