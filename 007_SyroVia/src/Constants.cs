namespace SyroVia
{
    /// <summary>
    /// Names shared across the app. A partial class, so each part keeps its own names beside its code.
    /// </summary>
    internal static partial class Constants
    {
        internal const string LogServiceCategoryName = "LogService";
        internal const string LogDbSqlite = "log.sqlite3";
        internal const string LogFileName = "_log.txt";
        internal const string SecurityFileName = "Security.xnp";
        internal const string RequestCommsRefreshMessage = "RequestCommsRefreshMessage";

        /// <summary>
        /// MessagingCenter channels; each equals the name its subscriber listens on.
        /// </summary>
        internal static class AppMessage
        {
            internal const string StopComms = "CommsStopMessage";
            internal const string RequestCommsRefresh = "RequestCommsRefreshMessage";
        }
    }
}
