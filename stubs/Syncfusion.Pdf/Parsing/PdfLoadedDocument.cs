// Stand-in for Syncfusion's PDF library: reading an existing PDF and its page text, over PdfPig.
using System.IO;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace Syncfusion.Pdf.Parsing
{
    public class PdfLoadedDocument
    {
        /// <summary>
        /// Reads the document from the stream's current position on.
        /// </summary>
        public PdfLoadedDocument(Stream file)
        {
            var data = new MemoryStream();
            file.CopyTo(data);
            Pages = new PdfLoadedPageCollection(UglyToad.PdfPig.PdfDocument.Open(data.ToArray()));
        }

        public PdfLoadedPageCollection Pages { get; }
    }

    public class PdfLoadedPageCollection
    {
        private readonly UglyToad.PdfPig.PdfDocument _document;

        internal PdfLoadedPageCollection(UglyToad.PdfPig.PdfDocument document)
        {
            _document = document;
        }

        public int Count => _document.NumberOfPages;

        public PdfLoadedPage this[int index] => new PdfLoadedPage(_document, index + 1);
    }

    public class PdfLoadedPage
    {
        private readonly UglyToad.PdfPig.PdfDocument _document;
        private readonly int _number;

        internal PdfLoadedPage(UglyToad.PdfPig.PdfDocument document, int number)
        {
            _document = document;
            _number = number;
        }

        /// <summary>
        /// The page's text in reading order, one line of the page to a line.
        /// </summary>
        public string ExtractText()
        {
            return ContentOrderTextExtractor.GetText(_document.GetPage(_number));
        }
    }

    public static class PdfLoader
    {
        /// <summary>
        /// Opens the stream as a PDF; a stream that is not one throws.
        /// </summary>
        public static PdfLoadedDocument Open(Stream file)
        {
            return new PdfLoadedDocument(file);
        }
    }

    public class PdfDocumentException : PdfException
    {
    }
}
