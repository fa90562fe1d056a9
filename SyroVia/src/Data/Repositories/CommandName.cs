namespace SyroVia.Data.Repositories
{
    /// <summary>
    /// Name prefixes that decide which store a dictionary entry belongs to.
    /// </summary>
    internal static class CommandName
    {
        internal const string GLOBAL_CONSTANT = "const.";
        internal const string GLOBAL_VALUE = "global.";
        internal const string SYSTEM_SAVELOCAL = "user.";
    }
}
