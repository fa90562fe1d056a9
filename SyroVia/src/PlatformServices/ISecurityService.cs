namespace SyroVia.PlatformServices
{
    /// <summary>
    /// Implementations of this interface can respond to requests to determine if the application is running in an emulator or a
    /// jail broken device.
    /// </summary>
    public interface ISecurityService
    {
        /// <summary>
        /// True when the device is detected as jail broken.
        /// </summary>
        bool IsJailBroken();
        
        bool IsRunningOnEmulator();
    }
}
