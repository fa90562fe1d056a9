namespace SyroVia.FormControls.Charts
{
    /// <summary>
    /// Chart data source
    /// </summary>
    internal enum ChartDataSource
    {
        /// <summary>
        /// Plate db source
        /// </summary>
        Plate,

        /// <summary>
        /// External data file source
        /// </summary>
        File
    }
}
