/*
 * Loads log lines from LogService on a worker thread, once when constructed and again on each
 * refresh, then swaps a new LogItems collection in on the main thread. Selecting a line copies it
 * to the clipboard and raises Copied, or shows an alert if copying throws. The scroll command asks
 * the view, through RequestShowEntry, to show the last line, and Done dismisses the dialog.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Diagnostics;
using SyroVia.Localisation;

namespace SyroVia.ViewModels
{
    internal class LogViewModel : DialogViewModelBase
    {
        private string selectedLogItem;
        private readonly ICommand doneCommand;
        private readonly ICommand refreshLogCommand;
        private readonly ICommand scrollToBottomCommand;
        private ObservableCollection<string> logItems = new ObservableCollection<string>();
        public LogViewModel()
        {
            doneCommand = new Command(Done);
            refreshLogCommand = new Command(RefreshLog);
            scrollToBottomCommand = new Command(ScrollToBottom);
            // The load runs in the background, so LogItems is still empty when the constructor
            // returns.
            LoadLog();
        }
        public ICommand DoneCommand { get { return doneCommand; } }
        public ObservableCollection<string> LogItems { get { return logItems; } set { SetProperty(ref logItems, value, "LogItems"); } }
        public ICommand RefreshLogCommand { get { return refreshLogCommand; } }
        public ICommand ScrollToBottomCommand { get { return scrollToBottomCommand; } }
        public string SelectedLogItem
        {
            get { return selectedLogItem; }
            set
            {
                SetProperty(ref selectedLogItem, value, "SelectedEntry");
                // Setting null clears the selection without copying anything.
                if (selectedLogItem != null)
                {
                    try
                    {
                        Clipboard.SetTextAsync(selectedLogItem);
                        Copied?.Invoke(this, EventArgs.Empty);
                    }
                    catch (Exception)
                    {
                        DialogService.DisplayAlert(AppResources.CopyErrorTitle, AppResources.CopyErrorMessage, AppResources.OK);
                    }
                }
            }
        }
        internal event EventHandler Copied;
        internal event EventHandler<EventArgs<string>> RequestShowEntry;
        private void Done()
        {
            Dismiss();
        }
        private void RefreshLog()
        {
            LoadLog();
        }
        private void ScrollToBottom()
        {
            // Before the first load finishes the list is empty, so no event is raised.
            if (LogItems.Any())
            {
                RequestShowEntry?.Invoke(this, new EventArgs<string>(LogItems.Last()));
            }
        }
        private void LoadLog()
        {
            // Not awaited, so callers return at once and the list arrives later.
            Task.Run(() => LoadLogAsync());
        }
        private async Task LoadLogAsync()
        {
            var items = await LogService.GetLogAsync();
            // LogItems is bound to the view, so the swap is posted to the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                // A new collection raises one LogItems change instead of one per line.
                LogItems = new ObservableCollection<string>(items);
            });
        }
    }
}
