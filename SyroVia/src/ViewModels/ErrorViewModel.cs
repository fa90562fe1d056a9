namespace SyroVia.ViewModels
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using SyroVia.Localisation;
    using Xamarin.Forms;

    /// <summary>
    /// Represents the error view model.
    /// </summary>
    /// <seealso cref="ViewModelBase" />
    internal class ErrorViewModel : ViewModelBase
    {
        /// <summary>
        /// Defines the navigation arguments.
        /// </summary>
        internal static class ArgumentNames
        {
            /// <summary>
            /// The message.
            /// </summary>
            internal const string Message = "Message";
        }

        /// <summary>
        /// The error message.
        /// </summary>
        private string error;

        /// <summary>
        /// Initialises a new instance of the <see cref="ErrorViewModel" /> class.
        /// </summary>
        public ErrorViewModel()
        {
            this.ContinueCommand = new Command(this.OnContinueCommand);
        }

        /// <summary>
        /// Gets the continue command.
        /// </summary>
        public ICommand ContinueCommand { get; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public string ErrorMessage
        {
            get => this.error;
            set => this.SetProperty(ref this.error, value);
        }

        /// <summary>
        /// Called by the navigation service to set the arguments provided to the view model.
        /// </summary>
        /// <param name="arguments">The navigation arguments.</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            // A present key whose value is not a string makes this cast throw; a null value leaves
            // ErrorMessage null.
            if (arguments != null && arguments.ContainsKey(ArgumentNames.Message))
            {
                this.ErrorMessage = (string)arguments[ArgumentNames.Message];
            }
            else
            {
                // Used when no arguments or no message are supplied.
                this.ErrorMessage = AppResources.GeneralErrorMessage;
            }

            return base.SetArgumentsAsync(arguments);
        }

        /// <summary>
        /// Called when the continue command is executed.
        /// </summary>
        private void OnContinueCommand()
        {
            // The returned task is not awaited, so the command returns before deactivation
            // finishes and any exception it raises is not observed here.
            SessionStateManager.Current.DeactivateDeviceAsync();
        }
    }
}
