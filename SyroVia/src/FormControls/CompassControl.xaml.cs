/*
 * Presents a single button that, when pressed, asks a CompassControlHandler to produce a report
 * media item for the bound control state, then shows that item in an image and opens it through
 * the supplied view handler. The internal constructor chains to the parameterless one, so the
 * XAML-defined CompassButton and UploadedImage exist before it sets the button text and wires the
 * handler, value setter and items controller. Styling and read-only properties are forwarded to
 * the button. The media-container members accept at most one item, and that item decides whether
 * the image is visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TextAlignment = Xamarin.Forms.TextAlignment;
using SyroVia.Common;
using SyroVia.Controls.Compass;
using SyroVia.FormControls.Events;
using SyroVia.FormControls.Media;
using SyroVia.Media;

namespace SyroVia.FormControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompassControl : Grid, IFormControl, IExecutable, IMediaContainer, ISizeOverridingControl
    {
        /// <summary>
        /// Bindable properties stored on the control with Start as the default; the shown code only
        /// reads and writes them through the wrapper properties below.
        /// </summary>
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create("HorizontalTextAlignment", typeof(TextAlignment), typeof(CompassControl), TextAlignment.Start);
        public static readonly BindableProperty VerticalTextAlignmentProperty = BindableProperty.Create("VerticalTextAlignment", typeof(TextAlignment), typeof(CompassControl), TextAlignment.Start);

        private readonly CompassControlHandler controlHandler;
        /// <summary>
        /// Holds the single report item shown in UploadedImage; change it only through
        /// SetUploadedMediaItem so the image's visibility and enabled state stay in step with it.
        /// </summary>
        private MediaItem uploadedMediaItem;
        /// <summary>
        /// Invoked after a report is produced and on image taps, always with this control, its
        /// ControlState, 0 and false.
        /// </summary>
        private readonly Func<IFormControl, ViewMediaItemEventArgs, Task> viewMediaItemEventHandler;

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so CompassButton already exists when
        /// its text is set on the last line.
        /// </summary>
        internal CompassControl(string buttonText,
            IControlStateProvider controlStateProvider,
            IControlValueSetter controlValueSetter,
            IMediaItemsController itemsController,
            Func<IFormControl, ViewMediaItemEventArgs, Task> viewMediaItemEventHandler) :
            this()
        {
            controlHandler = new CompassControlHandler(controlStateProvider, controlValueSetter);
            ItemsController = itemsController;
            this.viewMediaItemEventHandler = viewMediaItemEventHandler;

            CompassButton.Text = buttonText;
        }

        public CompassControl()
        {
            InitializeComponent();

            // The command is bound here, but controlHandler and viewMediaItemEventHandler are
            // assigned only by the internal constructor, so pressing the button depends on that
            // constructor having run.
            CompassButton.Command = new AsyncCommand(OnCompassButtonClicked);
        }

        private MediaItem GetUploadedMediaItem()
        {
            return uploadedMediaItem;
        }
        /// <summary>
        /// A null item hides and disables the image so nothing is left to tap; any non-null item
        /// shows and enables it.
        /// </summary>
        private void SetUploadedMediaItem(MediaItem value)
        {
            uploadedMediaItem = value;
            bool hasValue = value != null;
            UploadedImage.IsVisible = hasValue;
            UploadedImage.IsEnabled = hasValue;
        }

        public TextAlignment HorizontalTextAlignment
        {
            get { return this.GetValue<TextAlignment>(HorizontalTextAlignmentProperty); }
            set { SetValue(HorizontalTextAlignmentProperty, value); }
        }
        public TextAlignment VerticalTextAlignment
        {
            get { return this.GetValue<TextAlignment>(VerticalTextAlignmentProperty); }
            set { SetValue(VerticalTextAlignmentProperty, value); }
        }

        /// <summary>
        /// Routes to the button rather than the surrounding grid, so colouring the control colours
        /// the button.
        /// </summary>
        public Color BackgroundColor
        {
            get => CompassButton.BackgroundColor;
            set => CompassButton.BackgroundColor = value;
        }
        public Color BorderColor
        {
            get => CompassButton.BorderColor;
            set => CompassButton.BorderColor = value;
        }

        public ControlState ControlState { get; set; }

        /// <summary>
        /// The getter and setter pass the inverted value through to the button's IsEnabled.
        /// </summary>
        public bool IsReadOnly
        {
            get => !CompassButton.IsEnabled;
            set => CompassButton.IsEnabled = !value;
        }

        public FontAttributes FontAttributes
        {
            get => CompassButton.FontAttributes;
            set => CompassButton.FontAttributes = value;
        }
        public string FontFamily
        {
            get => CompassButton.FontFamily;
            set => CompassButton.FontFamily = value;
        }
        public double FontSize
        {
            get => CompassButton.FontSize;
            set => CompassButton.FontSize = value;
        }
        public Color TextColor
        {
            get => CompassButton.TextColor;
            set => CompassButton.TextColor = value;
        }

        public ThemeController ThemeController { get; set; }

        public int? ZIndex { get; set; }

        public int? CornerRadius { get; set; }

        /// <summary>
        /// Returns its argument unchanged; the control keeps no value of its own and produces its
        /// result as a media item.
        /// </summary>
        public object SetValue(object value)
        {
            return value;
        }

        /// <summary>
        /// Requires ControlState to be set, because its ControlName is read first. A null report
        /// clears the image and skips the viewer; a non-null report is shown and then opened in the
        /// viewer.
        /// </summary>
        private async Task OnCompassButtonClicked()
        {
            var mediaItem = await controlHandler.GenerateReportAsync(ControlState.ControlName);

            SetUploadedMediaItem(mediaItem);

            if (GetUploadedMediaItem() != null)
            {
                await viewMediaItemEventHandler(this, new ViewMediaItemEventArgs(ControlState, 0, false));
            }
        }

        void UploadedImage_Tapped(object sender, EventArgs e)
        {
            viewMediaItemEventHandler(this, new ViewMediaItemEventArgs(ControlState, 0, false));
        }

        public bool AllowDeletion => false;

        public AllowedFlashMode AllowedFlashMode { get; set; }

        public MediaTypes AllowedMediaTypes { get; set; }

        public IMediaItemsController ItemsController { get; }

        public int? MaximumAllowedItems { get; set; }

        public string TagFilter { get; set; }

        public MediaMode Mode { get; set; }

        public void AddMediaItem(MediaItem mediaItem)
        {
            // Not implemented
        }

        public void RemoveMediaItem(MediaItem mediaItem)
        {
            // Not implemented
        }

        /// <summary>
        /// SingleOrDefault means an empty sequence clears the image, a single item is shown, two or
        /// more items throw InvalidOperationException, and a null sequence throws
        /// ArgumentNullException.
        /// </summary>
        public void SetMediaItems(IEnumerable<MediaItem> mediaItems)
        {
            SetUploadedMediaItem(mediaItems.SingleOrDefault());
        }

        /// <summary>
        /// The height needed, including margins above and below.
        /// </summary>
        /// <returns>The needed height.</returns>
        public double GetActualHeight(double heightRequest)
        {
            return heightRequest;
        }

        /// <summary>
        /// The width needed, including margins to each side.
        /// </summary>
        /// <returns>The needed width.</returns>
        public double GetActualWidth(double widthRequest)
        {
            // Adds a fixed 40 to the request, so a width request of 200 yields 240, whereas
            // GetActualHeight passes its request through unchanged.
            return widthRequest + 40d;
        }
    }
}
