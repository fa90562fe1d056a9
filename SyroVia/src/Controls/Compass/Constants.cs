namespace SyroVia.Controls
{
    /// <summary>
    /// Names used by the controls.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// File name under which the COMPASS report is stored; its extension makes it a PDF.
        /// </summary>
        internal const string ReportFileName = "CompassReport.pdf";
    }
}
