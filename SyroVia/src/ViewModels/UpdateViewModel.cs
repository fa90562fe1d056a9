/*
 * Holds the text shown on the update view, taken from the navigation arguments.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SyroVia.Diagnostics;
using SyroVia.Localisation;

namespace SyroVia.ViewModels
{
    internal class UpdateViewModel : ViewModelBase
    {
        private string updateMessage;

        public UpdateViewModel()
        {
        }

        public string UpdateMessage
        {
            get => updateMessage;
            set => SetProperty(ref updateMessage, value);
        }

        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            // Without a Message argument the general error text is shown; a present key must hold
            // a string or null, since the value is cast directly.
            if (arguments.ContainsKey(ArgumentNames.Message))
            {
                UpdateMessage = ((string)arguments[ArgumentNames.Message]);
            }
            else
            {
                UpdateMessage = AppResources.GeneralErrorMessage;
            }

            return base.SetArgumentsAsync(arguments);
        }

        internal static class ArgumentNames
        {
            /// <summary>
            /// The key equals the constant's own name, "Message".
            /// </summary>
            internal const string Message = nameof(Message);
        }
    }
}
