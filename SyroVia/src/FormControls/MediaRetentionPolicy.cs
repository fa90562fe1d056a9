namespace SyroVia.FormControls
{
    /// <summary>
    /// Defines the policy of what to do with MediaItems when a FormControl is released.
    /// </summary>
    public enum MediaRetentionPolicy
    {
        /// <summary>
        /// Retain indefinitely.
        /// </summary>
        RetainIndefinitely,

        /// <summary>
        /// Dispose immediately.
        /// </summary>
        DisposeImmediately
    }
}
