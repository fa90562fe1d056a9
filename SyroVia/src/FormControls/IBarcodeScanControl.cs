using System;
namespace SyroVia.FormControls
{
    /// <summary>
    /// Interface for controls which support barcode scanning.
    /// </summary>
    interface IBarcodeScanControl
    {
        /// <summary>
        /// Request the platform scanner display and scan for available barcodes.
        /// </summary>
        event EventHandler<EventArgs> RequestScanBarcode;
    }
}
