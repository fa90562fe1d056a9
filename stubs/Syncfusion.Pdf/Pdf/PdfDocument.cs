// Stand-in for Syncfusion's PDF library: PdfDocument, its pages and saving, written with PdfSharpCore.
using System.Collections.Generic;
using System.IO;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf
{
    public class PdfDocument
    {
        private readonly PdfSharpCore.Pdf.PdfDocument _document = new PdfSharpCore.Pdf.PdfDocument();

        public PdfDocument()
        {
            Pages = new PdfPageCollection(this);
        }

        public PdfPageCollection Pages { get; }

        internal PdfSharpCore.Pdf.PdfDocument Document => _document;

        public void Save(Stream stream)
        {
            Pages.EndDrawing();
            _document.Save(stream, false);
            // The stream is left at the end of the written data.
            stream.Seek(0, SeekOrigin.End);
        }

        public void Close(bool completely)
        {
            Pages.EndDrawing();
            _document.Close();
        }
    }

    public class PdfPageCollection
    {
        private readonly PdfDocument _owner;
        private readonly List<PdfPage> _pages = new List<PdfPage>();

        internal PdfPageCollection(PdfDocument owner)
        {
            _owner = owner;
        }

        public PdfPage Add()
        {
            var page = new PdfPage(this, _owner.Document.AddPage());
            _pages.Add(page);
            return page;
        }

        /// <summary>
        /// The page after the given one, added when it is the last.
        /// </summary>
        internal PdfPage Next(PdfPage page)
        {
            var index = _pages.IndexOf(page) + 1;
            return index < _pages.Count ? _pages[index] : Add();
        }

        internal void EndDrawing()
        {
            foreach (var page in _pages)
                page.Graphics.End();
        }
    }

    public class PdfPage
    {
        internal PdfPage(PdfPageCollection pages, PdfSharpCore.Pdf.PdfPage page)
        {
            Pages = pages;
            Graphics = new PdfGraphics(page);
        }

        public PdfGraphics Graphics { get; }

        internal PdfPageCollection Pages { get; }

        internal PdfPage Next() => Pages.Next(this);
    }
}
