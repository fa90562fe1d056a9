namespace SyroVia
{
    /// <summary>
    /// Names used by the effects.
    /// </summary>
    internal static partial class Constants
    {
        internal const string CornerRadius = "CornerRadius";
    }
}
