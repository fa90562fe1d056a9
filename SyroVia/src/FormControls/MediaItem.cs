using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Dalrinor.Protobuf;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.FormControls.Media;
using SyroVia.Imaging;

namespace SyroVia.FormControls
{
    /// <summary>
    /// One photo, video, sound or document shown by a media control, with the ids that tie it to
    /// its stored file and album. Its content is read through the source set by SetSource.
    /// </summary>
    public class MediaItem : NotifyObject, IImageContainer
    {
        /// <summary>
        /// Placeholder shown while a new item is being captured.
        /// </summary>
        public static readonly MediaItem EmptyMediaItem = new MediaItem();

        private string fileId;
        private string filename;
        private string filePath;
        private string description;
        private IMediaItemAlbum album;
        private ICollection<string> tag = new List<string>();
        private ICollection<MetadataItem> metadata = new List<MetadataItem>();
        private ICollection<ExifItem> exif = new List<ExifItem>();
        private bool isSelected;
        private bool isDirty;
        private bool isLoading = true;
        private Func<Stream> sourceStreamProvider;
        private Lazy<ImageSource> thumbnailSource = new Lazy<ImageSource>(() => null);

        public MediaItem()
        {
        }

        /// <summary>
        /// An item stored on the device, in the album it was listed from.
        /// </summary>
        internal MediaItem(MediaFile file, MediaAlbum mediaAlbum)
        {
            Id = file.Id;
            ServerId = file.ServerId;
            TemporaryId = file.TemporaryId;
            fileId = file.FileId;
            filename = file.OriginalName;
            description = file.Description;
            FileType = file.FileType;
            MediaType = MediaItemHelper.MediaTypeFromFileType(file.FileType);
            SavedDate = file.SavedDate;
            tag = file.TagProto?.Items.ToList() ?? new List<string>();
            album = mediaAlbum == null ? null
                : mediaAlbum.GroupId.HasValue ? new GroupMediaAlbum(mediaAlbum.GroupId.Value, mediaAlbum.Id, mediaAlbum.ServerId, mediaAlbum.TemporaryId)
                : mediaAlbum.UserId.HasValue ? new UserMediaAlbum(mediaAlbum.UserId.Value, mediaAlbum.Id, mediaAlbum.ServerId, mediaAlbum.TemporaryId)
                : mediaAlbum.RecordIndexId.HasValue ? new RecordIndexMediaAlbum(mediaAlbum.RecordIndexId.Value, mediaAlbum.Id, mediaAlbum.ServerId, mediaAlbum.TemporaryId)
                : new GlobalMediaAlbum(mediaAlbum.Id, mediaAlbum.ServerId, mediaAlbum.TemporaryId);
        }

        /// <summary>
        /// Raised when SetSource has given the item its content.
        /// </summary>
        public event EventHandler SourceLoaded;

        public int Id { get; set; }

        public int? ServerId { get; set; }

        public Guid? TemporaryId { get; set; }

        public Guid Guid => TemporaryId ?? Guid.Empty;

        /// <summary>
        /// Identifies the item within a library: its stored file.
        /// </summary>
        public string Key => FileId;

        public string FileId
        {
            get => fileId;
            set => SetProperty(ref fileId, value, onChanged: MarkDirty);
        }

        public string Filename
        {
            get => filename;
            set => SetProperty(ref filename, value, onChanged: MarkDirty);
        }

        public string FilePath
        {
            get => filePath;
            set => SetProperty(ref filePath, value);
        }

        /// <summary>
        /// Taken from the file id, or from the path when there is no file id; empty when neither is set.
        /// </summary>
        public string Extension => Path.GetExtension(string.IsNullOrEmpty(FileId) ? FilePath ?? string.Empty : FileId);

        public XMediaType FileType { get; set; }

        public MediaTypes MediaType { get; set; }

        public string Description
        {
            get => description;
            set => SetProperty(ref description, value, onChanged: MarkDirty);
        }

        /// <summary>
        /// The record index or user the item was captured for.
        /// </summary>
        public object Owner { get; set; }

        public IMediaItemAlbum Album
        {
            get => album;
            set => SetProperty(ref album, value, onChanged: MarkDirty);
        }

        public MediaRetentionPolicy RetentionPolicy { get; set; }

        public DateTime SavedDate { get; set; }

        public ICollection<string> Tag
        {
            get => tag;
            set => SetProperty(ref tag, value, onChanged: MarkDirty);
        }

        public ICollection<MetadataItem> Metadata
        {
            get => metadata;
            set => SetProperty(ref metadata, value, onChanged: MarkDirty);
        }

        public ICollection<ExifItem> Exif
        {
            get => exif;
            set => SetProperty(ref exif, value);
        }

        /// <summary>
        /// Text an expression can match the item by.
        /// </summary>
        public string Content { get; set; }

        public Size MaxThumbnailSize { get; set; }

        public double VideoWidth { get; set; }

        public double VideoHeight { get; set; }

        public ICommand VideoPauseCommand { get; set; } = new Command(() => { });

        public bool IsSelected
        {
            get => isSelected;
            set => SetProperty(ref isSelected, value);
        }

        /// <summary>
        /// True for an item not yet stored on the device, or changed since it was listed.
        /// </summary>
        public bool IsDirty => isDirty || IsNew;

        public bool IsNew => Id == 0;

        public bool IsLoading
        {
            get => isLoading;
            private set => SetProperty(ref isLoading, value);
        }

        public bool IsStaticMediaType => this is StaticMediaItem;

        public bool IsImage => MediaItemHelper.IsImage(this);

        public bool IsVideo => MediaItemHelper.IsVideo(this);

        public bool IsAudio => MediaItemHelper.IsAudio(this);

        public bool IsAudioOrVideo => IsAudio || IsVideo;

        public bool IsPdf => MediaItemHelper.IsPdf(this);

        public bool IsData => MediaItemHelper.IsData(this);

        public bool IsOnline => MediaItemHelper.IsOnline(this);

        /// <summary>
        /// A new stream over the content on each read, or null before SetSource.
        /// </summary>
        public Stream SourceStream => sourceStreamProvider?.Invoke();

        public ImageSource ImageSource => sourceStreamProvider == null ? null : ImageSource.FromStream(sourceStreamProvider);

        public string VideoSource => FilePath;

        public Lazy<ImageSource> ThumbnailSource => thumbnailSource;

        public bool AcceptsThumbnails => true;

        public void SetSource(string resourcePath, Func<Stream> imageStreamProvider, Func<ImageContainerThumbnail> imageThumbnailProvider, int displayHeight)
        {
            sourceStreamProvider = imageStreamProvider;
            thumbnailSource = new Lazy<ImageSource>(() => imageThumbnailProvider?.Invoke()?.ThumbnailLoad());
            IsLoading = false;

            OnPropertyChanged(nameof(SourceStream));
            OnPropertyChanged(nameof(ImageSource));
            OnPropertyChanged(nameof(VideoSource));
            OnPropertyChanged(nameof(ThumbnailSource));
            SourceLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A copy with the same ids, content source and lists (the lists themselves are copied),
        /// without the original's listeners.
        /// </summary>
        public MediaItem Clone()
        {
            return new MediaItem
            {
                Id = Id,
                ServerId = ServerId,
                TemporaryId = TemporaryId,
                fileId = fileId,
                filename = filename,
                filePath = filePath,
                description = description,
                FileType = FileType,
                MediaType = MediaType,
                Owner = Owner,
                album = album,
                RetentionPolicy = RetentionPolicy,
                SavedDate = SavedDate,
                tag = tag.ToList(),
                metadata = metadata.ToList(),
                exif = exif.ToList(),
                Content = Content,
                MaxThumbnailSize = MaxThumbnailSize,
                VideoWidth = VideoWidth,
                VideoHeight = VideoHeight,
                isDirty = isDirty,
                isLoading = isLoading,
                sourceStreamProvider = sourceStreamProvider,
                thumbnailSource = thumbnailSource,
            };
        }

        private void MarkDirty() => isDirty = true;
    }
}
