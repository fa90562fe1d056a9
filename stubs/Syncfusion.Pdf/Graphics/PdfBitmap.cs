// Stand-in for Syncfusion's PDF library: images read from a stream, as PdfSharpCore images.
using System;
using System.IO;
using PdfSharpCore.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    public abstract class PdfImage
    {
        internal XImage Image { get; set; }
    }

    public class PdfBitmap : PdfImage, IDisposable
    {
        /// <summary>
        /// Reads the image from the stream's current position on.
        /// </summary>
        public PdfBitmap(Stream stream)
        {
            var data = new MemoryStream();
            stream.CopyTo(data);
            var bytes = data.ToArray();
            Image = XImage.FromStream(() => new MemoryStream(bytes));
        }

        public void Dispose()
        {
            Image.Dispose();
        }
    }
}
