namespace SyroVia.Media
{
    /// <summary>
    /// Flash modes available for the control
    /// </summary>
    public enum AllowedFlashMode
    {
        /// <summary>
        /// UserChoice is the zero value, so by default the user picks the flash mode.
        /// </summary>
        UserChoice = 0,
        ForcedOn = 1,
        ForcedOff = 2,
        ForcedAuto = 3
    }
}
