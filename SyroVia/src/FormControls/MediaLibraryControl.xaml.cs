/*
 * Shows a form field's media items as a grid of tiles. The full set of items lives in
 * allMediaItems, and the tag-filtered visible set lives in MediaItems, which is bound to the list
 * view. Items arrive through SetValue/SetMediaItems, AddMediaItem or Consume, and TagFilterUpdated
 * rebuilds the visible set from the full one. In upload modes, when the control is editable, that
 * rebuild puts a static add tile first. Taps go through the two commands to the injected delegates
 * according to Mode, and additions and selection changes are reported through the callback. Tile
 * size comes from the constructor arguments and again from the list view's measured size on the
 * first valid size allocation.
 */
using Syncfusion.ListView.XForms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Common;
using SyroVia.Converters;
using SyroVia.FormControls.Events;
using SyroVia.FormControls.Media;
using SyroVia.Media;

namespace SyroVia.FormControls
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MediaLibraryControl : ContentView, IEditable, IValueProvider, IFormControl, IExternalFileConsumer, IMediaContainer
    {
        private Color borderColor;
        /// <summary>
        /// Set on the first size allocation where the control and the list view both have real
        /// sizes, so sizing from the measured list view happens only once.
        /// </summary>
        private bool isInitialized;

        /// <summary>
        /// Asked to extract content only for items added by AddMediaItem or Consume; items shown by
        /// a filter rebuild are not passed to it.
        /// </summary>
        private readonly IMediaItemExtractionController controller;
        /// <summary>
        /// Receives the control, its state, and either the item just selected or toggled, or null.
        /// </summary>
        private readonly Action<IValueProvider, ControlState, object> mediaLibraryControlCallback;
        private readonly Func<IMediaContainer, AddMediaItemEventArgs, Task> addMediaItemTapCommand;
        private readonly Func<IFormControl, ViewMediaItemEventArgs, Task> viewMediaItemTapCommand;

        /// <summary>
        /// Number of grid columns, also used as the grid's span count; mediaCellsNumber is the
        /// matching row count used for tile height.
        /// </summary>
        private int mediaCellsInRow;
        private int mediaCellsNumber;
        private double mediaTileWidth;
        private double mediaTileHeight;
        private MediaMode mode;
        /// <summary>
        /// Comma-separated tag list; see GetTagsFromTagFilter for how it is split.
        /// </summary>
        private string tagFilter;

        private readonly ICommand thumbnailTapCommand;
        private readonly ICommand addTapCommand;

        /// <summary>
        /// The full, unfiltered item set; MediaItems holds only the items that pass the filter,
        /// plus any add tile.
        /// </summary>
        private List<MediaItem> allMediaItems = new List<MediaItem>();
        public readonly ObservableCollection<MediaItem> MediaItems = new ObservableCollection<MediaItem>();

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent has created
        /// mediaLibraryListView before SetTileSize uses it.
        /// </summary>
        internal MediaLibraryControl(IMediaItemExtractionController controller, IMediaItemsController itemsController, int width, int height, Action<IValueProvider, ControlState, object> callback, Func<IMediaContainer, AddMediaItemEventArgs, Task> addMediaItemCommand, Func<IFormControl, ViewMediaItemEventArgs, Task> viewMediaItemCommand) 
            : this()
        {
            this.controller = controller;
            this.ItemsController = itemsController;
            this.mediaLibraryControlCallback = callback;
            this.addMediaItemTapCommand = addMediaItemCommand;
            this.viewMediaItemTapCommand = viewMediaItemCommand;

            // A width or height of 0 falls back to the list view's current size.
            SetTileSize(width, height);
        }

        public MediaLibraryControl()
        {
            InitializeComponent();
            thumbnailTapCommand = new Command<MediaItem>(MediaItemTapped);
            addTapCommand = new Command(AddMediaItemTapped);
            mediaLibraryListView.ItemsSource = MediaItems;
        }

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColorProperty), typeof(Color), typeof(MediaLibraryControl));

        private List<string> GetTagsFromTagFilter()
        {
            // Tokens are not trimmed, so "a, b" yields "a" and " b"; an empty or null filter
            // yields an empty list, which means no filtering.
            return !string.IsNullOrEmpty(tagFilter) ? tagFilter.Split(',').ToList() : new List<string>();
        }

        public ICommand ThumbnailTapCommand => thumbnailTapCommand;

        public ICommand AddTapCommand => addTapCommand;

        public double TileWidth
        {
            get => mediaTileWidth;
            set
            {
                if (mediaTileWidth != value)
                {
                    mediaTileWidth = value;
                    OnPropertyChanged(nameof(this.TileWidth));
                }
            }
        }

        public double TileHeight
        {
            get => mediaTileHeight;
            set
            {
                if (mediaTileHeight != value)
                {
                    mediaTileHeight = value;
                    OnPropertyChanged(nameof(this.TileHeight));
                }
            }
        }

        public Color BorderColor
        {
            get => borderColor;
            set
            {
                if (borderColor != value)
                {
                    borderColor = value;
                    OnPropertyChanged(nameof(this.BorderColor));
                }
            }
        }

        #region IFormControl implementation

        public ControlState ControlState { get; set; }
        public FontAttributes FontAttributes { get; set; }
        public string FontFamily { get; set; }
        public double FontSize { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsReadOnly { get; set; }
        public Color TextColor
        {
            get => this.GetValue<Color>(TextColorProperty);
            set => this.SetValue(TextColorProperty, value);
        }
        /// <summary>
        /// Builds a new brush from the current TextColor on every read.
        /// </summary>
        public SolidColorBrush TextBrush => new SolidColorBrush(TextColor);
        public ThemeController ThemeController { get; set; }
        public int? ZIndex { get; set; }
        public int? CornerRadius { get; set; }

        #endregion
        #region IValueProvider implementation

        /// <summary>
        /// Only a List&lt;MediaItem&gt; is accepted; any other value, null included, leaves the
        /// items unchanged and returns null.
        /// </summary>
        public object SetValue(object value)
        {
            if (value is List<MediaItem> mediaItems)
            {
                SetMediaItems(mediaItems);
                return mediaItems;
            }
            return null;
        }
        
        #endregion
        #region IMediaContainer implementation

        public bool AllowDeletion => this.IsEnabled && !this.IsReadOnly;
        public AllowedFlashMode AllowedFlashMode { get; set; }
        public MediaTypes AllowedMediaTypes { get; set; }
        public int ImageSizeLimit { get; set; }
        public int FileSizeLimit { get; set; }
        public int MediaLengthLimit { get; set; }
        public bool ServerOnly { get; set; }
        public IMediaItemsController ItemsController { get; }
        public int? MaximumAllowedItems { get; set; }

        #endregion
        #region MediaLibraryControl implementation

        public string TagFilter
        {
            get => tagFilter;
            set
            {
                // Assigning the same filter again does not trigger a rebuild.
                if (value != tagFilter)
                {
                    tagFilter = value;
                    TagFilterUpdated();
                }
            }
        }

        public MediaMode Mode
        {
            get => mode;
            // Changing the mode does not rebuild the list, so an add tile appears or disappears
            // only at the next TagFilterUpdated.
            set
            {
                mode = value;
                OnPropertyChanged(nameof(Mode));
            }
        }

        /// <summary>
        /// When a filter is set, the item's tags are replaced by the filter's tags so it matches
        /// the current filter. It is then appended to both lists, extracted, and reported through
        /// the callback.
        /// </summary>
        public void AddMediaItem(MediaItem mediaItem)
        {
            if (!string.IsNullOrEmpty(TagFilter))
            {
                mediaItem.Tag = GetTagsFromTagFilter();
            }
            allMediaItems.Add(mediaItem);
            AddMediaTile(mediaItem, true, true);
        }

        /// <summary>
        /// Removes the item from both the full and the visible lists; removing an absent item
        /// changes nothing.
        /// </summary>
        public void RemoveMediaItem(MediaItem mediaItem)
        {
            allMediaItems.Remove(mediaItem);
            MediaItems.Remove(mediaItem);
        }

        /// <summary>
        /// Replaces the full set and rebuilds the visible list, then reports through the callback
        /// with no item.
        /// </summary>
        public void SetMediaItems(IEnumerable<MediaItem> newMediaItems)
        {
            if (this.allMediaItems.Any())
            {
                allMediaItems.Clear();
            }
            allMediaItems.AddRange(newMediaItems);

            // ItemSize follows the scroll direction; SetTileSize always sets vertical, so
            // TileHeight is normally used.
            if (mediaLibraryListView.Orientation == Orientation.Vertical)
            {
                mediaLibraryListView.ItemSize = TileHeight;
            }
            else
            {
                mediaLibraryListView.ItemSize = TileWidth;
            }

            TagFilterUpdated();
            mediaLibraryControlCallback(this, this.ControlState, null);
        }

        #endregion

        public IDictionary<string, Func<object, object>> PropertyMappings
        {
            get => new Dictionary<string, Func<object, object>>
            {
                { this.ControlState.ControlName, MediaContainerPropertyMapping },
                { $"{this.ControlState.ControlName}Controller", MediaContainerControllerPropertyMapping }
            };
        }

        public string ValuePath => ControlState.ControlName;
        
        /// <summary>
        /// The flags control whether the item is extracted and whether the callback fires; rebuilds
        /// and the add tile pass false for both.
        /// </summary>
        private void AddMediaTile(MediaItem mediaItem, bool loadMediaTile, bool invokeCallback)
        {
            MediaItems.Add(mediaItem);

            if (loadMediaTile)
            {
                controller.Extract(mediaItem);
            }

            if (invokeCallback)
            {
                this.mediaLibraryControlCallback(this, this.ControlState, null);
            }
        }

        private void MediaItemTapped(MediaItem mediaItem)
        {
            // Taps are ignored unless the control is editable, which is also the only case in
            // which a rebuild adds the add tile.
            if (IsReadOnly || !IsEnabled)
            {
                return;
            }

            switch (Mode)
            {
                case MediaMode.Upload:
                    // In upload modes the add tile sits at index 0, so the index is shifted down
                    // by one: the first real item at position 1 is reported as 0.
                    this.viewMediaItemTapCommand(this, new ViewMediaItemEventArgs(this.ControlState, MediaItems.IndexOf(mediaItem) - 1, true));
                    break;
                case MediaMode.UploadAndView:
                    this.viewMediaItemTapCommand(this, new ViewMediaItemEventArgs(this.ControlState, MediaItems.IndexOf(mediaItem) - 1, true));
                    break;
                case MediaMode.View:
                    this.viewMediaItemTapCommand(this, new ViewMediaItemEventArgs(this.ControlState, MediaItems.IndexOf(mediaItem), true));
                    break;
                case MediaMode.SinglePick:
                    // Captures the current selection before clearing it, so a second tap on the
                    // same item can be detected by TemporaryId.
                    var selectedItem = MediaItems
                                        .Where(mi => mi.IsSelected)
                                        .FirstOrDefault();
                    // All is used only to visit every selected item; the lambda returns true so
                    // enumeration never stops early.
                    MediaItems
                        .Where(mi => mi.IsSelected)
                        .All(mi => { mi.IsSelected = false; return true; });
                    // A tap on a different item selects it and reports it. A tap on the already
                    // selected item leaves it cleared and reports null.
                    if (selectedItem?.TemporaryId != mediaItem.TemporaryId)
                    {
                        mediaItem.IsSelected = true;
                        mediaLibraryControlCallback(this, this.ControlState, mediaItem);
                    }
                    else
                    {
                        mediaLibraryControlCallback(this, this.ControlState, null);
                    }
                    break;
                case MediaMode.MultiPick:
                    // Toggles the item and reports it whether it became selected or deselected.
                    mediaItem.IsSelected = !mediaItem.IsSelected;

                    //Callback
                    mediaLibraryControlCallback(this, this.ControlState, mediaItem);
                    break;
            }
        }


        private void AddMediaItemTapped()
        {
            // Passes the media type, flash mode and size and length limits so the add flow can
            // apply them.
            this.addMediaItemTapCommand(this, new AddMediaItemEventArgs(
                                            this.ControlState,
                                            this.AllowedMediaTypes,
                                            this.AllowedFlashMode,
                                            this.ImageSizeLimit,
                                            this.FileSizeLimit,
                                            this.MediaLengthLimit));
        }
        

        private void AddAddMediaTile()
        {
            // The add tile is never extracted and never triggers the callback.
            var mediaItem = new StaticMediaItem();
            AddMediaTile(mediaItem, false, false);
        }

        /// <summary>
        /// Example: width 350 and height 220 give round(3.5) = 4 columns, so tiles are 87.5 wide,
        /// and round(2.2) = 2 rows, so tiles are 110 high. A width of 40 would round to 0, and
        /// Math.Max lifts it to 1.
        /// </summary>
        private void SetTileSize(int width, int height)
        {
            double currentWidth = width == 0 ? mediaLibraryListView.Width : width;
            double currentHeight = height == 0 ? mediaLibraryListView.Height : height;


            mediaCellsInRow = (int)Math.Max(1, Math.Round(currentWidth / 100d));
            mediaCellsNumber = (int)Math.Max(1, Math.Round(currentHeight / 100d));

            TileWidth = currentWidth / mediaCellsInRow;
            TileHeight = currentHeight / mediaCellsNumber;

            // Set mediaLibraryListView to vertical scroll
            mediaLibraryListView.Orientation = Orientation.Vertical;
            mediaLibraryListView.LayoutManager = new GridLayout()
            {
                SpanCount = mediaCellsInRow
            };
        }

        private void TagFilterUpdated()
        {
            // The list view is detached while MediaItems is cleared and refilled, then reattached
            // at the end.
            mediaLibraryListView.ItemsSource = null;
            if (this.MediaItems.Any())
            {
                MediaItems.Clear();
            }

            // The add tile is inserted before any real item, which is the offset MediaItemTapped
            // and MediaContainerControllerPropertyMapping account for.
            if (!IsReadOnly && IsEnabled)
            {
                if (Mode == MediaMode.Upload || Mode == MediaMode.UploadAndView)
                {
                    AddAddMediaTile();
                }
            }

            if (allMediaItems != null)
            {
                foreach (var mediaItem in allMediaItems)
                {
                    // An item is shown when there is no filter or when its tags share at least one
                    // entry with the filter; for example, filter "a,b" shows an item tagged ["b"].
                    // With a filter set, an item's Tag is enumerated.
                    if (GetTagsFromTagFilter().Count <= 0 ||
                        mediaItem.Tag.Intersect(GetTagsFromTagFilter()).Any())
                    {
                        AddMediaTile(mediaItem, false, false);
                    }
                }
            }

            mediaLibraryListView.ItemsSource = MediaItems;
        }

        #region Override methods

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Any size of -1 or below means layout has not produced a real size yet, so nothing is
            // computed.
            if (width <= -1 || height <= -1 || mediaLibraryListView.Width <= -1 || mediaLibraryListView.Height <= -1)
                return;

            if (!isInitialized)
            {
                isInitialized = true;
                // Passing zeros makes SetTileSize use the list view's measured size, replacing the
                // tile sizes set from the constructor arguments.
                SetTileSize(0, 0);
            }
        }
        #endregion

        #region IExternalFileConsumer methods

        public bool CanConsume(string filename)
        {
            // Decided only by the file name and AllowedMediaTypes.
            return MediaItemHelper.IsSupported(filename, this.AllowedMediaTypes);
        }

        /// <summary>
        /// Unlike AddMediaItem, no filter tags are given. The form state receives allMediaItems,
        /// which this method adds the item to.
        /// </summary>
        public void Consume(MediaItem mediaItem)
        {
            allMediaItems.Add(mediaItem);
            AddMediaTile(mediaItem, true, true);
            // After the tile is added and extracted, the form state receives the whole unfiltered
            // list, including items hidden by the filter.
            this.ControlState.SetMediaItems(allMediaItems);
        }
        
        #endregion
    }


#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
    public partial class MediaLibraryControl
    {
        #region IFormControl implementation
        /// <summary>
        /// These explicit implementations forward to the base view's own properties.
        /// </summary>
        Color IFormControl.BackgroundColor { get => base.BackgroundColor; set => base.BackgroundColor = value; }
        double IFormControl.HeightRequest { get => base.HeightRequest; set => base.HeightRequest = value; }
        double IFormControl.WidthRequest { get => base.WidthRequest; set => base.WidthRequest = value; }
        #endregion
        #region IValueProvider implmentation
        private object MediaContainerPropertyMapping(object data)
        {
            // Returns the first visible item that is not the static add tile, so items hidden by
            // the filter are never returned.
            return MediaItems.Where(m => m.IsStaticMediaType == false).FirstOrDefault();
        }
        #endregion
        #region IMediaContainer implementation

        private object MediaContainerControllerPropertyMapping(object data)
        {
            // Counts real visible items: in an editable upload mode with three items, MediaItems
            // holds four entries including the add tile, so 3 is returned.
            return !IsReadOnly && IsEnabled && (Mode == MediaMode.Upload || Mode == MediaMode.UploadAndView) ? MediaItems.Count - 1 : MediaItems.Count;
        }
        #endregion
    }
#pragma warning restore CS0108 // Member hides inherited member; missing new keyword
}
