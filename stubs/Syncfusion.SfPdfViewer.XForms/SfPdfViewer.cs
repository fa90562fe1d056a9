// Stand-in for Syncfusion.SfPdfViewer.XForms.SfPdfViewer: a content view that holds the document stream and view settings; nothing drawn.
using System.IO;
using Xamarin.Forms;

namespace Syncfusion.SfPdfViewer.XForms
{
    /// <summary>
    /// Setting InputFileStream here only stores the stream; unlike Syncfusion's viewer, no PDF is
    /// loaded or shown.
    /// </summary>
    public class SfPdfViewer : ContentView
    {
        public static readonly BindableProperty InputFileStreamProperty =
            BindableProperty.Create(nameof(InputFileStream), typeof(Stream), typeof(SfPdfViewer));

        public Stream InputFileStream
        {
            get => (Stream)GetValue(InputFileStreamProperty);
            set => SetValue(InputFileStreamProperty, value);
        }

        public bool IsToolbarVisible { get; set; } = true;

        public bool IsTextSelectionEnabled { get; set; }

        public bool IsTextSearchEnabled { get; set; }

        public bool ShowPageNumber { get; set; }

        public int MinimumZoomPercentage { get; set; }

        public int MaximumZoomPercentage { get; set; }

        public PageViewMode ViewMode { get; set; }
    }

    public enum PageViewMode
    {
        PageByPage
    }

    public class Toolbar
    {
        public bool Enabled { get; set; } = true;
    }
}
