namespace SyroVia.Media
{
    /// <summary>
    /// Flash modes that control can have
    /// </summary>
    public enum FlashMode
    {
        /// <summary>
        /// Automatic flash
        /// </summary>
        Auto,

        /// <summary>
        /// On flash mode
        /// </summary>
        On,

        /// <summary>
        /// Off flash mode
        /// </summary>
        Off
    }
}
