/*
 * Backs the activation help dialog, whose single command dismisses it.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;

namespace SyroVia.ViewModels
{
    class ActivationHelpViewModel : DialogViewModelBase
    {
        private readonly ICommand _doneCommand;

        public ActivationHelpViewModel()
        {
            // AsyncCommand wraps Done, so the dismissal is awaited inside the command rather than
            // blocking the caller.
            _doneCommand = new AsyncCommand(Done);
        }

        public ICommand DoneCommand => _doneCommand;

        private Task Done()
        {
            return NavigationService.Current.DismissAsync(true);
        }
    }
}
