namespace SyroVia.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.CommunityToolkit.ObjectModel;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Dalrinor.Protobuf;
    using SyroVia.Common;
    using SyroVia.Data;
    using SyroVia.Data.Models;
    using SyroVia.Data.Repositories;
    using SyroVia.Diagnostics;
    using SyroVia.FormControls;
    using SyroVia.Imaging;
    using SyroVia.Localisation;
    using SyroVia.Messages;

    internal class MessageViewModel : ViewModelBase, IDisposable
    {
        #region Fields

        private MediaItem attachedMediaItem;
        private ImageSource attachmentSource;
        private bool canSendMessages;
        private FileRepository fileRepository;
        private readonly object isDisposedLocker = new object();
        private readonly ImageLoader imageLoader;
        private readonly ICommand doneCommand;
        private readonly AsyncCommand sendCommand;
        private readonly ICommand photoCommand;
        private readonly ICommand removeCommand;
        private readonly MediaController attachmentController;
        private readonly IList<MessageItem> messageItems = new List<MessageItem>();
        private readonly object itemsLocker = new object();
        private CancellationTokenSource messageCancellationSource = new CancellationTokenSource();
        private ObservableCollection<MessageItem> messages;
        private EventHandler<EventArgs> requestHeightUpdate;
        private EventHandler<Common.EventArgs<MessageItem>> requestShowItem;
        private EventHandler<Common.EventArgs<IDialogResult>> resultChanged;
        private bool isDisposed;
        private string messageText;
        private string title;
        #endregion

        public MessageViewModel()
        {
            this.imageLoader = new ImageLoader(SessionStateManager.Current.CurrentUser.DataKey);
            this.fileRepository = new FileRepository();

            this.doneCommand = new Command(this.OnDoneCommand);
            this.sendCommand = new AsyncCommand(this.OnSendCommandAsync, this.CheckCanSend, allowsMultipleExecutions: false);
            this.photoCommand = new AsyncCommand(this.OnAttachPhotoAsync);
            this.removeCommand = new Command(this.OnRemovePhoto);

            this.attachmentController = new MediaController();
        }

        #region Public Properties
        public ImageSource AttachmentSource
        {
            get { return this.attachmentSource; }
            set
            {
                if (this.SetProperty(ref this.attachmentSource, value))
                {
                    this.requestHeightUpdate?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool CanSendMessages
        {
            get { return this.canSendMessages; }
            set { this.SetProperty(ref this.canSendMessages, value); }
        }

        public ICommand DoneCommand
        {
            get { return this.doneCommand; }
        }
        public AsyncCommand SendCommand
        {
            get { return this.sendCommand; }
        }
        public ICommand PhotoCommand
        {
            get { return this.photoCommand; }
        }

        public ICommand RemoveCommand
        {
            get { return this.removeCommand; }
        }

        public string MessageText
        {
            get { return this.messageText; }
            set
            {
                if (this.SetProperty(ref this.messageText, value))
                {
                    this.SendCommand.ChangeCanExecute();
                }
            }
        }
        public ObservableCollection<MessageItem> Messages
        {
            get { return this.messages; }
            set { this.SetProperty(ref this.messages, value); }
        }

        public bool ShowRemove
        {
            get { return this.attachedMediaItem != null; }
        }
        public string Title
        {
            get { return this.title; }
            set { this.SetProperty(ref this.title, value); }
        }
        #endregion

        #region Event Handling
        internal event EventHandler<EventArgs> RequestHeightUpdate
        {
            add { this.requestHeightUpdate += value; }
            remove { this.requestHeightUpdate -= value; }
        }
        internal event EventHandler<Common.EventArgs<MessageItem>> RequestShowItem
        {
            add { this.requestShowItem += value; }
            remove { this.requestShowItem -= value; }
        }
        #endregion

        #region Public Methods
        public override async Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            await base.SetArgumentsAsync(arguments);

            var fRepo = new FeatureRepository();
            this.CanSendMessages = await fRepo.CanSendMessagesAsync();

            // Register for import in order to show new message from the service.
            MessagingCenter.Subscribe<ItemImportedMessage>(this, nameof(ItemImportedMessage), async item =>
            {
                if (item.ItemType == XPacketType.PtMessage)
                {
                    // Passing false leaves scrolling to ShowLatestItem, so an incoming message
                    // does not force the view to that specific item.
                    await this.LoadItemAsync(item.ItemId, false);
                }
#if OTHER_PRODUCT_PACKET_TYPES // message file, event and committee packets have no 006 counterpart
                else if (item.ItemType == XPacketType.MessageFile || item.ItemType == XPacketType.MessageEvent || item.ItemType == XPacketType.MessageCommittee)
                {
                    // CanSendMessages raises a bindable property change, so it is set on the main
                    // thread; file, event and committee packets can change the feature state
                    // without adding a message.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        this.CanSendMessages = await fRepo.CanSendMessagesAsync();
                    });
                }
#endif
            });

            // Loading is not awaited so navigation finishes at once; Messages stays null until a
            // main-thread assignment in LoadItemsAsync or LoadItemAsync runs, and anything that reads Messages
            // before then must allow for null.
            _ = Task.Run(async () => await this.LoadItemsAsync());
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Send is allowed with text alone, an attachment alone, or both; an empty string counts as
        /// no text.
        /// </summary>
        private bool CheckCanSend()
        {
            return !string.IsNullOrEmpty(this.MessageText) || this.attachedMediaItem != null;
        }

        /// <summary>
        /// Builds the whole list off the UI thread and swaps it in with one assignment, so bindings
        /// see a single collection change instead of one per message.
        /// </summary>
        private async Task LoadItemsAsync()
        {
            try
            {
                var messageRepository = new MessageRepository();
                var messages = await messageRepository.ListMessagesAsync(SessionStateManager.Current.CurrentRecord.RecordIndexId);
                var messageFiles = await messageRepository.ListMessageFilesAsync(SessionStateManager.Current.CurrentRecord.RecordIndexId);
                var unreadMessageCount = await messageRepository.UnreadMessageCountAsync(SessionStateManager.Current.CurrentRecord.RecordIndexId);

                var items = new List<MessageItem>();
                foreach (var message in messages)
                {
                    var item = new MessageItem(message, this.imageLoader);

                    // Only the first file matching a message is shown; further files for the same
                    // message are ignored.
                    var mediaFile = messageFiles.FirstOrDefault(f => f.MessageId == message.MessageId);
                    // A file row without a FileId is treated as no attachment.
                    if (!string.IsNullOrEmpty(mediaFile?.FileId))
                    {
                        item.MediaItem = new MediaItem
                        {
                            FileId = mediaFile.FileId,
                            Filename = mediaFile.OriginalName,
                            Description = mediaFile.OriginalName,
                            MaxThumbnailSize = ThumbnailSizes.MaxMessageThumbnailSize
                        };
                    }

                    items.Add(item);
                }

                // Update UI.
                ThreadHelper.RunOnMainThread(() =>
                {
                    // Replaces the collection outright; items added by LoadItemAsync before this
                    // runs are discarded with the old collection.
                    this.Messages = new ObservableCollection<MessageItem>(items);
                });
            }
            catch (Exception ex)
            {
                LogService.Error("Message.Load.Error", ex);
            }
        }

        private async Task OnAttachPhotoAsync()
        {
            // Returns null when the user cancels, in which case any earlier attachment is kept.
            var mediaItem = await this.attachmentController.AddMediaItemAsync(MediaTypes.Image | MediaTypes.ImageFile, ThumbnailSizes.MaxMessageThumbnailSize, 0, 0, null);
            if (mediaItem != null)
            {
                this.attachedMediaItem = mediaItem;
                this.AttachmentSource = mediaItem.ThumbnailSource.Value;
            }

            this.SendCommand.ChangeCanExecute();
            this.OnPropertyChanged(nameof(this.ShowRemove));
        }

        private void OnDoneCommand()
        {
            // Unsubscribing here stops imports from updating a dismissed view even if Dispose runs
            // later.
            ActivityMonitor.Current.NotifyActivity(UserActivityType.MessageViewDismissed);
            MessagingCenter.Unsubscribe<ItemImportedMessage>(this, nameof(ItemImportedMessage));
            IDialogResult result = new MessageViewResult();
            this.resultChanged?.Invoke(this, new Common.EventArgs<IDialogResult>(result));
        }

        /// <summary>
        /// Order matters: the attachment is stored and its ID collected first, then the message is
        /// saved with that ID, then the MessageFile row links the two using the MessageId assigned
        /// by SaveAsync.
        /// </summary>
        private async Task OnSendCommandAsync()
        {
            var messageRepo = new MessageRepository();
            var fileRepository = new MessageFileRepository();
            var messageFilesIndex = new List<string>();

            var message = new Message();
            // fileToSave and mf are the same object, so assigning FileId updates the attached item
            // itself.
            var mf = this.attachedMediaItem;
            if (mf != null)
            {
                // Files get sent BEFORE the message they're associated with.
                if (string.IsNullOrEmpty(mf.FileId))
                {
                    var fileToSave = mf;
                    fileToSave.FileId = await this.fileRepository.TransferToFileStorageAsync(mf.FilePath);
                    LogService.Debug($"Staging message attachment with ID {mf.FileId}");

                    // Process thumbnail.
                    if (mf.IsImage || mf.IsVideo)
                    {
                        // The thumbnail sits beside the file with the thumbnail extension, for
                        // example photo.mp4 becomes photo with the JPEG extension; it
                        // is stored too so the recipient can show it without the full image.
                        await this.fileRepository.TransferToFileStorageAsync(Path.ChangeExtension(mf.FilePath, Dalrinor.IO.Format.Image.JPEG.PreferredExtension));
                    }

                    mf.SavedDate = DateTime.UtcNow;
                }
                messageFilesIndex.Add(mf.FileId);
            }
            message.Body = this.messageText;
            message.Subject = string.Empty;
            message.UserId = SessionStateManager.Current.CurrentUser.UserId;
            message.RecordIndexId = SessionStateManager.Current.CurrentRecord.RecordIndexId;
            message.DateCreated = DateTime.UtcNow;
            // Outgoing messages are marked read at creation so they never count as unread for the
            // sender.
            message.DateRead = DateTime.UtcNow;
            message.TempMessageId = Guid.NewGuid();
            // Links this message as a response to the most recent incoming message.
            message.ResponseId = await messageRepo.LastIncomingMessageAsync();
            await messageRepo.SaveAsync(message, messageFilesIndex);

            if (mf != null)
            {
                var serverFile = new Dalrinor.Protobuf.XFile();
                var messageFile = new MessageFile();

                serverFile.FileID = mf.FileId;
                serverFile.OriginalName = mf.Filename;
                serverFile.SavedDate = mf.SavedDate.Ticks;
                messageFile.FileId = mf.FileId;
                messageFile.MessageId = message.MessageId;
                messageFile.OriginalName = mf.Filename;

                LogService.Debug($"Staging file content for transfer: {messageFile.MessageId}");
                await fileRepository.SaveAsync(messageFile);

                var outgoingItem = await this.fileRepository.GetServerFileAsync(mf.FileId);
                // The upload is queued only when a server file row exists; it is flagged
                // SentToServer right after queueing so it is not queued twice.
                if (outgoingItem != null)
                {
                    OutgoingDataWriter.WriteData(mf.FileId, XPacketType.PtFile, XAction.Insert, mf.FileId, false);
                    outgoingItem.SentToServer = true;
                    await this.fileRepository.UpdateServerFileAsync(outgoingItem);
                }
            }

            // The draft is cleared only after every save succeeds; if a step throws, text and
            // attachment remain so the user can retry.
            this.MessageText = null;
            this.attachedMediaItem = null;
            this.AttachmentSource = null;

            this.SendCommand.ChangeCanExecute();
            this.OnPropertyChanged(nameof(this.ShowRemove));

            // Passing true scrolls to the message just sent.
            await this.LoadItemAsync(message.MessageId, true);
        }

        private void OnRemovePhoto()
        {
            this.attachedMediaItem = null;

            this.SendCommand.ChangeCanExecute();
            this.OnPropertyChanged(nameof(this.ShowRemove));
            this.AttachmentSource = null;
        }

        private void RefreshLocale()
        {
            this.Title = AppResources.Messages;
        }
        #endregion

        #region Event Handling
        public event EventHandler<Common.EventArgs<IDialogResult>> ResultChanged
        {
            add { this.resultChanged += value; }
            remove { this.resultChanged -= value; }
        }
        #endregion

        #region IDisposable Support
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag is read and set under the lock so that concurrent calls release resources only
        /// once.
        /// </summary>
        private void Dispose(bool disposing)
        {
            bool bIsDisposed;
            lock (this.isDisposedLocker)
            {
                bIsDisposed = this.isDisposed;
                this.isDisposed = true;
            }

            if (!bIsDisposed)
            {
                // Cancelling stops any pending mark-as-read delay from touching repositories after
                // disposal.
                this.messageCancellationSource?.Cancel();
                this.messageCancellationSource?.Dispose();
                this.messageCancellationSource = null;

                MessagingCenter.Unsubscribe<ItemImportedMessage>(this, nameof(ItemImportedMessage));

                this.imageLoader.Dispose();

                this.attachmentController.Dispose();
            }
        }
        #endregion

        private async Task LoadItemAsync(int messageId, bool forceShowItem)
        {
            try
            {
                LogService.Debug($"LoadItemAsync: {messageId}");

                var messageRepository = new MessageRepository();
                var message = await messageRepository.LoadMessageAsync(messageId);
                var messageFiles = await messageRepository.LoadMessageFilesForMessageAsync(messageId);
                var unreadMessageCount = await messageRepository.UnreadMessageCountAsync(SessionStateManager.Current.CurrentRecord.RecordIndexId);

                // Update UI...
                if (message != null)
                {
                    ThreadHelper.RunOnMainThread(() =>
                    {
                        // Reuses an existing row when the message is already listed, so a
                        // re-import updates it instead of duplicating it.
                        if (this.Messages == null)
                            this.Messages = new ObservableCollection<MessageItem>();

                        var item = this.Messages.FirstOrDefault(i => i.MessageId == messageId);
                        if (item == null)
                        {
                            item = new MessageItem(message, this.imageLoader);

                            var mediaFile = messageFiles.FirstOrDefault(f => f.MessageId == messageId);
                            if (!string.IsNullOrEmpty(mediaFile?.FileId))
                            {
                                item.MediaItem = new MediaItem
                                {
                                    FileId = mediaFile.FileId,
                                    Filename = mediaFile.OriginalName,
                                    Description = mediaFile.OriginalName,
                                    MaxThumbnailSize = ThumbnailSizes.MaxMessageThumbnailSize
                                };
                            }

                            this.Messages.Add(item);
                        }
                        else
                        {
                            item.Message = message;
                        }

                        if (forceShowItem)
                            this.requestShowItem?.Invoke(this, new Common.EventArgs<MessageItem>(item));

                        this.ShowLatestItem();
                        // Fire-and-forget; each load starts its own five-second timer, so several
                        // arrivals close together cause several passes, but each pass only updates
                        // items that are still unread.
                        _ = this.MarkAllAsReadDelayedAsync();
                    });
                }
            }
            catch (Exception ex)
            {
                LogService.Error("Messages.LoadItem.Error", ex);
            }
        }

        private void ShowLatestItem()
        {
            // Show the first unread message, else the latest.
            var newMessage = this.Messages.FirstOrDefault(m => m.IsUnread);
            if (newMessage == null)
                newMessage = this.Messages.LastOrDefault();

            if (newMessage != null)
                this.requestShowItem?.Invoke(this, new Common.EventArgs<MessageItem>(newMessage));
        }

        private async Task MarkAllAsReadDelayedAsync()
        {
            // The five-second wait lets the user see unread markers before they clear; after
            // Dispose this throws a cancellation exception inside the discarded task, so nothing
            // is marked.
            await Task.Delay(5000, this.messageCancellationSource.Token);
            await this.MarkAllAsReadAsync();
        }

        private async Task MarkAllAsReadAsync()
        {
            // The query is deferred, and each item stops matching once DateRead is set, so it is
            // safest to run this on the main thread, where LoadItemAsync starts it.
            var messagesToMark = this.Messages.Where(item => item.IsUnread);
            var messageRepository = new MessageRepository();
            foreach (var messageToMark in messagesToMark)
            {
                messageToMark.DateRead = DateTime.UtcNow;
                await messageRepository.UpdateAsync(messageToMark.Message);
            }
            // RefreshLocale resets Title from resources; it runs on the main thread because Title
            // is bound.
            ThreadHelper.RunOnMainThread(this.RefreshLocale);
        }
    }
}
