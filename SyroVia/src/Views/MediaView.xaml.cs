/*
 * Shows media items in a carousel, lets the user edit images in a Syncfusion image editor, and
 * slides a bottom panel between a save/editor position, a metadata position and a hidden position.
 * The constructor creates the view model, and assigning it subscribes this page to the model's
 * show-item, result, cancel and save events. Carousel moves update the selection and choose which
 * panel state to show. Taps and an added editor toolbar item flip that state through
 * _bottomMenuPushed, and the last editor that raised an event is kept so cancel and save requests
 * can reach it.
 */
using System;
using System.Linq;
using Syncfusion.SfImageEditor.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Common;
using SyroVia.Converters;
using SyroVia.FormControls;
using SyroVia.FormControls.Media;
using SyroVia.ViewModels;
using System.IO;
using Xamarin.Essentials;
using SyroVia.Data.Models;

namespace SyroVia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MediaView : ViewBase, IDialogView, IInteractiveView
    {
        /// <summary>
        /// True after the panel has been slid up to hidden; the tap and toolbar handlers read it to
        /// choose between showing and hiding.
        /// </summary>
        private bool _bottomMenuPushed;
        /// <summary>
        /// Null until an editor raises one of the handled events, so cancel and save requests do
        /// nothing before then.
        /// </summary>
        private SfImageEditor _editor;

        public MediaView()
        {
            InitializeComponent();
            ViewModel = new MediaViewModel();
        }

        public event EventHandler<EventArgs<IDialogResult>> ResultChanged;

        public InactivityView InactivityView => _inactivityView;

        private new MediaViewModel ViewModel
        {
            get => (MediaViewModel)base.ViewModel;
            // Each assignment subscribes this page's handlers to the new model's events.
            set
            {
                base.ViewModel = value;

                value.RequestShowItem += OnRequestShowMediaItem;
                value.ResultChanged += OnResultChanged;
                value.CancelChanges += OnCancelChanges;
                value.SaveChanges += OnSaveChangesAsync;
            }
        }

        private void OnResultChanged(object sender, EventArgs<IDialogResult> args)
        {
            ResultChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Method triggered when the carousel moves to another media item.
        /// </summary>
        /// <param name="sender">The carousel</param>
        /// <param name="args">Event args</param>
        private void OnPositionChanged(object sender, PositionChangedEventArgs args)
        {
            // Skips positions past the end of the list; with 3 items, position 3 is ignored.
            if (ViewModel.MediaItems.Any() && args.CurrentPosition < ViewModel.MediaItems.Count)
            {
                ViewModel.SelectedMediaItem = ViewModel.MediaItems[args.CurrentPosition];

                // Only non-image items that have metadata get the metadata panel; images, and
                // items without metadata, get the save bar and editor.
                if (ViewModel.SelectedMediaItem.Metadata.Any() && (!ViewModel.SelectedMediaItem.IsImage))
                    ShowMetadataView();
                else
                    ShowSaveBarAndImageEditor();
            }

            // Runs even when the selection is skipped, so any swipe counts as user activity.
            ActivityMonitor.Current.NotifyActivity(UserActivityType.None);
        }

        //Method to show and hide the bottom panel when it is tapped
        private void ImageTapped(object sender, EventArgs args)
        {
            if (_bottomMenuPushed == true)
            {
                // if the item selected is an image
                if (ViewModel.SelectedMediaItem.IsImage)
                    ShowSaveBarAndImageEditor();
                else
                    ShowMetadataView();
            }
            else
                HideSaveBarAndImageEditor();
        }

        private void ShowSaveBarAndImageEditor()
        {
            // Moves the panel down by the page height.
            _MediaSaveAndMetadataView.TranslateTo(_MediaSaveAndMetadataView.X, Height, 150, Easing.SpringOut);
            _bottomMenuPushed = false;
        }

        private void ShowMetadataView()
        {
            // Raises the panel by its collapsed height plus 20, with 35 used when that height is
            // 0: a collapsed height of 0 gives -55, and 60 gives -80.
            _MediaSaveAndMetadataView.TranslateTo(_MediaSaveAndMetadataView.X, -(_metadataView.CollapsedHeight > 0 ? _metadataView.CollapsedHeight : 35) - 20, 150, Easing.SpringIn);
            _bottomMenuPushed = false;
        }

        private void HideSaveBarAndImageEditor()
        {
            // Moves up by the smaller of the page and panel heights; a page of 800 and a panel of
            // 300 gives -300.
            _MediaSaveAndMetadataView.TranslateTo(_MediaSaveAndMetadataView.X, Math.Max(-Height, -_MediaSaveAndMetadataView.Height), 150, Easing.SpringIn);
            _bottomMenuPushed = true;
        }

        /// <summary>
        /// Event handler - toggles the metadata panel when the image editor's metadata toolbar item is selected
        /// </summary>
        /// <param name="sender"> The image editor toolbar</param>
        /// <param name="args"> The toolbar args interacted with </param>
        private void OnToolbarItemSelected(object sender, ToolbarItemSelectedEventArgs args)
        {
            // Matches the footer item added in OnSavePngAsyncToList.
            if (args.ToolbarItem.Name == "TapImageToView")
            {
                if(_bottomMenuPushed)
                    ShowMetadataView();
                else
                    HideSaveBarAndImageEditor();
            }
        }

        private void OnImageSaving(object sender, ImageSavingEventArgs args)
        {
            //save the image to the selected media item
            var stream = args.Stream;
            ViewModel.UpdateSelectedMediaItem(stream); 
            // Cancelling stops the editor's own save once the stream has been handed to the view
            // model.
            args.Cancel = true;

            _editor = sender as SfImageEditor;
            ViewModel.IsEditingImage = false;
        }

        private void OnImageEdited(object sender, ImageEditedEventArgs args)
        {
            _editor = sender as SfImageEditor;
            ViewModel.IsEditingImage = true;
        }

        private void OnSavePngAsyncToList(object sender, EventArgs e)
        {
            _editor = sender as SfImageEditor;

            if (_editor != null)
            {
                // Unsubscribing before subscribing again keeps one handler on the toolbar if this
                // runs more than once.
                _editor.ToolbarSettings.ToolbarItemSelected -= OnToolbarItemSelected;

                var footerToolbarItems = _editor.ToolbarSettings.ToolbarItems;
                footerToolbarItems.Add(new FooterToolbarItem()
                {
                    Icon = ImageSource.FromFile("eye.png"),
                    Name = "TapImageToView"
                });

                // With the header and Save item hidden, saving is started by the view model's
                // SaveChanges event instead.
                _editor.ToolbarSettings.HeaderToolbarHeight = 0;
                _editor.SetToolbarItemVisibility("Save", false);

                _editor.ToolbarSettings.ToolbarItemSelected += OnToolbarItemSelected;
            }
        }

        private void OnRequestShowMediaItem(object sender, EventArgs<MediaItem> args)
        {
            _mediaGallery.Position = ViewModel.MediaItems.IndexOf(args.Value);
            // Sets the selection directly as well, rather than waiting for the carousel's position
            // event.
            ViewModel.SelectedMediaItem = ViewModel.MediaItems[_mediaGallery.Position];
        }

        private void OnCancelChanges(object sender, EventArgs<MediaItem> args)
        {
             // Discards the edits in the last editor that raised an event.
             _editor?.Reset();
            
        }

        private void OnSaveChangesAsync(object sender, EventArgs<MediaItem> args)
        {
            // Saving raises ImageSaving, which OnImageSaving handles by passing the stream to the
            // view model.
            _editor?.Save();
        }
    }
}
