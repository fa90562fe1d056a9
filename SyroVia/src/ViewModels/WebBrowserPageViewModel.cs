/*
 * Backs a dialog that shows a web page. The URL and title arrive as navigation arguments and
 * become bindable properties, and the Done command dismisses the dialog through the navigation
 * service.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using SyroVia.Common;

namespace SyroVia.ViewModels
{
    public class WebBrowserPageViewModel : DialogViewModelBase
    {
        private readonly ICommand doneCommand;
        private string title;
        private string url;

        public WebBrowserPageViewModel()
        {
            doneCommand = new AsyncCommand(OnDoneTappedAsync);
        }

        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            base.SetArgumentsAsync(arguments);
            // A missing key or a non-string value leaves the property unchanged, so Url or Title
            // stays null unless it was set earlier.
            if (arguments.TryGetValue(ArgumentNames.Url, out var value) && value is string
                urlStirng)
                Url = urlStirng;
            if (arguments.TryGetValue(ArgumentNames.Title, out var titleValue) && titleValue is string
                titleString)
                Title = titleString;

            return Task.CompletedTask;
        }
        

        public ICommand DoneCommand => doneCommand;
        public string Title { get => title; set => SetProperty(ref title, value); }
        public string Url { get => url; set => SetProperty(ref url, value); }
        private async Task OnDoneTappedAsync()
        {
            await NavigationService.Current.DismissAsync();
        }
        
        /// <summary>
        /// These are the keys callers put in the arguments dictionary when opening this dialog, and
        /// SetArgumentsAsync looks values up by these names.
        /// </summary>
        internal static class ArgumentNames
        {
            internal const string Url = "Url";
            internal const string Title = "Title";
        }
    }
}
