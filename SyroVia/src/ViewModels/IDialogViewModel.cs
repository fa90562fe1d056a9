using System;
using SyroVia.Common;

namespace SyroVia.ViewModels
{
    /// <summary>
    /// Shares IDialogView's ResultChanged signature, so one event can satisfy both interfaces.
    /// </summary>
    public interface IDialogViewModel
    {
        /// <summary>
        /// Event to suscribe to notify the Dialog is completed
        /// </summary>
        event EventHandler<EventArgs<IDialogResult>> ResultChanged;
    }
}
