namespace SyroVia.Bluetooth
{
    /// <summary>
    /// How the app works with an MMDC device, stored as XML in the configuration. ConnectionMode
    /// and RetrievalMode index the choices of the app mode screen.
    /// </summary>
    public class MmdcAppConfiguration
    {
        public int ConnectionMode { get; set; }

        public int RetrievalMode { get; set; }

        public int MostRecentCount { get; set; } = 60;
    }

    /// <summary>
    /// Values of MmdcAppConfiguration.ConnectionMode.
    /// </summary>
    public static class MmdcConnectionMode
    {
        public const int Automatic = 1;
    }
}
