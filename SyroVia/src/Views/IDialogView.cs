using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SyroVia.Common;
using SyroVia.ViewModels;

namespace SyroVia.Views
{
    /// <summary>
    /// View for all dialogs to inherit from.
    /// </summary>
    public interface IDialogView
    {
        /// <summary>
        /// Set arguments to be passed into the dialog view.
        /// </summary>
        /// <param name="arguments">A dictionary of arguments expected by the dialog.</param>
        Task SetArgumentsAsync(
            IDictionary<string, object> arguments);

        /// <summary>
        /// Event to suscribe to notify the Dialog is completed
        /// </summary>
        event EventHandler<EventArgs<IDialogResult>> ResultChanged;
    }
}
