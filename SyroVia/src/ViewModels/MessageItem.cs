/*
 * Wraps a Message for display in a conversation, exposing its fields plus layout values derived
 * from two facts: whether the sender is the current user, and whether a media attachment with a
 * file id is present. The assigned MediaItem drives attachment visibility, sizing and the
 * thumbnail. The first read of Thumbnail starts a background load through the shared ImageLoader.
 * Both that load's completion and the media item's SourceLoaded event raise a Thumbnail change so
 * bindings read it again. The attachment command opens a single-media view for the item.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using FFImageLoading.Forms;
using MetadataExtractor;
using MetadataExtractor.Formats.Bmp;
using MetadataExtractor.Formats.FileSystem;
using MetadataExtractor.Formats.Gif;
using MetadataExtractor.Formats.Jpeg;
using MetadataExtractor.Formats.Png;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.ObjectModel;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.FormControls;
using SyroVia.Imaging;
using SyroVia.Localisation;
using SyroVia.Views;

namespace SyroVia.ViewModels
{
    internal class MessageItem : NotifyObject
    {
	    /// <summary>
	    /// Set when a thumbnail load starts and never reset here, so each instance starts at most
	    /// one load.
	    /// </summary>
	    private bool thumbnailInitialising;
	    private readonly ImageLoader imageLoader;
	    private MediaItem mediaItem;

	    public MessageItem(Message message, ImageLoader imageLoader)
	    {
		    SetMessage(message);
		    ShowAttachmentCommand = new AsyncCommand(ShowAttachmentAsync);
		    this.imageLoader = imageLoader;
	    }

	    internal string AttachmentFilename => MediaItem?.Filename;
		
        public bool IsMessageFromSelf
        {
            get
            {
                // A message with no UserId is treated as the user's own, so it aligns to the end.
                if (Message.UserId == null)
                    return true;
                return Message.UserId == SessionStateManager.Current.CurrentUser.UserId;
            }
        }

        public ICommand ShowAttachmentCommand { get; }

        public Message Message { get; internal set; }

        private void SetMessage(Message message)
        {
	        Message = message;
        }        

        public int MessageId
        {
            get { return Message.MessageId; }
            set { Message.MessageId = value; }
        }

        public string Body
        {
            get
            {
	            // Only a message with neither body text nor an attachment shows the localised
	            // acknowledgement. A message that has an attachment but an empty body returns that
	            // empty or null body unchanged.
	            if (string.IsNullOrEmpty(Message.Body) && string.IsNullOrEmpty(GetAttachmentId()))
	            {
		            return AppResources.Acknowledged;
	            }
	            return Message.Body?.Replace("&#39;", "'");
            }
            set { Message.Body = value; }
        }

        public DateTime DateCreated
        {
            get { return Message.DateCreated; }
            set { Message.DateCreated = value; }
        }

        public bool IsUnread => DateRead == null;

        public DateTime? DateRead
        {
            get { return Message.DateRead; }
            set { Message.DateRead = value; OnPropertyChanged("WasRead"); }
        }

        public MediaItem MediaItem
        {
            get { return mediaItem; }
            // Each assigned item gets a SourceLoaded handler, and Thumbnail is announced so a
            // bound view re-reads the new item's source.
            set { SetProperty(ref mediaItem, value, "mediaItem"); if (mediaItem != null) mediaItem.SourceLoaded += MediaItem_SourceLoaded; OnPropertyChanged("Thumbnail");}
        }

        public string Subject => Message.Subject;

        public LayoutOptions MessagePosition
        {
            get
            {
                if (IsMessageFromSelf)
                    return LayoutOptions.End;
                else
                    return LayoutOptions.Start;
            }
        }

        public double AttachmentCornerRadius
        {
            get
            {
                if (ShowAttachment)
                    return 7;
                else
                    return 0;
            }
        }

        public double AttachmentHeight => AttachmentWidth;

        public double AttachmentWidth
        {
            get
            {
                // Both screen dimensions must exceed 350; for example, a 400 by 300 screen gives
                // 250. Without an attachment the size is 0, collapsing the image area.
                if (ShowAttachment)
                    if (AppSettings.ScreenHeight > 350 && AppSettings.ScreenWidth > 350)
                        return 300;
                    else
                        return 250;
                else
                    return 0;
            }
        }

        public double BodyWidth
        {
            get
            {
                if (AppSettings.ScreenHeight > 350 && AppSettings.ScreenWidth > 350)
                    return 300;
                else
                    return 250;
            }
        }

        public LayoutOptions DatePosition
        {
            get
            {
                if (IsMessageFromSelf)
                    return LayoutOptions.End;
                else
                    return LayoutOptions.Start;
            }
        }		

	    private string GetAttachmentId() => MediaItem?.FileId;

	    public Lazy<ImageSource> Thumbnail
	    {
		    get
		    {
			    // Reading this property has a side effect: the first read with a media item
			    // triggers loading. The current ThumbnailSource is returned immediately, even if
			    // it is not loaded yet.
			    if (!thumbnailInitialising && MediaItem != null)
			    {
				    LoadThumbnail();
			    }
			    return MediaItem?.ThumbnailSource;
		    }
	    }

		public bool ShowAttachment => !string.IsNullOrEmpty(GetAttachmentId());

        public bool ShowSubject => !string.IsNullOrEmpty(Message.Subject);
		
        private async Task ShowAttachmentAsync()
        {
            // With no file id there is nothing to show, so no navigation happens.
            if (string.IsNullOrEmpty(GetAttachmentId())) return;
            await NavigationService.Current.ShowAsync<SingleMediaView>(new Dictionary<string, object>
            {
                {"mediaItem", MediaItem}
            }, true);
            // Runs only after the awaited navigation call returns, reporting activity of type
            // None.
            ActivityMonitor.Current.NotifyActivity(UserActivityType.None);            
        }

        private void LoadThumbnail()
	    {
			// The flag is set before the task starts, so the Thumbnail notification raised later
			// cannot start a second load.
			thumbnailInitialising = true;

			Task.Run(async () => 
			{				
							
				await imageLoader.LoadImagesAsync(GetAttachmentId(), MediaItem);
				// Raised after loading completes, so bindings fetch the now-populated thumbnail.
				OnPropertyChanged("Thumbnail");

			});
	    }

	    private void MediaItem_SourceLoaded(object sender, EventArgs e)
	    {
		    OnPropertyChanged("Thumbnail");
	    }
    }
}
