/*
 * Layout values shared by the archive reader and writer: 64-byte blocks and markers, 8 KiB stream
 * chunks, UTF-16 text and the header name separator.
 */
using System.Text;

namespace Dalrinor.IO
{
    internal static class Constants
    {
        internal const int BlockSize = 64;
        internal const int MinimumPaddingCount = 1;
        internal const int HashLength = 16;
        internal const int StreamBufferSize = 1024 * 8;

        internal const char EntryNameSeparator = '|';

        internal static readonly Encoding Encoding = Encoding.Unicode;
    }
}
