namespace SyroVia.Messages
{
    /// <summary>
    /// MessagingCenter channels of the screens; sender and subscriber use the same name.
    /// </summary>
    internal static class MessageKeys
    {
        internal const string ActivationCodeReceived = "ActivationCodeReceived";
        internal const string LandingViewState = "LandingViewState";
    }
}
