namespace SyroVia.ViewModels
{
    /// <summary>
    /// Define the welcome view model states.
    /// </summary>
    internal enum WelcomeViewModelState
    {
        /// <summary>
        /// CanActivate is the first member, so it is the default state.
        /// </summary>
        CanActivate,
        IsActivating,
        CanSignIn
    }
}
