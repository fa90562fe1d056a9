using System.Threading.Tasks;

namespace SyroVia.PlatformServices
{
    /// <summary>
    /// Implementations of this interface provide for display of simple dialog capabilities.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Display a two-button message box where the first button results in a response of true, second button a response of false.
        /// </summary>
        /// <param name="title">The message title.</param>
        /// <param name="cancel">The message.</param>
        /// <param name="acceptText">The text to display against the accept button.</param>
        /// <returns>True or false dependent upon whether the message buttons are pressed in the appropriate order.</returns>
        Task<bool> MessageBox(
            string title,
            string cancel,
            string acceptText);

        /// <summary>
        /// Display a two-button message box where the first button results in a response of true, second button a response of false.
        /// </summary>
        /// <param name="title">The message title.</param>
        /// <param name="cancel">The message.</param>
        /// <returns>True or false dependent upon whether the message buttons are pressed in the appropriate order.</returns>
        Task<string> MessageBox(
            string title,
            string cancel,
            string button1,
            string button2);

        /// <summary>
        /// Destructive variant of the two-button MessageBox, where destruction is the text of the
        /// destructive button.
        /// </summary>
        Task<bool> MessageBoxWithDestructiveOption(
            string title,
            string cancel,
            string destruction);

        Task<string> MessageBoxWithDestructiveOption(
            string title,
            string cancel,
            string destruction,
            string button1);

        /// <summary>
        /// Takes the same parameters as Xamarin.Forms Page.DisplayActionSheet, which returns the
        /// text of the pressed button.
        /// </summary>
        Task<string> DisplayActionSheet(
            string title,
            string cancel,
            string destruction,
            params string[] buttons);
        
        /// <summary>
        /// One-button alert, where the task completes once the alert is dismissed.
        /// </summary>
        Task DisplayAlert(
            string title,
            string message,
            string cancel);

        /// <summary>
        /// Mirrors Page.DisplayAlert with accept and cancel buttons, which returns true when accept
        /// is pressed.
        /// </summary>
        Task<bool> DisplayAlert(
            string title,
            string message,
            string accept,
            string cancel);
    }
}
