/*
 * Camera view that passes capture requests and results through events. CaptureImage raises
 * CaptureRequested, and the code doing the capture hands the bytes back through
 * NotifyMediaCaptured. That method reads the EXIF orientation, downscales the main image if it has
 * too many pixels, and rotates and mirrors both images the same way. It then raises
 * OnMediaCaptured with the processed pair.
 */
using System;
using System.Collections.Generic;
using SyroVia.Imaging;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Media;
using System.IO;
using MetadataExtractor;
using System.Linq;

namespace SyroVia.Controls
{
    public class CameraControl: View
    {
        /// <summary>
        /// Fallback pixel-count limit, used when neither ImageSizeLimit nor
        /// AppSettings.MediaImageSizeLimit gives a nonzero value.
        /// </summary>
        const int ImageConversionToleranceInPixels = 8294400;
        const int ProcessingQuality = 90;

        public static readonly BindableProperty FlashModeProperty = BindableProperty.Create(
            nameof(FlashMode),
            typeof(Media.FlashMode),
            typeof(CameraControl),
            Media.FlashMode.Auto);
        public static readonly BindableProperty ImageSizeLimitProperty = BindableProperty.Create(
            nameof(ImageSizeLimit),
            typeof(int),
            typeof(CameraControl),
            0);
        public Media.FlashMode FlashMode
        {
            get { return this.GetValue<Media.FlashMode>(FlashModeProperty); }
            set { base.SetValue(FlashModeProperty, value); }
        }
        public int ImageSizeLimit
        {
            get { return this.GetValue<int>(ImageSizeLimitProperty); }
            set { base.SetValue(ImageSizeLimitProperty, value); }
        }
        public event EventHandler<EventArgs> CaptureRequested;
        public event EventHandler<MediaCapturedEventArgs> OnMediaCaptured;
        public void CaptureImage()
        {
            CaptureRequested?.Invoke(this, System.EventArgs.Empty);
        }
        /// <summary>
        /// Because this is async void, the caller gets control back at the first await, and
        /// OnMediaCaptured is raised only after all resizing, rotating and mirroring finishes.
        /// </summary>
        public async void NotifyMediaCaptured(MediaCapturedEventArgs eventArgs)
        {
            var filename = eventArgs.Filename;
            var data = eventArgs.Data;
            // The thumbnail starts from the original bytes and is never resized here, so only the
            // main image is held to the pixel limit.
            var thumbnailData = eventArgs.Data;

            GetDataOrientationAndFlip(eventArgs.Data, out int orientation, out bool flip);

            var resizer = DependencyService.Get<IImageResizer>(DependencyFetchTarget.NewInstance);
            // The control property is used if it is nonzero, then the app setting, then the
            // constant. A null or zero app setting both count as unset.
            int? imageSizeLimit = (ImageSizeLimit == 0)
                ? AppSettings.MediaImageSizeLimit
                : ImageSizeLimit;
            if (!imageSizeLimit.HasValue ||
                imageSizeLimit == 0)
            {
                imageSizeLimit = ImageConversionToleranceInPixels;
            }
            // Dimensions come from the original bytes and are rounded to the nearest integer, so
            // 2999.6 becomes 3000.
            var (width, height) = await resizer.ImageDimensions(eventArgs.Data);
            int w = (int)(width + 0.5);
            int h = (int)(height + 0.5);

            // Example: 4000 x 3000 is 12,000,000 pixels, above the 8,294,400 fallback, so new w
            // and h are computed and the image is re-encoded. At or below the limit the bytes are
            // kept as they are.
            if (w * h > imageSizeLimit)
            {
                ImageHelper.ResizeToPixelLimit(w, h, out w, out h, imageSizeLimit.Value);

                data = await resizer.ResizeImage(
                    data,
                    w,
                    h,
                    ProcessingQuality);

            }
            // Rotation comes before mirroring.
            if (orientation > 0)
            {
                thumbnailData = await resizer.RotateImage(thumbnailData, orientation);
                data = await resizer.RotateImage(data, orientation);
            }
            if (flip)
            {
                thumbnailData = await resizer.MirrorImage(thumbnailData, false);
                data = await resizer.MirrorImage(data, false);
            }

            OnMediaCaptured?.Invoke(
                this,
                new MediaCapturedEventArgs(
                    thumbnailData,
                    data,
                    filename));

        }
        /// <summary>
        /// Maps the text description that MetadataExtractor gives for the IFD0 orientation tag to
        /// rotation degrees and a mirror flag. The outputs stay 0 and false if the Root directory,
        /// the tag or a known description is missing.
        /// </summary>
        void GetDataOrientationAndFlip(byte[] data, out int orientation, out bool flip)
        {
            orientation = 0;
            flip = false;

            using (var stream = new MemoryStream(data))
            {
                var directories = MetadataExtractor.ImageMetadataReader.ReadMetadata(stream);
                var root = directories.FirstOrDefault(d => d.Name == "Root");

                string tag282 = root?.Tags.FirstOrDefault(tag => tag.Name == "Exif IFD0 / Orientation Value")?.Description;

                // Keys must match the description text exactly. For example, "Landscape, mirrored
                // horizontal" gives 270 degrees with mirroring.
                Dictionary<string, Tuple<int,bool>> orientationValues = new Dictionary<string, Tuple<int, bool>>()
                {
                    {"Portrait", new Tuple<int, bool>(0, false )},
                    {"Portrait, mirrored horizontal",new Tuple<int, bool>(0, true )},
                    {"Portrait, upside down",new Tuple<int, bool>(180, false )},
                    {"Portrait, upside down, mirrored horizontal",new Tuple<int, bool>(180, true )},
                    {"Landscape",new Tuple<int, bool>(90, false )},
                    {"Landscape, mirrored horizontal",new Tuple<int, bool>(270, true )},
                    {"Landscape, mirrored vertical",new Tuple<int, bool>(90, true )},
                    {"Landscape, mirrored horizontal, mirrored vertical",new Tuple<int, bool>(270, false )}
                };
                
                if (!String.IsNullOrEmpty(tag282) && orientationValues.ContainsKey(tag282))
                {
                    orientation = orientationValues[tag282].Item1;
                    flip = orientationValues[tag282].Item2;
                }
            }
        }
    }
}
