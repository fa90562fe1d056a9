/*
 * Writes the header section that ContentReader parses: each entry name in UTF-16 followed by the
 * separator, then padding so the first content marker starts on a 64-byte boundary.
 */
using System.Collections.Generic;
using System.IO;

namespace Dalrinor.IO
{
    internal static class MetaDataHelper
    {
        internal static void WriteMetaData(IEnumerable<SecureArchiveEntry> entries, Stream outputStream)
        {
            byte[] nameSeparatorBytes = Constants.Encoding.GetBytes(Constants.EntryNameSeparator.ToString());

            long bytesWritten = 0;
            foreach (SecureArchiveEntry entry in entries)
            {
                // Convert the metadata into bytes and pad to be multiples of 64 (blocksize).
                byte[] nameBytes = Constants.Encoding.GetBytes(entry.Name);

                outputStream.Write(nameBytes, 0, nameBytes.Length);
                bytesWritten += nameBytes.Length;

                outputStream.Write(nameSeparatorBytes, 0, nameSeparatorBytes.Length);
                bytesWritten += nameSeparatorBytes.Length;
            }

            // For example, names "a" and "bc" take 2 + 2 + 4 + 2 = 10 bytes, so 54 bytes of value
            // 54 follow.
            byte[] padding = Padding.GeneratePadding(bytesWritten, Constants.BlockSize);
            outputStream.Write(padding, 0, padding.Length);
        }
    }
}
