namespace SyroVia.IO
{
    internal static class IOConstants
    {
        /// <summary>
        /// The file storage id a data field holds when no file is attached.
        /// </summary>
        internal const string DataFieldFileStorageIdDefault = "0";
    }
}
