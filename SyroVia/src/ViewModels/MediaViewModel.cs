using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.FormControls;
using SyroVia.Localisation;

namespace SyroVia.ViewModels
{
    /// <summary>
    /// Dialog view model that shows captured photos and videos, lets one be deleted, edited and
    /// saved, and reports the remaining items when dismissed.
    /// </summary>
    internal class MediaViewModel : ViewModelBase, IDialogViewModel
    {
        private Color backgroundColor = Color.Black;
        private bool showDoneButton = true;
        private bool showDeleteButton = true;
        private bool deleteButtonAllowed = true;
        private bool showMetadataView;
        private bool showCancelButton = true;
        private bool showSaveButton = true;
        private MediaItem selectedMediaItem;
        private string title;
        private bool isDismissed;
        private readonly MediaController mediaController;
        private bool isEditingImage;
        private readonly ObservableCollection<MediaItem> mediaItems = new ObservableCollection<MediaItem>();
        /// <summary>
        /// On UWP the full set is kept here while MediaItems holds only the item being shown; other
        /// platforms use MediaItems for everything.
        /// </summary>
        private readonly ObservableCollection<MediaItem> uwpMediaItems = new ObservableCollection<MediaItem>();
        private readonly ICommand deleteCommand;
        private readonly ICommand doneCommand;
        private readonly ICommand cancelCommand;
        private readonly ICommand saveCommand;
        public MediaViewModel()
        {
            deleteCommand = new Command<MediaItem>(Delete);
            doneCommand = new Command(Done);
            cancelCommand = new Command<MediaItem>(Cancel);
            saveCommand = new Command<MediaItem>(Save);

            mediaController = new MediaController();

            Title = AppResources.Media;
            // Setting this runs the setter, so the button flags start in viewing mode: Done and
            // Delete shown, Cancel and Save hidden.
            IsEditingImage = false;
        }

        public Color BackgroundColor { get { return backgroundColor; } }
        void SetBackgroundColor(Color color) => SetProperty(ref backgroundColor, color, "BackgroundColor");
        public ICommand DeleteCommand { get { return deleteCommand; } }
        public ICommand DoneCommand { get { return doneCommand; } }
        public ICommand CancelCommand { get { return cancelCommand; } }
        public ICommand SaveCommand { get { return saveCommand; } }
        public ObservableCollection<MediaItem> MediaItems { get { return mediaItems; } }
        public ObservableCollection<MediaItem> UwpMediaItems { get { return uwpMediaItems; } }
        public bool ShowDoneButton { get { return showDoneButton; } }
        void SetShowDoneButton(bool value) => SetProperty(ref showDoneButton, value, "ShowDoneButton");
        public bool ShowDeleteButton { get { return showDeleteButton; } }
        void SetShowDeleteButton(bool value) => SetProperty(ref showDeleteButton, value, "ShowDeleteButton");
        public bool ShowSaveButton { get { return showSaveButton; } }
        void SetShowSaveButton(bool value) => SetProperty(ref showSaveButton, value, "ShowSaveButton");
        public bool ShowCancelButton { get { return showCancelButton; } }
        void SetShowCancelButton(bool value) => SetProperty(ref showCancelButton, value, "ShowCancelButton");
        public bool ShowMetadataView { get { return showMetadataView; } }
        void SetShowMetadataView(bool value) => SetProperty(ref showMetadataView, value, "ShowMetadataView");
        public MediaItem SelectedMediaItem
        {
            get { return selectedMediaItem; }
            set
            {
                SetProperty(ref selectedMediaItem, value, "SelectedMediaItem");
                if (selectedMediaItem != null)
                {
                    string description = selectedMediaItem.Description;
                    // MinValue means no saved date, so the title is the description alone.
                    if (selectedMediaItem.SavedDate != DateTime.MinValue)
                    {
                        // Example: saved at 14:05:09 on 3 March 2024 UTC gives a first line like
                        // "3 Mar 2024 14:05:09" in local time, then the description.
                        description = description.Insert(0, $"{selectedMediaItem.SavedDate.ToLocalTime().ToString("d MMM yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture)}\n");
                    }
                    Title = description;
                }
            }
        }
        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value, "Title"); }
        }
        public bool IsEditingImage
        {
            get { return isEditingImage; }
            // Editing and viewing buttons are mutually exclusive; every set rewrites all four
            // flags together.
            set
            {
                SetProperty(ref isEditingImage, value, "IsEditingImage");
                SetShowCancelButton(isEditingImage);
                SetShowSaveButton(isEditingImage);
                SetShowDoneButton(!isEditingImage);
                SetShowDeleteButton(!isEditingImage && deleteButtonAllowed);
            }
        }
        internal static class ArgumentNames
        {
            internal const string BackgroundColor = "BackgroundColor";
            internal const string Index = "Index";
            internal const string MediaItems = "MediaItems";
            internal const string ShowDeleteButton = "ShowDeleteButton";
            internal const string ShowMetadataView = "ShowMetadataView";
        }
        internal event EventHandler<EventArgs<MediaItem>> RequestShowItem;
        internal event EventHandler<EventArgs<MediaItem>> CancelChanges;
        internal event EventHandler<EventArgs<MediaItem>> SaveChanges;
        /// <summary>
        /// Stores the edited stream for the selected item and swaps the stored result into the list
        /// and selection.
        /// </summary>
        public void UpdateSelectedMediaItem(Stream stream)
        {
            if (SelectedMediaItem != null)
            {
                // Blocks the caller until the store completes; running it on a worker thread keeps
                // the awaited continuation off the caller's context.
                MediaItem updatedItem = Task.Run(async () =>
                {
                    MediaItem item = await mediaController.StoreMediaItemAsync(SelectedMediaItem, stream);
                    return item;
                }).Result;
                // The selected item must still be in MediaItems, otherwise IndexOf gives -1 and
                // the indexer throws.
                int index = MediaItems.IndexOf(SelectedMediaItem);
                MediaItems[index] = updatedItem;
                if (Device.RuntimePlatform == Device.UWP)
                {
                    UwpMediaItems[UwpMediaItems.IndexOf(SelectedMediaItem)] = updatedItem;
                }
                SelectedMediaItem = updatedItem;
            }
        }
        /// <summary>
        /// MediaItems and Index are required keys and throw if missing; the optional flags and
        /// colour are applied only when present with the right type.
        /// </summary>
        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            object argument;
            IList<MediaItem> mediaItems = (IList<MediaItem>)arguments[ArgumentNames.MediaItems];
            int startIndex = (int)arguments[ArgumentNames.Index];
            if (arguments.ContainsKey(ArgumentNames.ShowDeleteButton))
            {
                argument = arguments[ArgumentNames.ShowDeleteButton];
                if (argument is bool)
                {
                    var showDeleteButton = (bool)argument;
                    deleteButtonAllowed = showDeleteButton;
                    SetShowDeleteButton(showDeleteButton);
                }
            }
            if (arguments.ContainsKey(ArgumentNames.BackgroundColor))
            {
                argument = arguments[ArgumentNames.BackgroundColor];
                if (argument is Color)
                {
                    var bgColor = (Color)argument;
                    SetBackgroundColor(bgColor);
                }
            }
            if (arguments.ContainsKey(ArgumentNames.ShowMetadataView))
            {
                argument = arguments[ArgumentNames.ShowMetadataView];
                if (argument is bool)
                {
                    var showMetatdataView = (bool)argument;
                    SetShowMetadataView(showMetatdataView);
                }
            }

            MediaItem selectedMediaItem = null;
            if (Device.RuntimePlatform == Device.UWP)
            {
                if (mediaItems != null)
                {
                    for (int i = 0; i < mediaItems.Count; i++)
                    {
                        var mediaItem = mediaItems[i];
                        UwpMediaItems.Add(mediaItem);
                    }
                    // startIndex must be within the list here or this throws; on other platforms
                    // an out-of-range index just leaves nothing selected.
                    var item = mediaItems[startIndex];
                    MediaItems.Add(item);
                    selectedMediaItem = item;
                }
            }
            else
            {
                if (mediaItems != null)
                {
                    for (int i = 0; i < mediaItems.Count; i++)
                    {
                        var mediaItem = mediaItems[i];
                        MediaItems.Add(mediaItem);
                        if (startIndex == i)
                        {
                            selectedMediaItem = mediaItem;
                        }
                    }
                }
            }
            if (selectedMediaItem != null)
            {
                RequestShowItem?.Invoke(this, new EventArgs<MediaItem>(selectedMediaItem));
            }
            return base.SetArgumentsAsync(arguments);
        }
        /// <summary>
        /// A video still loading cannot be deleted; a playing video is paused first. Deleting one
        /// item also dismisses the dialog.
        /// </summary>
        void Delete(MediaItem item)
        {
            if (item == null || item.IsVideo && item.IsLoading)
            {
                return;
            }
            if (item.IsVideo && item.VideoPauseCommand.CanExecute(null))
            {
                item.VideoPauseCommand.Execute(null);
            }
            MediaItems.Remove(item);
            if (Device.RuntimePlatform == Device.UWP)
            {
                UwpMediaItems.Remove(item);
            }
            ActivityMonitor.Current.NotifyActivity(UserActivityType.None);
            Done();
        }
        void Done()
        {
            // Done can run from both Delete and the Done command; the flag makes sure items are
            // tidied and the result raised only once.
            if (isDismissed)
            {
                return;
            }
            isDismissed = true;
            ActivityMonitor.Current.NotifyActivity(UserActivityType.MediaViewDismissed);
            ObservableCollection<MediaItem> mediaItems = MediaItems;
            // On UWP the full list lives in UwpMediaItems, so that is the one returned.
            if (Device.RuntimePlatform == Device.UWP)
            {
                mediaItems = UwpMediaItems;
            }
#if TIDY_UP_OF_ANOTHER_APP_VERSION // MediaItem.TidyUp exists nowhere in this app
            foreach (var mi in mediaItems)
            {
                mi.TidyUp();
            }
#endif
            // A copy of the list is passed, so later changes to the bound collection do not alter
            // the result.
            IDialogResult result = new MediaViewResult(mediaItems.ToList());
            ResultChanged?.Invoke(this, new EventArgs<IDialogResult>(result));
        }
        void Cancel(MediaItem item)
        {
            // Cancel and Save apply only to images, matching image editing; other items are
            // ignored.
            if (item == null || !item.IsImage)
            {
                return;
            }
            CancelChanges?.Invoke(this, new EventArgs<MediaItem>(item));
            ActivityMonitor.Current.NotifyActivity(UserActivityType.None);
        }
        void Save(MediaItem item)
        {
            if (item == null || !item.IsImage)
            {
                return;
            }
            SaveChanges?.Invoke(this, new EventArgs<MediaItem>(item));
            ActivityMonitor.Current.NotifyActivity(UserActivityType.None);
        }
        public event EventHandler<EventArgs<IDialogResult>> ResultChanged;
    }
}
