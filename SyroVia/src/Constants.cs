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
        internal const string AndroidRuntimePlatformString = "Android";
        internal const string IosRuntimePlatformString = "iOS";
        internal const string FORM_DEFAULT_STATUS_BAR_BACKGROUND_COLOUR = "#2B5797";
        internal const string FORM_DEFAULT_STATUS_BAR_FOREGROUND_COLOUR = "#FFFFFF";

        /// <summary>
        /// MessagingCenter channels; each equals the name its subscriber listens on.
        /// </summary>
        internal static class AppMessage
        {
            internal const string StopComms = "CommsStopMessage";
            internal const string StartComms = "CommsStartMessage";
            internal const string RequestCommsRefresh = "RequestCommsRefreshMessage";
        }
    }
}
