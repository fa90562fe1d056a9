namespace SyroVia.FormControls
{
    /// <summary>
    /// Contains the c# data formats for various common types
    /// </summary>
    static class ControlDataFormats
    {
        /// <summary>
        /// The time format for generic time values (PLEASE NOTE: colons are escaped)
        /// </summary>
        internal const string TimeFormat = @"hh\:mm";

        /// <summary>
        /// The date format for generic date values
        /// </summary>
        internal const string DateFormat = @"yyyy-MM-dd";

        /// <summary>
        /// The date format to use for showing datetime.
        /// </summary>
        internal const string DateTimeFormat = "yyyy-MM-dd HH:mm";

        /// <summary>
        /// The date format to use for showing datetime including seconds.
        /// </summary>
        internal const string DateTimeFullFormat = "yyyy-MM-dd HH:mm:ss";
    }
}
