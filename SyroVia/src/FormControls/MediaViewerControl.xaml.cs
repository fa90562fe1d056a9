/*
 * Shows one media item inside a Frame and exposes it through IFormControl. SetValue falls back to
 * the empty item when the input lacks usable identifiers. Otherwise it stores a clone and makes
 * that clone the only entry in ControlState.MediaItems. Tapping the viewer runs the constructor's
 * callback with the current ControlState.
 */
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.FormControls.Events;

namespace SyroVia.FormControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MediaViewerControl : Frame, IFormControl
    {
        #region Private Member

        private MediaItem? _mediaItem;

        /// <summary>
        /// Supplied by the creator; the tap command forwards this control and a
        /// ViewMediaItemEventArgs to it.
        /// </summary>
        private readonly Func<IFormControl, ViewMediaItemEventArgs, Task>? _viewMediaItemAction;

        private Color _textColor;

        #endregion Private Member

        public MediaItem? MediaItem
        {
            get => _mediaItem;
            set
            {
                // Raises no notification when the new value equals the current one.
                if (_mediaItem == value)
                    return;

                _mediaItem = value;
                OnPropertyChanged(nameof(MediaItem));
            }
        }

        #region Public Member

        Color IFormControl.BackgroundColor
        {
            get => base.BackgroundColor;
            set => base.BackgroundColor = value;
        }

        public ControlState? ControlState { get; set; }

        public FontAttributes FontAttributes { get; set; }

        public string? FontFamily { get; set; }

        public double FontSize { get; set; }

        bool IFormControl.IsEnabled
        {
            get => base.IsEnabled;
            set => base.IsEnabled = value;
        }

        public bool IsReadOnly { get; set; }

        double IFormControl.HeightRequest
        {
            get => base.HeightRequest;
            set => base.HeightRequest = value;
        }

        public Color TextColor
        {
            get => _textColor;
            set
            {
                _textColor = value;
                OnPropertyChanged(nameof(TextColor));
            }
        }

        double IFormControl.WidthRequest
        {
            get => base.WidthRequest;
            set => base.WidthRequest = value;
        }

        Color IFormControl.BorderColor
        {
            get => base.BorderColor;
            set => base.BorderColor = value;
        }

        public ThemeController? ThemeController { get; set; }

        public int? ZIndex { get; set; }

        /// <summary>
        /// Hides Frame's float CornerRadius behind a nullable int: reading truncates, so 4.7 reads
        /// as 4, and assigning null sets 0.
        /// </summary>
        public new int? CornerRadius
        {
            get => (int)base.CornerRadius;
            set => base.CornerRadius = value.GetValueOrDefault();
        }

        #endregion Public Member

        internal MediaViewerControl(Func<IFormControl, ViewMediaItemEventArgs, Task>? viewMediaItemAction)
        {
            InitializeComponent();

            // XAML bindings then resolve against this control's own properties, such as MediaItem
            // and TextColor.
            BindingContext = this;

            SetValue(MediaItem.EmptyMediaItem);

            _viewMediaItemAction = viewMediaItemAction;

            // Each tap passes index 0 and false along with the current ControlState.
            _tapGestureRecognizerMediaViewerItem.Command = new AsyncCommand(() =>
                _viewMediaItemAction.Invoke(this, new ViewMediaItemEventArgs(ControlState, 0, false)));
        }

        public object? SetValue(object value)
        {
            // Input counts as missing when it is not a MediaItem, has a null or empty TemporaryId,
            // or has a FileId equal to the text form of Guid.Empty.
            if (value is not MediaItem newMediaItem ||
                newMediaItem.TemporaryId == null ||
                newMediaItem.TemporaryId == Guid.Empty ||
                newMediaItem.FileId == Guid.Empty.ToString())
            {
                MediaItem = MediaItem.EmptyMediaItem;

                return null;
            };

            // Keeps a clone rather than the caller's instance, and ControlState must already be
            // set here.
            MediaItem = newMediaItem.Clone();
            ControlState!.MediaItems.Clear();
            ControlState.MediaItems.Add(MediaItem);

            return MediaItem;
        }
    }
}
