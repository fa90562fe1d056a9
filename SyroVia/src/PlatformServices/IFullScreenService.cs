namespace SyroVia.PlatformServices
{
    /// <summary>
    /// Implementations can support full screen display when available.
    /// </summary>
    public interface IFullScreenService
    {
        /// <summary>
        /// Can the host device support toggling the full screen.
        /// </summary>
        bool CanToggleFullScreen { get; }

        /// <summary>
        /// Enable or disable full screen.
        /// </summary>
        void ToggleFullScreen();
    }
}
