/*
 * Scan progress states for two kinds of scan, plus a status message kind that has one member,
 * Information.
 */
namespace SyroVia.Bluetooth.ViewModels
{
    public enum BTScanState
    {
        None,
        Scanning,
        Identifying,
        Stopping
    }

    public enum MmdcScanState
    {
        None,
        Scanning,
        Identifying,
        Closing
    }

    /// <summary>
    /// Kind of a status message.
    /// </summary>
    public enum StatusKind
    {
        Information
    }
}
