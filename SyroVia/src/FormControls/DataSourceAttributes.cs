namespace SyroVia.FormControls
{
    /// <summary>
    /// How data source items name their properties: under their plain names, so the prefix is empty.
    /// </summary>
    internal static class DataSourceAttributes
    {
        internal const string PropertyPrefix = "";
    }
}
