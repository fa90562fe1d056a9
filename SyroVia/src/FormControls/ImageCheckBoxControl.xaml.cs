/*
 * Shows a tappable checkbox as a frame holding an image and a label, where tapping flips the
 * checked state and swaps between two image sources. The checked flag is kept as a bindable
 * property on the inner image, and every real change runs CheckChanged, which notifies the owner
 * through the callback passed to the constructor and then refreshes the image. SetValue raises a
 * flag for the duration of the call so that values pushed in from outside update the picture
 * without calling the owner back. Images arrive through SetSource, and nothing is shown until both
 * the checked and unchecked loaders are present.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Common;

namespace SyroVia.FormControls {
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ImageCheckBoxControl : Frame, IFormControl, IValueProvider, Imaging.IImageContainer, IEditable, ITranslatable {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create("IsChecked", typeof(bool), typeof(ImageCheckBoxControl), false, BindingMode.TwoWay);
        /// <summary>
        /// Stream factories for the checked and unchecked pictures, filled by SetSource index 0 and
        /// any other index respectively.
        /// </summary>
        Func<System.IO.Stream> selectedSourceLoad;
        readonly Action<IValueProvider, ControlState, object> onValueChanged;
        /// <summary>
        /// True only while SetValue runs, so that CheckChanged skips the owner callback for values
        /// the owner itself supplied.
        /// </summary>
        bool settingValue = false;
        Func<System.IO.Stream> unselectedSourceLoad;
        public bool IsChecked {
            // The value is read from and written to the inner image element, not from the frame
            // itself.
            get { return this.image.GetValue<bool>(IsCheckedProperty); }
            set {
                // Setting the same value again does nothing, so neither the callback nor the image
                // refresh runs.
                if (this.IsChecked != value) {
                    this.image.SetValue(ImageCheckBoxControl.IsCheckedProperty, value);
                    CheckChanged();
                }
            }
        }
        public ImageCheckBoxControl(Action<IValueProvider, ControlState, object> onValueChanged, Dalrinor.Protobuf.XAlignment alignment, Thickness padding) {
            this.InitializeComponent();
            this.onValueChanged = onValueChanged;
            SetAlignment(alignment, padding);
        }

        /// <summary>
        /// Places the image and label and applies the padding to the label; for example, a left
        /// padding of 5 in the fallback case becomes 25 because of the extra 20.
        /// </summary>
        void SetAlignment(Dalrinor.Protobuf.XAlignment a, Thickness b) {
            if (a == Dalrinor.Protobuf.XAlignment.ImgToRight) {
                this.image.HorizontalOptions = LayoutOptions.End;
                this.label.HorizontalOptions = LayoutOptions.Start;
                this.label.Padding = b;
            } else if (a == Dalrinor.Protobuf.XAlignment.ImgToLeft) {
                this.image.HorizontalOptions = LayoutOptions.Start;
                this.label.HorizontalOptions = LayoutOptions.End;
                this.label.Padding = b;
            } else if (a == Dalrinor.Protobuf.XAlignment.CenterCenter) {
                this.label.HorizontalOptions = LayoutOptions.Center;
                this.label.Padding = b;
            } else {
                this.image.HorizontalOptions = LayoutOptions.Start;
                this.label.Padding = new Thickness(20 + b.Left, b.Top, b.Right, b.Bottom);
            }
        }
        /// <summary>
        /// The owner is notified before the image is redrawn, and the redraw happens even when the
        /// callback is suppressed.
        /// </summary>
        void CheckChanged() {
            if (!this.settingValue) {
                this.onValueChanged(this, ControlState, IsChecked);
            }
            RefreshImage();
        }
        void RefreshImage() {
            // Until both loaders have been supplied, the image stays empty rather than showing
            // only one state.
            if (this.selectedSourceLoad == null || this.unselectedSourceLoad == null) {
                this.image.Source = null;
            } else {
                this.image.Source = ImageSource.FromStream(IsChecked ? this.selectedSourceLoad : this.unselectedSourceLoad);
            }
        }
        void OnTapGestureRecognizerTapped(object sender, EventArgs args) {
            // Goes through the IsChecked setter, so a tap both notifies the owner and updates the
            // picture.
            IsChecked = !IsChecked;
        }

        #region IFormControl implementation

        Color IFormControl.BackgroundColor { get => base.BackgroundColor; set { base.BackgroundColor = value; } }
        Color IFormControl.BorderColor { get => base.BorderColor; set { base.BorderColor = value; } }

        bool IFormControl.IsEnabled {
            get => base.IsEnabled;
            set => base.IsEnabled = value;
        }

        double IFormControl.HeightRequest {
            get => base.HeightRequest;
            set => base.HeightRequest = value;
        }

        double IFormControl.WidthRequest {
            get => base.WidthRequest;
            set => base.WidthRequest = value;
        }

        bool IEditable.IsEnabled {
            get => base.IsEnabled;
            set => base.IsEnabled = value;
        }

        public ControlState ControlState { get; set; }
        /// <summary>
        /// Read-only disables only the inner image, while both IsEnabled implementations act on the
        /// whole frame.
        /// </summary>
        public bool IsReadOnly { get => !this.image.IsEnabled; set => this.image.IsEnabled = !value; }
        public ThemeController ThemeController { get; set; }
        public int? ZIndex { get; set; }
        public int? CornerRadius { 
            // The frame's radius is truncated to an int, so this getter never returns null;
            // assigning null sets a radius of 0.
            get => (int)base.CornerRadius; 
            set { 
                base.CornerRadius = value ?? 0;
                OnPropertyChanged(nameof(CornerRadius));
            } 
        }
        /// <summary>
        /// ControlState must be assigned before this call. A non-bool value leaves IsChecked
        /// unchanged but is still stored raw in ControlState.Value, and the current checked state
        /// is what gets returned.
        /// </summary>
        public object SetValue(object value) {
            this.settingValue = true;
            if (value is bool) {
                IsChecked = (bool)value;
            }
            ControlState.Value = value;
            this.settingValue = false;
            return IsChecked;
        }
        
        /// <summary>
        /// A new dictionary is built on each read, keyed by the control's name, and its function
        /// ignores its argument, mapping the current state to "Yes" or "No".
        /// </summary>
        public IDictionary<string, Func<object, object>> PropertyMappings {
            get {
                Dictionary<string, Func<object, object>> dictionary =
                    new Dictionary<string, Func<object, object>>();
                string controlName = ControlState.ControlName;
                dictionary[controlName] = (object valuePairs) => IsChecked ? "Yes" : "No";
                return dictionary;
            }
        }

        public string ValuePath => ControlState.ControlName;

        public FontAttributes FontAttributes { get => this.label.FontAttributes; set => this.label.FontAttributes = value; }
        public string FontFamily { get => this.label.FontFamily; set => this.label.FontFamily = value; }
        public double FontSize { get => this.label.FontSize; set => this.label.FontSize = value; }
        public Color TextColor { get => this.label.TextColor; set => this.label.TextColor = value; }

        public void SetTranslation(string translatableText, string translation) {
            // A translation of "nvm", in any letter case, clears the label text instead of showing
            // it.
            if (translation.ToLower() == "nvm") {
                translation = string.Empty;
            }
            this.label.Text = translation;
        }
        #endregion

        #region IImageContainer Implementation
        public bool AcceptsThumbnails => false;

        public Size MaxThumbnailSize => Imaging.ThumbnailSizes.Zero;

        /// <summary>
        /// Index 0 sets the checked picture and any other index sets the unchecked one; each call
        /// redraws at once.
        /// </summary>
        public void SetSource(string sourceName, Func<System.IO.Stream> sourceLoad, Func<Imaging.ImageContainerThumbnail> thumbnailLoad, int index) {
            switch (index) {
                case 0: this.selectedSourceLoad = sourceLoad; break;
                default: this.unselectedSourceLoad = sourceLoad; break;
            }
            RefreshImage();
        }
        #endregion
    }
}
