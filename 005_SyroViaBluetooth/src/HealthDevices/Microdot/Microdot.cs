namespace SyroVia.Bluetooth.HealthDevices.Microdot
{
    /// <summary>
    /// Listed in the order a test normally goes through; Error can end it at any point.
    /// </summary>
    public enum ResultReadingState
    {
        DeviceConnected,
        StripInserted,
        BloodCollected,
        TestCompleted,
        Error
    }

    /// <summary>
    /// Byte values match the codes the meter reports, so they must not be renumbered.
    /// </summary>
    public enum ResultReadingErrorCode : byte
    {
        Unknown = 0x00,
        AddSampleBeforeFlashingStops = 0x01,
        StripAlreadyUsed = 0x02,
        IncorrectStrip = 0x03,
        IncorrectSample = 0x04,
        TemperatureOutOfRange = 0x05,
        PotentialHardwareIssue1 = 0x06,
        PotentialHardwareIssue2 = 0x07,
        /// <summary>
        /// The codes skip from 0x07 to 0x0A, so unlisted bytes have no name.
        /// </summary>
        InsufficientSample = 0x0A
    }
}
