/*
 * Static shortcuts that resolve the globally shared IDialogService from the Xamarin.Forms
 * DependencyService on each call. They forward the arguments unchanged and return the platform's
 * task as is. No state is kept here.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using SyroVia.PlatformServices;

namespace SyroVia
{
    public static class DialogService
    {
        public static Task<bool> MessageBox(string title, string cancel, string acceptText)
        {
            return DependencyService.Get<IDialogService>(DependencyFetchTarget.GlobalInstance).MessageBox(title, cancel, acceptText);
        }

        /// <summary>
        /// Same as the three-argument form but with a second button, and the result is a string
        /// rather than a bool.
        /// </summary>
        public static Task<string> MessageBox(string title, string cancel, string button1, string button2)
        {
            return DependencyService.Get<IDialogService>(DependencyFetchTarget.GlobalInstance).MessageBox(title, cancel, button1, button2);
        }

        public static Task<bool> MessageBoxWithDestructiveOption(string title, string cancel, string destruction)
        {
            return DependencyService.Get<IDialogService>(DependencyFetchTarget.GlobalInstance).MessageBoxWithDestructiveOption(title, cancel, destruction);
        }

        public static Task<string> MessageBoxWithDestructiveOption(string title, string cancel, string destruction, string button1)
        {
            return DependencyService.Get<IDialogService>(DependencyFetchTarget.GlobalInstance).MessageBoxWithDestructiveOption(title, cancel, destruction, button1);
        }

        /// <summary>
        /// The params buttons array is passed through as a single array.
        /// </summary>
        public static Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons)
        {
            return DependencyService.Get<IDialogService>(DependencyFetchTarget.GlobalInstance).DisplayActionSheet(title, cancel, destruction, buttons);
        }

        public static Task DisplayAlert(string title, string message, string cancel)
        {
            return DependencyService.Get<IDialogService>(DependencyFetchTarget.GlobalInstance).DisplayAlert(title, message, cancel);
        }

        /// <summary>
        /// Adding an accept argument changes the result from a plain Task to Task&lt;bool&gt;.
        /// </summary>
        public static Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            return DependencyService.Get<IDialogService>(DependencyFetchTarget.GlobalInstance).DisplayAlert(title, message, accept, cancel);
        }
    }
}
