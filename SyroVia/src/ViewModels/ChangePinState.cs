namespace SyroVia.ViewModels
{
    /// <summary>
    /// Defines the states of the ChangePinViewModel.
    /// </summary>
    public enum ChangePinState
    {
        /// <summary>
        /// The viewModel is ready to prompt the user for their CURRENT, NEW and CONFIRM pin numbers.
        /// </summary>
        Ready,

        /// <summary>
        /// The change pin request is complete.
        /// </summary>
        Complete,

        /// <summary>
        /// The change pin activity is in progress.
        /// </summary>
        Changing
    }
}
