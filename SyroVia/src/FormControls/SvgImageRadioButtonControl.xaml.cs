/*
 * Shows a text label beside an SVG image and behaves as one selectable member of a named group. A
 * check change goes through the IsChecked setter into UpdateState. UpdateState reports the new
 * value through the callback given at construction (unless suppressed), tells the group
 * controller, and swaps the image. SetSource supplies separate image loaders for the checked and
 * unchecked looks, and no image shows until both are present. PropertyMappings and ValuePath read
 * ControlState.ControlName, so they depend on ControlState having been assigned.
 */
using System;
using System.Collections.Generic;
using Dalrinor.Protobuf;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using SyroVia.Controls;
using SyroVia.FormControls.Controllers;
using SyroVia.Common;

using FFImageLoading.Forms;
using SyroVia.Imaging;
using CachedImage = FFImageLoading.Forms.CachedImage;
using FFImageLoading.Svg.Forms;

using System.IO;
namespace SyroVia.FormControls
{
    public partial class SvgImageRadioButtonControl : IFormControl, IValueProvider, IGroupMember, IImageContainer, IEditable, ITranslatable
    {
        /// <summary>
        /// Stream factory for the image shown while checked; SetSource fills it from index 0.
        /// </summary>
        Func<Stream> _source = null;
        ControlState _controlState;
        readonly IGroupMemberController _groupMemberController;
        readonly Action<IValueProvider, ControlState, object> _onValueChanged;
        /// <summary>
        /// True only while a SetState call asked for suppression; it skips the value-changed
        /// callback but not the group notification or the image swap.
        /// </summary>
        bool _suppressUpdates = false;
        /// <summary>
        /// Stream factory for the image shown while unchecked; SetSource fills it from any index
        /// other than 0.
        /// </summary>
        Func<Stream> _alt = null;
        ThemeController _themeController;
        int? _zIndex;
        readonly string _groupName;

        public SvgImageRadioButtonControl(IGroupMemberController groupMemberController, string groupName, 
            Action<IValueProvider, ControlState, object> onValueChanged, XAlignment alignment, Thickness padding)
        {
            InitializeComponent();

            _groupMemberController = groupMemberController;
            _groupName = groupName;
            _onValueChanged = onValueChanged;
            
            // Runs after InitializeComponent because it sets layout on _imageView and _textLabel,
            // which the XAML creates.
            SetAlignment(alignment, padding);
        }


        #region Properties
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(SvgImageRadioButtonControl), false, BindingMode.OneWay);

        public bool IsChecked
        {
            get
            {
                return (bool)GetValue(IsCheckedProperty);
            }
            set
            {
                // Assigning the current value does nothing, so it fires no callback and sends no
                // group notification.
                if (IsChecked != value)
                {
                    SetValue(IsCheckedProperty, value);
                    UpdateState();
                }
            }
        }
        public ControlState ControlState
        {
            get
            {
                return _controlState;
            }
            set
            {
                _controlState = value;

                // Every assignment calls RegisterMember, not only the first one.
                _groupMemberController.RegisterMember(this);
            }
        }

        public bool IsReadOnly
        {
            get
            {
                // IsReadOnly has no storage of its own; it is the inverse of the shared IsEnabled.
                return  !IsEnabled;
            }
            set
            {
                IsEnabled = !value;
            }
        }
        public ThemeController ThemeController
        {
            get
            {
                return _themeController;
            }
            set
            {
                _themeController = value;
            }
        }
        public int? ZIndex
        {
            get
            {
                return _zIndex;
            }
            set
            {
                _zIndex = value;
            }
        }
        public new int? CornerRadius
        {
            get
            {
                // Never returns null, and the int cast drops any fraction, so a base radius of 4.7
                // reads back as 4.
                return (int)base.CornerRadius;
            }
            set
            {
                // Assigning null stores a radius of 0.
                base.CornerRadius = value.GetValueOrDefault();
                OnPropertyChanged(nameof(CornerRadius));
            }
        }
        public object SetValue(object value)
        {
            // A bool changes the state with the callback suppressed, and the result is the state
            // afterwards. Any other input leaves the state unchanged and returns the current
            // IsChecked.
            return (value is bool) ? SetState((bool)value, true) : this.IsChecked;
        }
        public IDictionary<string, Func<object, object>> PropertyMappings
        {
            get
            {
                var mappings = new Dictionary<string, Func<object, object>>();

                string name = ControlState.ControlName;

                // Turns the control's bool value into "Selected" or "Unselected"; the cast throws
                // if the input is not a bool.
                mappings[name] = (input) => (bool)input ? "Selected" : "Unselected";

                return mappings;
            }
        }
        public string ValuePath
        {
            get
            {
                return ControlState.ControlName;
            }
        }
        public FontAttributes FontAttributes
        {
            get
            {
                return _textLabel.FontAttributes;
            }
            set
            {
                _textLabel.FontAttributes = value;
            }
        }
        public string FontFamily
        {
            get
            {
                return _textLabel.FontFamily;
            }
            set
            {
                _textLabel.FontFamily = value;
            }
        }
        public double FontSize
        {
            get
            {
                return _textLabel.FontSize;
            }
            set
            {
                _textLabel.FontSize = value;
            }
        }
        public Color TextColor
        {
            get
            {
                return _textLabel.TextColor;
            }
            set
            {
                _textLabel.TextColor = value;
            }
        }

        public void SetTranslation(string translatableText, string translation)
        {
            // "(null)" in any letter case, such as "(NULL)", clears the label instead of showing
            // that text.
            if (translation.ToLower() == "(null)")
            {
                translation = string.Empty;
            }

            _textLabel.Text = translation;
        }


        public string GroupName
        {
            get 
            { 
                return _groupName; 
            }
        }

        #endregion

        #region Methods
        public bool SetState(bool isChecked, bool suppressUpdates)
        {

            // The flag holds only for the single IsChecked assignment below. It is then reset so
            // that later changes, such as taps, report through the callback again.
            _suppressUpdates = suppressUpdates;

            IsChecked = isChecked;

            _suppressUpdates = false;

            return IsChecked;
        }

        private void UpdateState()
        {
            if (!_suppressUpdates)
            {
                _onValueChanged(this, ControlState, IsChecked);
            }

            // The group controller is told of every real change, even when the callback was
            // suppressed.
            _groupMemberController.OnMemberStateChange(this, IsChecked);

            UpdateStateAppearance();
        }

        private void UpdateStateAppearance()
        {
            // If either image is missing, the image is cleared. A control with only a checked
            // image therefore shows nothing in both states.
            if (_source == null || _alt == null)
            {
                _imageView.Source = null;
                return;
            }

            // A new SvgImageSource is built from the chosen factory on each call, so the factory
            // runs again on every state change.
            _imageView.Source = SvgImageSource.FromStream(IsChecked ? _source : _alt);
        }
        private void SetAlignment(XAlignment alignment, Thickness padding)
        {
            // Both ImgToRight and ImgToLeft place the image and label at opposite ends and apply
            // the padding unchanged.
            if (alignment == XAlignment.ImgToRight)
            {
                _imageView.HorizontalOptions = LayoutOptions.End;
                _textLabel.HorizontalOptions = LayoutOptions.Start;
                _textLabel.Padding = padding;
            }
            else if (alignment == XAlignment.ImgToLeft)
            {
                _imageView.HorizontalOptions = LayoutOptions.Start;
                _textLabel.HorizontalOptions = LayoutOptions.End;
                _textLabel.Padding = padding;
            }
            else if (alignment == XAlignment.CenterCenter)
            {
                // CenterCenter moves only the label; the image keeps the HorizontalOptions set in
                // the XAML.
                _textLabel.HorizontalOptions = LayoutOptions.Center;
                _textLabel.Padding = padding;
            }
            else
            {
                // Any other alignment pins the image to the start and widens the label's left
                // padding by 20, so a left padding of 5 becomes 25.
                _imageView.HorizontalOptions = LayoutOptions.Start;
                _textLabel.Padding = new Thickness(20 + padding.Left, padding.Top, padding.Right, padding.Bottom);
            }
        }


        #endregion



        #region Event Handlers

        /// <summary>
        /// A tap can only check the control, never uncheck it. Unchecking has to come through
        /// SetState or SetValue.
        /// </summary>
        private void ImageSourceToggled(object sender, EventArgs e)
        {
            if(!IsChecked)
            {
                IsChecked = true;
            }    
        }

        #endregion

        #region IImageContainer Members

        /// <summary>
        /// The control takes full images only, never thumbnails, so its maximum thumbnail size is
        /// zero.
        /// </summary>
        public bool AcceptsThumbnails { get { return false; } }

        public Size MaxThumbnailSize { get { return ThumbnailSizes.Zero; } }

        public void SetSource(string sourceName, Func<Stream> sourceLoad, Func<ImageContainerThumbnail> thumbnailLoad, int index)
        {
            // Index 0 sets the checked image and every other index, negatives included, sets the
            // unchecked one. The display updates as soon as either arrives.
            if (index == 0)
            {
                _source = sourceLoad;
            }
            else
            {
                _alt = sourceLoad;
            }

            UpdateStateAppearance();
        }
        #endregion

        #region IEditable Members
        /// <summary>
        /// These explicit interface members forward to the control's own inherited properties and
        /// keep no separate state.
        /// </summary>
        Color IFormControl.BackgroundColor
        {
            get => BackgroundColor;
            set { BackgroundColor = value; }
        }

        Color IFormControl.BorderColor
        {
            get => BorderColor;
            set { BorderColor = value; }
        }

        bool IFormControl.IsEnabled
        {
            get { return IsEnabled; }
            set { IsEnabled = value; }
        }

        double IFormControl.HeightRequest
        {
            get
            {
                return this.HeightRequest;
            }
            set
            {
                this.HeightRequest = value;
            }
        }

        double IFormControl.WidthRequest
        {
            get
            {
                return this.WidthRequest;
            }
            set
            {
                this.WidthRequest = value;
            }
        }


        /// <summary>
        /// IEditable.IsEnabled, IFormControl.IsEnabled and IsReadOnly all read and write the same
        /// IsEnabled.
        /// </summary>
        bool IEditable.IsEnabled
        {
            get { return IsEnabled; }
            set { IsEnabled = value; }
        }
        #endregion
    }
}
