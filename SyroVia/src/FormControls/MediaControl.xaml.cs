/*
 * Shows a form field's media items as a grid of thumbnails inside a Frame, with an optional add
 * button and an overlay on the last cell counting items that do not fit. The grid is built once,
 * on the first size allocation that gives real sizes; items set or added before that are queued
 * and displayed afterwards. Each add, set or remove updates the shared item list and display
 * counter, and reports the change through the value-changed callback. Taps on cells are routed by
 * cell index either to the add-media callback or to the view-media callback. Files and external
 * device readings enter through Consume and OnMeasurementTaken.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using SyroVia.Common;
using SyroVia.Controls;
using SyroVia.FormControls;
using SyroVia.FormControls.Events;
using SyroVia.FormControls.Media;
using SyroVia.Imaging;
using SyroVia.Localisation;
using SyroVia.Media;

namespace SyroVia.FormControls {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MediaControl : Frame, IEditable, IValueProvider, IFormControl, IExternalFileConsumer, IMediaContainer, IExternalDeviceCaptureTarget {
        #region Constructors

        /// <summary>
        /// Chains to the parameterless constructor first, so the XAML tree, tap command and media
        /// controller exist before the callbacks and controllers are stored.
        /// </summary>
        internal MediaControl(
            IMediaItemExtractionController mediaItemExtractionController,
            IMediaItemsController mediaItemsController,
            Action<IValueProvider, ControlState, object> onValueChanged,
            Func<IMediaContainer, AddMediaItemEventArgs, Task> onAddMediaItemRequested,
            Func<IFormControl, ViewMediaItemEventArgs, Task> onViewMediaItemRequested,
            FormRenderState formRenderState)
            : this() {
            this.mediaItemExtractionController = mediaItemExtractionController;
            this.mediaItemsController = mediaItemsController;
            this.onValueChanged = onValueChanged;
            this.onAddMediaItemRequested = onAddMediaItemRequested;
            this.onViewMediaItemRequested = onViewMediaItemRequested;
            this.formRenderState = formRenderState;
        }

        public MediaControl() {
            InitializeComponent();
            // With multiple executions disabled, a tap that arrives while the previous tap's task
            // is still running does not start a second add or view request.
            tapCommand = new AsyncCommand<int>(ExecuteTapCommand, allowsMultipleExecutions: false);
            mediaController = new MediaController();
        }

        #endregion


        #region Properties

        private ICommand OnImageTapped => tapCommand;

        private readonly IMediaItemExtractionController mediaItemExtractionController;
        private readonly IMediaItemsController mediaItemsController;
        private readonly Action<IValueProvider, ControlState, object> onValueChanged;
        private readonly Func<IMediaContainer, AddMediaItemEventArgs, Task> onAddMediaItemRequested;
        private readonly Func<IFormControl, ViewMediaItemEventArgs, Task> onViewMediaItemRequested;
        private readonly FormRenderState formRenderState;
        /// <summary>
        /// Filled row by row during layout, so an image view's list index equals the cell index
        /// passed as its tap parameter.
        /// </summary>
        private readonly IList<ImageView> imageViews = new List<ImageView>();
        /// <summary>
        /// Holds only items that have actually been displayed; items queued before layout are kept
        /// in itemsPendingExtraction until the grid exists.
        /// </summary>
        private readonly IList<MediaItem> mediaItems = new List<MediaItem>();
        private readonly List<MediaItem> itemsPendingExtraction = new List<MediaItem>();
        /// <summary>
        /// Count of displayed items. It can exceed the number of image views, and the surplus is
        /// what the overflow label shows.
        /// </summary>
        private int imageCounter;
        private bool didInitializeUI;
        /// <summary>
        /// Computed once in InitializeUI; columns * rows equals the number of image views.
        /// </summary>
        private int columns, rows;
        private BoxView topEnvelope;
        private Label postsCounter;
        private Label newImage;
        private readonly MediaController mediaController;
        private readonly ICommand tapCommand;

        #endregion


        #region Public Fields

        /// <summary>
        /// The image views bind their tint to this property. The add-button label copies its value
        /// once, when the label is created.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(MediaControl));
        #endregion


        #region IFormControl

        public ControlState ControlState { get; set; }
        public FontAttributes FontAttributes { get; set; }
        public string FontFamily { get; set; }
        public double FontSize { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsReadOnly { get; set; }
        public Color TextColor {
            get => this.GetValue<Color>(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }
        public ThemeController ThemeController { get; set; }
        public int? ZIndex { get; set; }
        /// <summary>
        /// The getter truncates the Frame's float radius to an int; a null value sets the radius to
        /// 0.
        /// </summary>
        public int? CornerRadius { get => (int) base.CornerRadius;
                                   set => base.CornerRadius = value ?? 0; }

        #endregion


        #region IValueProvider

        /// <summary>
        /// Only a List&lt;MediaItem&gt; replaces the items and is returned; any other value,
        /// including null, leaves the items unchanged and returns null.
        /// </summary>
        public object SetValue(object value) {
            if (value is List<MediaItem> vals) {
                SetMediaItems(vals);
                return vals;
            }

            return null;
        }

        #endregion


        #region IMediaContainer

        /// <summary>
        /// Deletion is allowed only while the control is enabled and not read-only.
        /// </summary>
        public bool AllowDeletion => IsEnabled && !IsReadOnly;
        public AllowedFlashMode AllowedFlashMode { get; set; }
        public MediaTypes AllowedMediaTypes { get; set; }
        public int ImageSizeLimit { get; set; }
        public int FileSizeLimit { get; set; }
        public int MediaLengthLimit { get; set; }

        public IMediaItemsController ItemsController => mediaItemsController;
        public int? MaximumAllowedItems { get; set; }
        public string TagFilter { get; set; }
        public MediaMode Mode { get; set; }

        /// <summary>
        /// Public adds count as user actions, so the item is also passed to the extraction
        /// controller.
        /// </summary>
        public void AddMediaItem(MediaItem mediaItem) {
            AddMediaItem(mediaItem, true);
        }

        public void RemoveMediaItem(MediaItem mediaItem) {
            mediaItems.Remove(mediaItem);
            // A copy is passed because SetMediaItems clears mediaItems first; enumerating the same
            // list would then yield nothing. Items still waiting for layout are not searched by
            // the Remove call.
            SetMediaItems(mediaItems.ToList());
        }

        /// <summary>
        /// Each item is added as a non-user action, so no extraction starts. The value-changed
        /// callback fires once per item and then once more at the end.
        /// </summary>
        public void SetMediaItems(IEnumerable<MediaItem> newMediaItems) {
            EraseExistingMediaItems();

            foreach (var mediaItem in newMediaItems) {
                AddMediaItem(mediaItem, false);
            }

            onValueChanged(this, ControlState, null);
        }

        public IDictionary<string, Func<object, object>> PropertyMappings => null;
        public string ValuePath => null;

        #endregion

        #region Private Methods

        private void AddMediaItem(MediaItem mediaItem, bool isUserAction) {
            if (didInitializeUI) {
                DisplayMediaItem(mediaItem);
            } else {
                // Before layout there are no image views to fill, so the item waits here and
                // RenderPendingMediaItems displays it later.
                itemsPendingExtraction.Add(mediaItem);
            }

            if (isUserAction) {
                mediaItemExtractionController.Extract(mediaItem);
            }

            // Fires for every add, queued or displayed, so listeners see each change.
            onValueChanged(this, ControlState, null);
        }

        /// <summary>
        /// Existing image views are blanked rather than removed, so the grid can be reused.
        /// Resetting the counter to 0 moves the add button back to the first cell and hides the
        /// overflow overlay.
        /// </summary>
        private void EraseExistingMediaItems() {
            mediaItems.Clear();
            itemsPendingExtraction.Clear();

            foreach (var imageView in imageViews) {
                imageView.ShowLoadingIndicator = false;
                imageView.Source = null;
            }

            UpdateCounters(0);
        }

        private Task ExecuteTapCommand(int position) {
            // -1 comes from the add-button label itself. The cell at index imageCounter is the
            // empty cell the add button sits in, so a tap on it is also treated as an add request.
            if (position == -1 || (position == imageCounter && newImage != null)) {
                // Plus Button tapped
                return onAddMediaItemRequested(this,
                    new AddMediaItemEventArgs(this.ControlState,
                        AllowedMediaTypes,
                        AllowedFlashMode,
                        ImageSizeLimit,
                        FileSizeLimit,
                        MediaLengthLimit));
            }

            // Indices below imageCounter belong to displayed items, including the overflow
            // overlay's index, which equals the number of image views.
            if (position < imageCounter) {
                return onViewMediaItemRequested(this, new ViewMediaItemEventArgs(this.ControlState, position, false));
            }

            // A tap on an empty cell past the add button does nothing.
            return Task.CompletedTask;
        }

        #endregion

        #region IMediaItemPresenter and presentation logic

        /// <summary>
        /// Records the item and fills the next free image view if one is left. It then advances the
        /// counter, which moves the add button and refreshes the overflow overlay.
        /// </summary>
        private void DisplayMediaItem(MediaItem mediaItem) {
            mediaItems.Add(mediaItem);

            if (ItemIsVisible) {
                ImageView imageView = imageViews[imageCounter];
                // The shared empty item is a placeholder, so its cell shows a loading indicator
                // instead of a finished thumbnail.
                imageView.ShowLoadingIndicator = mediaItem == MediaItem.EmptyMediaItem;
                imageView.Source = mediaItem.ThumbnailSource.Value;
            }

            int counter = imageCounter;
            UpdateCounters(counter + 1);
        }

        // we create a grid within our Frame(self)

        private void InitializeUI() {
            if (didInitializeUI) {
                return;
            }
            didInitializeUI = true;

            // The grid's own size is used, which is why OnSizeAllocated waits until backgroundGrid
            // has a real width and height.
            var width = backgroundGrid.Width;
            var height = backgroundGrid.Height;
            var tempWidth = width - (innerGrid.Padding.Left + innerGrid.Padding.Right);
            var tempHeight = height - (innerGrid.Padding.Top + innerGrid.Padding.Bottom);
            // Each cell is about 75 units, with at least one column and one row. For example, 320
            // wide with padding 10 on each side gives floor(300 / 75) = 4 columns.
            columns = (int) Math.Max(1, Math.Floor(tempWidth / 75));
            rows = (int) Math.Max(1, Math.Floor(tempHeight / 75));

            if (MaximumAllowedItems is { }) {
                if (rows > 1 && MaximumAllowedItems.Value > 1) {
                    // With several rows, the item limit is spread across them. For example, a
                    // limit of 5 with 2 rows gives 5 / 2 = 2 columns, so 4 cells.
                    columns = Math.Max(1, MaximumAllowedItems.Value / rows);
                } else {
                    // With a single row, or a limit of 1, there is one column per allowed item,
                    // and the grid collapses to one row.
                    columns = MaximumAllowedItems.Value;
                    if (MaximumAllowedItems.Value == columns) {
                        rows = 1;
                    }
                }
            }

            // Cells divide the padded space evenly, so fewer columns give wider cells.
            double colWidth = tempWidth / columns;
            double rowHeight = tempHeight / rows;

            for (int x = 0; x < columns; x++) {
                innerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(colWidth) });
            }

            for (int y = 0; y < rows; y++) {
                innerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(rowHeight) });

                for (int x = 0; x < columns; x++) {
                    ImageView imageView = new ImageView { Margin = new Thickness(1), Aspect = Aspect.AspectFill, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
                    Grid.SetColumn(imageView, x);
                    Grid.SetRow(imageView, y);
                    imageView.SetBinding(ImageView.TintColorProperty, new Binding(nameof(TextColor), source: this));
                    innerGrid.Children.Add(imageView);
                    imageViews.Add(imageView);

                    // Row-major index: in a 3-column grid, row 1, column 2 gets 3 * 1 + 2 = 5.
                    var tapGestureRecognizer = new TapGestureRecognizer() { Command = OnImageTapped, CommandParameter = (columns * y + x) };
                    imageView.GestureRecognizers.Add(tapGestureRecognizer);
                }
            }

            // The add button exists only when the control is editable and the mode allows uploads.
            // Otherwise newImage stays null, and cell taps can only view items.
            if (!IsReadOnly && IsEnabled) {
                if(Mode == MediaMode.Upload || Mode == MediaMode.UploadAndView) {
                    CreatePlusButton();
                }
            }

            // Both steps must follow the image views. The overlay takes its tap index from
            // imageViews.Count and is drawn over the last cell, and rendering the queued items
            // updates the add button and overlay, which need to exist by then.
            CreateOverflowArea();
            RenderPendingMediaItems();

        }

        /// <summary>
        /// Places the add button in the first cell. UpdatePlusPosition later moves it to the cell
        /// at index imageCounter.
        /// </summary>
        private void CreatePlusButton() {
            // -1 marks the add button. ExecuteTapCommand treats it, and any index equal to
            // imageCounter while the button exists, as a request to add media.
            var tapGestureRecognizer = new TapGestureRecognizer() { Command = OnImageTapped, CommandParameter = -1 };

            // The text colour is copied once here and is not bound, so later TextColor changes do
            // not reach this label.
            newImage = new Label { Text = AppResources.Plus, TextColor = TextColor, FontSize = 45, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };
            Grid.SetColumn(newImage, 0);
            Grid.SetRow(newImage, 0);
            newImage.GestureRecognizers.Add(tapGestureRecognizer);
            innerGrid.Children.Add(newImage);

            // Lowering puts the label beneath the image views. A tap on its cell can then reach
            // the empty image view, which ExecuteTapCommand also treats as an add request.
            innerGrid.LowerChild(newImage);
        }

        /// <summary>
        /// Adds a dark overlay and a count label on the last cell. Both start hidden and are shown
        /// only while more items exist than image views.
        /// </summary>
        private void CreateOverflowArea() {
            // The overlay taps with index imageViews.Count, which ExecuteTapCommand treats as a
            // request to view that item.
            var tapGestureRecognizer = new TapGestureRecognizer() { Command = OnImageTapped, CommandParameter = imageViews.Count };

            topEnvelope = new BoxView { BackgroundColor = Color.Black, Opacity = 0.65, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, IsVisible = false };
            Grid.SetColumn(topEnvelope, columns - 1);
            Grid.SetRow(topEnvelope, rows - 1);
            topEnvelope.GestureRecognizers.Add(tapGestureRecognizer);
            innerGrid.Children.Add(topEnvelope);

            postsCounter = new Label { TextColor = Color.White, FontSize = 24, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, IsVisible = false };
            Grid.SetColumn(postsCounter, columns - 1);
            Grid.SetRow(postsCounter, rows - 1);
            postsCounter.GestureRecognizers.Add(tapGestureRecognizer);
            innerGrid.Children.Add(postsCounter);
        }

        /// <summary>
        /// Displays items queued before layout, in arrival order, and then empties the queue.
        /// </summary>
        private void RenderPendingMediaItems() {
            foreach (var pendingMediaItem in itemsPendingExtraction) {
                DisplayMediaItem(pendingMediaItem);
            }

            itemsPendingExtraction.Clear();
        }

        /// <summary>
        /// The add button is shown only while a free image view remains; once every cell holds an
        /// item it is hidden.
        /// </summary>
        private void UpdatePlusPosition() {
            if (newImage == null) {
                return;
            }
            newImage.IsVisible = ItemIsVisible;

            if (!newImage.IsVisible) {
                return;
            }
            // Cell index to grid position: with 3 columns and 4 items, the button goes to column 4
            // % 3 = 1, row 4 / 3 = 1.
            Grid.SetColumn(newImage, imageCounter % columns);
            Grid.SetRow(newImage, imageCounter / columns);
        }

        /// <summary>
        /// Does nothing before layout has created the overlay.
        /// </summary>
        private void UpdateOverflowPosition() {
            if (topEnvelope == null) {
                return;
            }

            topEnvelope.IsVisible = ItemDoesNotFit;
            postsCounter.IsVisible = ItemDoesNotFit;

            if (!topEnvelope.IsVisible) {
                return;
            }

            // Shows how many items have no cell. For example, 4 image views and 6 items show 2.
            postsCounter.Text = string.Format(AppResources.MediaControlOverflow, imageCounter - imageViews.Count);
        }

        #endregion

        #region Property Accessors

        // update just counters for internals + pass along to appropriate controls
        private void UpdateCounters(int newCounter) {
            // The counter must be set before the two updates, because both read it through
            // ItemIsVisible and ItemDoesNotFit.
            imageCounter = newCounter;
            UpdatePlusPosition();
            UpdateOverflowPosition();
        }

        /// <summary>
        /// True while at least one image view is still empty.
        /// </summary>
        private bool ItemIsVisible       => imageCounter < imageViews.Count;
        /// <summary>
        /// Strictly greater, so exactly filling every cell shows no overlay.
        /// </summary>
        private bool ItemDoesNotFit      => imageCounter > imageViews.Count;

        #endregion


        #region Overrides

        /// <summary>
        /// Xamarin.Forms reports -1 for a size that has not been measured yet, so layout waits
        /// until both this control and backgroundGrid have real sizes.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height) {
            base.OnSizeAllocated(width, height);
            if (width <= -1 || height <= -1) {
                return;
            }

            if (backgroundGrid.Width <= -1 || backgroundGrid.Height <= -1) {
                return;
            }

            // Runs once; later size changes do not rebuild the grid.
            InitializeUI();
        }

        #endregion


        #region IExternalFileConsumer

        /// <summary>
        /// Decided only by the file name, checked against the allowed media types.
        /// </summary>
        public bool CanConsume(string filename) {
            return MediaItemHelper.IsSupported(filename, AllowedMediaTypes);
        }

        /// <summary>
        /// Items consumed here count as user actions, so extraction runs.
        /// </summary>
        public void Consume(MediaItem mediaItem) {
            // A single-item control replaces its item instead of adding another. This also
            // covers an item that is still waiting for the first layout.
            if (MaximumAllowedItems == 1 && (mediaItems.Count == 1 || itemsPendingExtraction.Count == 1)) {
                EraseExistingMediaItems();
            }

            AddMediaItem(mediaItem, true);
            // Passes the displayed-item list to the control state. An item still queued for layout
            // is not in that list yet.
            this.ControlState.SetMediaItems(mediaItems);
        }

        #endregion


        #region IExternalDeviceCaptureTarget

        /// <summary>
        /// Turns a device reading into a stored media item. Strings starting with "data:" or
        /// ".base64" are stored as ".base64"; any other reading is stored as ".jpeg" text.
        /// </summary>
        public async void OnMeasurementTaken(object reading) {
            if (reading != null) {
                string extension = ".jpeg";

                if (reading is string readingStr) {
                    if (readingStr.StartsWith("data:") || readingStr.StartsWith(".base64")) {
                        extension = ".base64";
                    }
                } else {
                    // Non-string readings are stored as the UTF-8 text of their ToString result.
                    readingStr = reading.ToString();
                }

                if (CanConsume(extension)) {
                    // The stream holds the reading's text bytes and not decoded binary data.
                    var stream = new MemoryStream(Encoding.UTF8.GetBytes(readingStr ?? string.Empty));

                    var mediaItem = await mediaController.StoreMediaItemAsync(extension, stream, false, ThumbnailSizes.MaxMediaControlThumbnailSize, 0);

                    // A null result means nothing was stored, so neither the control nor the form
                    // is updated.
                    if (mediaItem is { }) {
                        Consume(mediaItem);

                        // Tells the form which file now belongs to this control, with the
                        // extension chosen above.
                        formRenderState.UpdateAttachmentDataInConsumers(ControlState.ControlId, mediaItem.FileId, extension);
                    }
                }
            }
        }

        #endregion
    }
}
