// Stand-in for Syncfusion.SfImageEditor.XForms.SfImageEditor: holds its image and toolbar settings; Save hands the unedited image to ImageSaving; nothing drawn.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Syncfusion.SfImageEditor.XForms
{
    public class SfImageEditor : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(SfImageEditor));

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public ToolbarSettings ToolbarSettings { get; } = new ToolbarSettings();

        public event EventHandler<ImageSavingEventArgs> ImageSaving;

        public event EventHandler<ImageEditedEventArgs> ImageEdited;

        public void SetToolbarItemVisibility(string itemNames, bool isVisible)
        {
            if (isVisible)
                ToolbarSettings.HiddenItems.Remove(itemNames);
            else
                ToolbarSettings.HiddenItems.Add(itemNames);
        }

        /// <summary>
        /// No edit is ever made here, so there is nothing to undo.
        /// </summary>
        public void Reset()
        {
        }

        /// <summary>
        /// Hands the image, as it was given, to ImageSaving.
        /// </summary>
        public async void Save()
        {
            Stream stream = null;
            if (Source is StreamImageSource streamSource)
                stream = await streamSource.Stream(CancellationToken.None);
            else if (Source is FileImageSource fileSource)
                stream = File.OpenRead(fileSource.File);
            ImageSaving?.Invoke(this, new ImageSavingEventArgs(stream));
        }
    }

    public class ImageSavingEventArgs : EventArgs
    {
        public ImageSavingEventArgs(Stream stream)
        {
            Stream = stream;
        }

        public Stream Stream { get; }

        public bool Cancel { get; set; }
    }

    public class ImageEditedEventArgs : EventArgs
    {
    }
}
