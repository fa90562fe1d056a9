namespace SyroVia.PlatformServices
{
    /// <summary>
    /// Device Permission enum
    /// </summary>
    public enum Permission
    {
        /// <summary>
        /// Default none
        /// </summary>
        None = 0,
        /// <summary>
        /// Used for GPS and location awareness
        /// </summary>
        Location = 1,
        /// <summary>
        /// Used for connecting to devices with bluetooth
        /// </summary>
        Bluetooth = 2
    }
}
