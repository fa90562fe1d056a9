// Stand-in for Syncfusion's PDF library: the exception it raises for a PDF it cannot read.
using System;

namespace Syncfusion.Pdf
{
    public class PdfException : Exception
    {
    }
}
