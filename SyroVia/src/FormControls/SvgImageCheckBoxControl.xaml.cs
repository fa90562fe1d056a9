/*
 * Shows a tappable frame with a label and one of two SVG images, chosen by a checked flag. The
 * checked state lives in a two-way bindable property. A tap, the setter or SetValue each re-select
 * the image, but only changes not made through SetValue are reported to the callback given at
 * construction. Image loaders arrive through SetSource, and no image is shown until both loaders
 * are present.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Common;
using SyroVia.Imaging;
using Dalrinor.Protobuf;
using FFImageLoading.Svg.Forms;

namespace SyroVia.FormControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SvgImageCheckBoxControl : Frame, IFormControl, IValueProvider, IImageContainer, IEditable, ITranslatable
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(SvgImageCheckBoxControl), false, BindingMode.TwoWay);
        private Func<Stream> _checkedSourceLoad;
        private readonly Action<IValueProvider, ControlState, object> _onValueChanged;
        /// <summary>
        /// True only while SetValue runs, so that HandleValueChanged skips the callback for values
        /// pushed in from outside.
        /// </summary>
        private bool _isSettingValue;
        private Func<Stream> _uncheckedSourceLoad;

        public SvgImageCheckBoxControl(Action<IValueProvider, ControlState, object> onValueChanged, XAlignment alignment, Thickness padding)
        {
            // Must run before HandleAlignment, because _image and _label only exist after it.
            InitializeComponent();
            _onValueChanged = onValueChanged;

            HandleAlignment(alignment, padding);
        }

        public bool IsChecked
        {
            get => this.GetValue<bool>(IsCheckedProperty);
            set
            {
                // Assigning the current value does nothing: the callback is not raised and the
                // image is not reloaded.
                if (IsChecked != value)
                {
                    SetValue(IsCheckedProperty, value);
                    HandleValueChanged();
                }
            }
        }

        public ControlState ControlState { get; set; }

        public bool IsReadOnly
        {
            get => !IsEnabled;
            // Read-only is the inverse of IsEnabled, so a read-only control also ignores taps.
            set => IsEnabled = value ? false : true;
        }

        ThemeController _themController;
        public ThemeController ThemeController
        {
            get => _themController;
            set => _themController = value;
        }

        int? _zIndex;
        public int? ZIndex
        {
            get => _zIndex;
            set => _zIndex = value;
        }

        public new int? CornerRadius
        {
            // Truncates the frame's fractional radius. The getter never returns null, because a
            // null assignment stores 0.
            get => (int)base.CornerRadius;
            set
            {
                base.CornerRadius = value ?? 0;
                OnPropertyChanged(nameof(CornerRadius));
            }
        }

        public object SetValue(object value)
        {
            _isSettingValue = true;
            // A non-bool value leaves the state unchanged, and the current IsChecked is returned.
            if (value is bool)
            {
                IsChecked = (bool)value;
            }
            _isSettingValue = false;
            return IsChecked;
        }

        public IDictionary<string, Func<object, object>> PropertyMappings
        {
            get
            {
                var rt = new Dictionary<string, Func<object, object>>();
                // Builds a new dictionary on every read, with one identity mapping keyed by the
                // control name. ControlState must be assigned first.
                rt[ControlState.ControlName] = (t) => t;
                return rt;
            }
        }

        public string ValuePath => ControlState.ControlName;

        public FontAttributes FontAttributes { get => _label.FontAttributes; set => _label.FontAttributes = value; }
        public string FontFamily { get => _label.FontFamily; set => _label.FontFamily = value; }
        public double FontSize { get => _label.FontSize; set => _label.FontSize = value; }
        public Color TextColor { get => _label.TextColor; set => _label.TextColor = value; }

        public void SetTranslation(string translatableText, string translation)
        {
            // A translation equal to "it", in any letter case, clears the label instead of showing
            // the text.
            if (translation.ToLower() == "it")
            {
                translation = String.Empty;
            }
            _label.Text = translation;
        }

        private void HandleValueChanged()
        {
            // The image is reloaded even when the callback is suppressed, so values set from
            // outside still update the visual.
            if (!_isSettingValue)
                _onValueChanged(this, ControlState, IsChecked);
            LoadTintedSources();
        }

        void LoadTintedSources()
        {
            // Both loaders are required. With only one present, the image is cleared rather than
            // showing a partial state.
            if (_checkedSourceLoad == null || _uncheckedSourceLoad == null)
            {
                _image.Source = null;
                return;
            }
            // The chosen loader is passed as a function, so the stream is opened by the image
            // source when it loads.
            _image.Source = SvgImageSource.FromStream(IsChecked ? _checkedSourceLoad : _uncheckedSourceLoad);
        }

        private void HandleAlignment(XAlignment a, Thickness b)
        {
            if (a == XAlignment.ImgToRight)
            {
                _image.HorizontalOptions = LayoutOptions.End;
                _label.HorizontalOptions = LayoutOptions.Start;
                _label.Padding = b;
            }
            else if (a == XAlignment.ImgToLeft)
            {
                _image.HorizontalOptions = LayoutOptions.Start;
                _label.HorizontalOptions = LayoutOptions.End;
                _label.Padding = b;
            }
            else if (a == XAlignment.CenterCenter)
            {
                // Here the image keeps its XAML horizontal options; only the label is centred.
                _label.HorizontalOptions = LayoutOptions.Center;
                _label.Padding = b;
            }
            else
            {
                _image.HorizontalOptions = LayoutOptions.Start;
                // Unknown alignments push the label right by 20 extra units. For example, a left
                // padding of 5 becomes 25.
                _label.Padding = new Thickness(20 + b.Left, b.Top, b.Right, b.Bottom);
            }
        }
        /// <summary>
        /// Goes through the IsChecked setter, so a tap always reports to the callback.
        /// </summary>
        void TapHandler(object sender, EventArgs e) => IsChecked = !IsChecked;

        #region IImageContainer
        public bool AcceptsThumbnails { get => false; }

        public Size MaxThumbnailSize { get => ThumbnailSizes.Zero; }

        public void SetSource(string sourceName, Func<Stream> sourceLoad, Func<ImageContainerThumbnail> thumbnailLoad, int index)
        {
            // Index 0 sets the checked image, and every other index sets the unchecked one.
            if (index == 0)
            {
                _checkedSourceLoad = sourceLoad;
            }
            else
            {
                _uncheckedSourceLoad = sourceLoad;
            }
            LoadTintedSources();
        }
        #endregion
    }
}
