namespace SyroVia.FormControls
{
    /// <summary>
    /// Implementations of this interface provide a value to be sent in a push notification.
    /// </summary>
    public interface IPushNotificationSender
    {
        /// <summary>
        /// Gets or sets the value to be sent in a push notification via outgoing Dalrinor messages.
        /// </summary>
        string SendPushNotificationValue { get; set; } 
    }
}
