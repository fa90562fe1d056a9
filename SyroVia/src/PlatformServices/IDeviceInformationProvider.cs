namespace SyroVia.PlatformServices
{
    /// <summary>
    /// Implementations of this interfact is capable of providing generalized information about the platform and host device.
    /// </summary>
    public interface IDeviceInformationProvider
    {
        /// <summary>
        /// On initialization it is the scale factor required to convert from density independent pixels to device independent pixels for the configured display API.
        /// May be stale or null if the device display changes.
        /// </summary>
        double ScaleFactor { get; }

        /// <summary>
        /// On initialization height in density independent pixels of the configured display API. May be stale or null if the device display changes.
        /// </summary>
        double ScreenHeight { get; }

        /// <summary>
        /// On initialization width in density independent pixels of the configured display API. May be stale or null if the device display changes.
        /// </summary>
        double ScreenWidth { get; }

        /// <summary>
        /// On initialization height in density independent pixels that the soft button area occupies. May be stale or null if the device display changes.
        /// </summary>
        double SoftButtonHeight { get; }

        /// <summary>
        /// On initialization height in density independent pixels that the status bar occupies. May be stale or null if the device display changes.
        /// </summary>
        double StatusBarHeight { get; }

        /// <summary>
        /// The globally unique identifier of the device.
        /// </summary>
        string Id { get; }

    }
}
