namespace SyroVia.Bluetooth
{
    /// <summary>
    /// Scanning state of the BLE manager: Updated follows a newly discovered device or measurement.
    /// </summary>
    public enum DeviceManagerState
    {
        Idle,
        Active,
        Updated
    }

    /// <summary>
    /// Whether a device event comes from discovery or from a connection.
    /// </summary>
    public enum DeviceState
    {
        Discovered,
        Connected
    }

    /// <summary>
    /// Diagnostic message the BLE manager sends through MessagingCenter.
    /// </summary>
    public class DeviceManagerStateMessage
    {
        public DeviceManagerStateMessage(string message, DeviceManagerState state)
        {
            Message = message;
            State = state;
        }

        public string Message { get; }

        public DeviceManagerState State { get; }
    }

    /// <summary>
    /// MessagingCenter channels for diagnostics.
    /// </summary>
    public static class DiagnosticChannels
    {
        public const string DEVICEMANAGER = "DeviceManager";
    }
}
