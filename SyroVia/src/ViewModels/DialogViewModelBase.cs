namespace SyroVia.ViewModels
{
    using System;
    using SyroVia.Common;

    /// <summary>
    /// The dialog view model base class.
    /// </summary>
    /// <seealso cref="SyroVia.ViewModels.ViewModelBase" />
    /// <seealso cref="IDialogViewModel" />
    public abstract class DialogViewModelBase : ViewModelBase, IDialogViewModel
    {
        /// <summary>
        /// The result.
        /// </summary>
        private IDialogResult result;

        /// <summary>
        /// Gets the dialog result value when the dialog is dismissed or when
        /// the <see cref="IDialogViewModel.ResultChanged" /> event is raised.
        /// Returns null when no value has been selected.
        /// </summary>
        public IDialogResult Result
        {
            get => this.result;
            protected set
            {
                // Every assignment raises ResultChanged, even when the value is unchanged.
                this.result = value;
                this.ResultChanged?.Invoke(this, new EventArgs<IDialogResult>(value));
            }
        }

        /// <summary>
        /// The event raised when the <see cref="IDialogViewModel.Result" /> value is changed.
        /// </summary>
        public event EventHandler<EventArgs<IDialogResult>> ResultChanged;

        /// <summary>
        /// Raises the <see cref="DialogViewModelBase.ResultChanged" /> event.
        /// </summary>
        /// <param name="result">The result value.</param>
        protected void RaiseResultChanged(IDialogResult result)
        {
            this.Result = result;
        }

        /// <summary>
        /// Notifies consumers that the dialog has been dismissed.
        /// </summary>
        public void Dismiss()
        {
            // Signals dismissal with a null result without changing the stored Result, so a result
            // set earlier is kept.
            this.ResultChanged?.Invoke(this, new EventArgs<IDialogResult>(null));
        }
    }
}
