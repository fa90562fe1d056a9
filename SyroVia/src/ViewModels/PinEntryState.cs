namespace SyroVia.ViewModels
{
    /// <summary>
    /// Defines the pin entry states
    /// </summary>
    public enum PinEntryState
    {
        /// <summary>
        /// These match the CURRENT, NEW and CONFIRM pins prompted for in ChangePinState.Ready.
        /// </summary>
        Current,
        New,
        Confirm
    }
}
