namespace SyroVia.ViewModels
{
    /// <summary>
    /// IDialogResult for dialogs to return data/result information.
    /// </summary>
    internal class MessageViewResult : IDialogResult
    {
        /// <summary>
        /// Carries no data; returning it only signals that the dialog closed.
        /// </summary>
        public MessageViewResult()
        {
        }
    }
}
