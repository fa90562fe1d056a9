/*
 * Shows a single image inside a frame whose value is turned into an image by an ImageController
 * created for this control. Pictures are delivered back through SetSource, which chooses an SVG or
 * ordinary image source from the file extension. The text styling properties only store their
 * values, apart from the text color, which tints the image.
 */
using System;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyroVia.FormControls {
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ImageControl : Frame, IFormControl, Imaging.IImageContainer {

        readonly Controllers.ImageController imageController;

        public ControlState ControlState { get; set; }
        public FontAttributes FontAttributes { get; set; }
        public string FontFamily { get; set; }
        public double FontSize { get; set; }
        public bool IsReadOnly { get => !IsEnabled; set => IsEnabled = !value; }
        /// <summary>
        /// Text color is used as the image's tint, since the control has no text of its own.
        /// </summary>
        public Color TextColor { get => StackImage.TintColor; set => StackImage.TintColor = value; }
        public ThemeController ThemeController { get; set; }
        public int? ZIndex { get; set; }
        public int? CornerRadius { 
            get => (int)base.CornerRadius; 
            // Null is stored as a radius of 0, and the getter truncates the frame's radius to an
            // int.
            set => base.CornerRadius = value ?? 0; 
        }

        internal ImageControl(Imaging.IImageLoader loader, string value, int cornerRadius) {
            this.InitializeComponent();
            // The controller is created after InitializeComponent and is given this control along
            // with the loader and the initial value.
            this.imageController = new Controllers.ImageController(loader, value, this);
            this.CornerRadius = cornerRadius;
        }

        public object SetValue(object value) {
            // Whatever LoadImage returns becomes the stored value and the result of this call.
            // ControlState must already be assigned.
            ControlState.Value = this.imageController.LoadImage(value);
            return ControlState.Value;
        }

        public bool AcceptsThumbnails => false;

        public Size MaxThumbnailSize => Imaging.ThumbnailSizes.Zero;

        public void SetSource(string sourceName, Func<System.IO.Stream> sourceLoad, Func<Imaging.ImageContainerThumbnail> thumbnailLoad, int index) {
            if (sourceName == null) {
                StackImage.Source = null;
            } else if (System.IO.Path.GetExtension(sourceName) == ".svg") {
                StackImage.Source = sourceLoad == null ? null : SvgImageSource.FromStream(sourceLoad);
            } else {
                StackImage.Source = sourceLoad == null ? null : ImageSource.FromStream(sourceLoad);
            }
        }

        #region IFormControl implementation
        Color IFormControl.BackgroundColor {
            get => base.BackgroundColor;
            set { base.BackgroundColor = value; }
        }

        Color IFormControl.BorderColor {
            get => base.BorderColor;
            set { base.BorderColor = value; }
        }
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
        #endregion
    }
}
