/*
 * Writes the content section of an archive. For each entry it writes a 64-byte marker, the name's
 * hash repeated four times to match what ContentReader scans for, then the entry's bytes and
 * padding up to a whole block. Entries backed by a reader with headers are expanded into that
 * reader's entries. Entries read from an existing archive are copied exactly as stored.
 */
using Google.Protobuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace Dalrinor.IO
{
    internal sealed class ContentWriter : IDisposable
    {
        private readonly HashAlgorithm hashAlgorithm;

        public ContentWriter(HashAlgorithm hashAlgorithm)
        {
            this.hashAlgorithm = hashAlgorithm;
        }

        public void Dispose()
        {
            hashAlgorithm?.Dispose();
        }

        internal void WriteContents(IEnumerable<SecureArchiveEntry> entries, Stream outputStream)
        {
            var buffer = new byte[Constants.StreamBufferSize];
            foreach (SecureArchiveEntry entry in entries)
            {
                // Inner entries are copied straight from the inner reader's stream. Enumerating
                // its Entries here keeps each entry's content at that reader's current position.
                if (entry.ArchiveReader?.Headers.Any() ?? false)
                {
                    foreach (SecureArchiveEntry innerEntry in entry.ArchiveReader.Entries)
                    {
                        WriteEntryMarker(innerEntry, outputStream);
                        WriteEntryContent(innerEntry, outputStream, buffer);
                    }
                }
                else
                {
                    WriteEntryMarker(entry, outputStream);
                    WriteEntryContent(entry, outputStream, buffer);
                }
            }
        }

        private static void WriteEntryContent(SecureArchiveEntry entry, Stream outputStream, byte[] buffer)
        {
            Stream dataStream = null;

            try
            {
                dataStream = entry.GetDataStream();

                if (dataStream == null && entry.ContentReader != null)
                {
                    // Data was taken from an existing archive, so write it out as it is stored.
                    entry.ContentReader.WriteEntryOutputTo(outputStream, false);
                }
                else
                {
                    // A caller's stream may already have been read, so it is rewound when
                    // possible. Whatever GetDataStream returns is disposed in the finally block,
                    // including a stream the caller handed to the entry.
                    if (dataStream?.CanSeek ?? false)
                    {
                        dataStream.Seek(0, SeekOrigin.Begin);
                    }

                    var bytesRead = dataStream?.Read(buffer, 0, buffer.Length) ?? 0;
                    long bytes = bytesRead;

                    while (bytesRead > 0)
                    {
                        outputStream.Write(buffer, 0, bytesRead);
                        bytesRead = dataStream.Read(buffer, 0, buffer.Length);
                        bytes += bytesRead;
                    }

                    // Padding is based on the total byte count. For example, 100 bytes gives 28
                    // bytes of value 28, and an empty or null stream gives one block of 64s, so
                    // the next marker starts on a block boundary.
                    byte[] padding = Padding.GeneratePadding(bytes, Constants.BlockSize);
                    outputStream.Write(padding, 0, padding.Length);
                }
            }
            finally
            {
                dataStream?.Dispose();
            }
        }

        private void WriteEntryMarker(SecureArchiveEntry entry, Stream outputStream)
        {
            byte[] nameBytes = Constants.Encoding.GetBytes(entry.Name);
            byte[] hashBytes = hashAlgorithm.ComputeHash(nameBytes);
            if (Constants.BlockSize % hashBytes.Length != 0)
            {
                throw new ArgumentException($"The marker does not fit within the marker block size: {Constants.BlockSize}");
            }

            for (var i = 0; i < 4; i++)
            {
                outputStream.Write(hashBytes, 0, hashBytes.Length);
            }
        }
    }
}
