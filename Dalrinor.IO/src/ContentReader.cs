/*
 * Reads a decrypted archive stream in 8 KiB chunks. The stream holds a header area of UTF-16 entry
 * names, each followed by a separator, and then each entry's content. The end of each content is
 * found by scanning 64-byte blocks for the next entry's marker, which is its name hash repeated
 * four times. ProcessHeaders builds the entry list and leaves currentBufferIndex just past the
 * first marker. GetNextEntry hands out entries in order and sets nextHashMarker, and
 * WriteEntryOutputTo copies or skips bytes up to that marker. Buffer and position state are
 * shared, so entries must be consumed strictly in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace Dalrinor.IO
{
    internal sealed class ContentReader : IDisposable
    {
        private readonly byte[] buffer = new byte[Constants.StreamBufferSize];
        private readonly IList<SecureArchiveEntry> entries = new List<SecureArchiveEntry>();
        private readonly HashAlgorithm hashAlgorithm;
        private readonly Stream readStream;
        /// <summary>
        /// When content crosses a chunk boundary, the old chunk moves here. Its tail can then be
        /// written once the next chunk shows whether a marker follows.
        /// </summary>
        private readonly byte[] previousBuffer = new byte[Constants.StreamBufferSize];
        private int currentEntryIndex;
        /// <summary>
        /// Set only to multiples of 64, so scanning from it stays block aligned.
        /// </summary>
        private int currentBufferIndex;
        private int previousBytesRead;

        private bool hasProcessedHeaders;

        /// <summary>
        /// Null until the headers are parsed, so no marker matches before then. After the last
        /// entry is returned, it keeps that entry's hash, which has already been passed, so the
        /// last content normally runs to the end of the stream.
        /// </summary>
        private byte[] nextHashMarker;

        private int bytesRead;

        public ContentReader(HashAlgorithm hashAlgorithm, Stream readStream)
        {
            this.hashAlgorithm = hashAlgorithm;
            this.readStream = readStream;
        }

        internal IList<SecureArchiveEntry> Headers
        {
            get
            {
                if (!hasProcessedHeaders)
                {
                    ProcessHeaders();
                }

                return entries;
            }
        }

        public void Dispose()
        {
            hashAlgorithm?.Dispose();
            readStream?.Dispose();
        }

        /// <summary>
        /// Get the next entry in the archive.
        /// </summary>
        /// <returns>The next archive entry.</returns>
        internal SecureArchiveEntry GetNextEntry()
        {
            if (!hasProcessedHeaders)
            {
                ProcessHeaders();
            }
            SecureArchiveEntry currentEntry = null;

            // If there are more entries, get the next one.
            if (entries.Count > currentEntryIndex)
            {
                currentEntry = entries[currentEntryIndex];
                currentEntryIndex++;
                // The entry after the one being returned supplies the marker that ends it.
                if (entries.Count > currentEntryIndex)
                {
                    nextHashMarker = entries[currentEntryIndex].Hash;
                }
            }

            return currentEntry;
        }

        /// <summary>
        /// Writes output from entry contents to a stream.
        /// </summary>
        /// <param name="writeStream">The stream to write the output to.</param>
        /// <param name="removePadding">Whether to include the padding in the output.</param>
        internal void WriteEntryOutputTo(Stream writeStream, bool removePadding)
        {
            if (currentBufferIndex >= buffer.Length)
            {
                currentBufferIndex = 0;
                bytesRead = readStream.ReadAtLeast(buffer, buffer.Length, false);
            }

            while (bytesRead > 0)
            {
                var i = currentBufferIndex;
                // Markers are looked for only at 64-byte offsets. Headers and contents are written
                // padded to whole blocks, so each marker starts on one.
                for (; i < bytesRead; i += Constants.BlockSize)
                {
                    // Entry has old contents available in the buffer.
                    // Will always return true when encountering the last entry as it needs to set the start indexes of the buffer.
                    if (IsBlockFileMarker(nextHashMarker, buffer, i))
                    {
                        // With removePadding, the content ends where the padding starts. For
                        // example, if the 28 bytes before the marker each hold 28,
                        // GetPaddingStart(buffer, i - 1) returns i - 28. Without it the padding is
                        // kept, so a copied entry stays block aligned.
                        int endIndex = removePadding ? Padding.GetPaddingStart(buffer, i - 1) : i;

                        writeStream?.Write(buffer, currentBufferIndex, endIndex - currentBufferIndex);
                        currentBufferIndex = i + Constants.BlockSize;
                        return;
                    }
                }

                // Entry contains contents flowing onto next buffer chunk.
                int? previousBufferStartIndex = null;
                int? previousEndIndex = null;

                Buffer.BlockCopy(buffer, 0, previousBuffer, 0, bytesRead);
                previousBytesRead = bytesRead;
                bytesRead = readStream.ReadAtLeast(buffer, buffer.Length, false);

                if (bytesRead == 0)
                {
                    previousEndIndex = removePadding ? Padding.GetPaddingStart(previousBuffer, previousBytesRead - 1) : previousBytesRead;
                }
                else
                {
                    if (IsBlockFileMarker(nextHashMarker, buffer, 0))
                    {
                        if (i == buffer.Length)
                        {
                            // Contents continue on the next buffer to the start of entry2's content.
                            previousEndIndex = removePadding ? Padding.GetPaddingStart(previousBuffer, previousBytesRead - 1) : previousBytesRead;
                            previousBufferStartIndex = Constants.BlockSize;
                        }
                        else
                        {
                            // Contents end at the end of the shorter read; entry2 marker starts the new buffer.
                            previousEndIndex = removePadding ? Padding.GetPaddingStart(previousBuffer, previousBytesRead - 1) : previousBytesRead;
                            previousBufferStartIndex = Constants.BlockSize;
                        }
                    }
                }

                // Write and stop here only if the content ends inside previousBuffer. If the
                // content fills all 8192 bytes with padding kept, the whole chunk is written
                // below. The loop's scan then finds the marker at offset 0 and the call ends with
                // an empty write.
                if (previousEndIndex != null && previousEndIndex < previousBuffer.Length)
                {
                    if (writeStream != null)
                    {
                        writeStream.Write(previousBuffer, currentBufferIndex, previousEndIndex.Value - currentBufferIndex);
                    }
                    currentBufferIndex = previousBufferStartIndex ?? i;
                    break;
                }

                writeStream?.Write(previousBuffer, currentBufferIndex, previousBytesRead - currentBufferIndex);
                currentBufferIndex = 0;
            }
        }

        /// <summary>
        /// Checks four consecutive copies of the hash at the offset, 8 bytes at a time. The hash
        /// length must therefore be a multiple of 8, and currentBuffer must hold four hash lengths
        /// from the offset.
        /// </summary>
        private static bool IsBlockFileMarker(byte[] hash, byte[] currentBuffer, int currentBufferIndex)
        {
            if (hash == null)
            {
                return false;
            }

            var markerFound = true;
            for (var i = 0; i < 4; i++)
            {
                for (var j = 0; j < hash.Length; j += 8)
                {
                    markerFound &= BitConverter.ToInt64(hash, j) == BitConverter.ToInt64(currentBuffer, currentBufferIndex + j + (i * hash.Length));

                    if (!markerFound)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Reads names in 2-byte steps, the separator's UTF-16 length, within each 64-byte block.
        /// At each separator the collected bytes become an entry whose Hash is computed from
        /// exactly those bytes, just as the writer hashed the name for its marker. The first
        /// entry's hash is the marker that ends the header area.
        /// </summary>
        private void ProcessHeaders()
        {
            bytesRead = readStream.ReadAtLeast(buffer, buffer.Length, false);
            byte[] separator = Constants.Encoding.GetBytes(Constants.EntryNameSeparator.ToString());
            IList<byte> bytes = new List<byte>();

            while (bytesRead > 0)
            {
                // Must be the beginning of an entry's contents, meaning headers are complete.
                if (IsBlockFileMarker(nextHashMarker, buffer, 0))
                {
                    hasProcessedHeaders = true;
                    currentBufferIndex = Constants.BlockSize;
                    return;
                }

                for (var i = 0; i < bytesRead; i += Constants.BlockSize)
                {
                    for (var j = 0; j < Constants.BlockSize; j += separator.Length)
                    {
                        var isSeparator = true;
                        for (var k = 0; k < separator.Length; k++)
                        {
                            isSeparator &= separator[k] == buffer[i + j + k];
                        }

                        if (isSeparator)
                        {
                            var nameBytes = bytes.ToArray();
                            var fileEntry = new SecureArchiveEntry(nameBytes, hashAlgorithm.ComputeHash(nameBytes), this);
                            entries.Add(fileEntry);
                            if (nextHashMarker == null)
                            {
                                nextHashMarker = fileEntry.Hash;
                            }
                            // Header padding after the last separator is collected here too, and
                            // is left unused once the marker is found.
                            bytes.Clear();
                        }
                        else
                        {
                            for (var k = 0; k < separator.Length; k++)
                            {
                                bytes.Add(buffer[i + j + k]);
                            }
                        }
                    }

                    // Looking at the following block stops parsing before the first marker can be
                    // read as name bytes. A marker at the start of the next chunk is caught
                    // instead by the check at the top of the loop.
                    if (i + Constants.BlockSize < bytesRead)
                    {
                        if (IsBlockFileMarker(nextHashMarker, buffer, i + Constants.BlockSize))
                        {
                            hasProcessedHeaders = true;
                            currentBufferIndex = i + Constants.BlockSize + Constants.BlockSize;
                        }
                    }

                    if (hasProcessedHeaders)
                    {
                        return;
                    }
                }

                bytesRead = readStream.ReadAtLeast(buffer, buffer.Length, false);
            }
        }
    }
}
