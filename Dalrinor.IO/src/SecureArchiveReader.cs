/*
 * Opens an archive produced by SecureArchiveWriter. It reads the plain 16-byte IV, wraps the rest
 * in an AES decrypting stream and, if requested, a Deflate decompressor, and hands that stream to
 * a ContentReader created on first use. Entries yields entries lazily in archive order and skips
 * any content the caller did not read. Open must be called before Entries or Headers. Close
 * disposes the reader and, unless told to keep it, the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;

namespace Dalrinor.IO
{
    public sealed class SecureArchiveReader : IDisposable
    {
        /// <summary>
        /// Must match the writer's compressContents, because compressed data is only readable
        /// through the Deflate layer.
        /// </summary>
        private readonly bool decompressContents;
        private readonly byte[] readKey;

        private ContentReader contentReader;
        private ICryptoTransform decryptor;

        private bool keepStreamOpen;
        private Stream readStream;
        private Stream readInnerStream;

        /// <summary>
        /// Archive reader constructor
        /// </summary>
        /// <param name="readKey">The key to use to decrypt the archive content.</param>
        /// <param name="decompressContents">False if entry data should not be decompressed, true if entry data should be decompressed after reading.</param>
        public SecureArchiveReader(byte[] readKey, bool decompressContents)
        {
            this.readKey = readKey;
            this.decompressContents = decompressContents;
        }

        /// <summary>
        /// Archive reader constructor for archives whose entry data is not compressed.
        /// </summary>
        /// <param name="readKey">The key to use to decrypt the archive content.</param>
        public SecureArchiveReader(byte[] readKey) : this(readKey, false)
        {
        }

        /// <summary>
        /// Gets whether the archive has been opened.
        /// </summary>
        public bool IsOpened { get; private set; }

        /// <summary>
        /// Gets the entries in the archive.
        /// </summary>
        public IEnumerable<SecureArchiveEntry> Entries
        {
            get
            {
                LoadReader();
                SecureArchiveEntry currentEntry = contentReader.GetNextEntry();
                while (currentEntry != null)
                {
                    yield return currentEntry;

                    // The ContentReader only moves forward, so an unread entry is drained without
                    // output to reach the next marker.
                    if (!currentEntry.IsReadCompleted)
                    {
                        currentEntry.WriteTo(null);
                    }

                    // Entries is single pass. The ContentReader keeps its position until Close, so
                    // enumerating again yields nothing.
                    currentEntry = contentReader.GetNextEntry();
                }
            }
        }

        /// <summary>
        /// Get the entry headers for the archive.
        /// These can be used to load the rest of the entry, if the entry is actually archive containing other entries.
        /// </summary>
        internal IEnumerable<SecureArchiveEntry> Headers
        {
            get
            {
                LoadReader();
                // Reading headers consumes the header section. Entries still starts at the first
                // entry afterwards, because GetNextEntry skips parsing once it is done.
                return contentReader.Headers;
            }
        }

        /// <summary>
        /// Opens an archive to be read.
        /// </summary>
        /// <param name="stream">The stream containing the archive.</param>
        /// <param name="keepOpen">True if the stream should be left open after reading, false if the stream should be closed once the archive has been read.</param>
        public void Open(Stream stream, bool keepOpen = false)
        {
            readStream = stream ?? throw new ArgumentNullException(nameof(stream));
            keepStreamOpen = keepOpen;

            var iv = new byte[16];
            // The IV is the first 16 bytes, one AES block, written unencrypted by
            // SecureArchiveWriter. Seek(16, Begin) then needs a seekable stream whose archive
            // starts at position 0.
            readStream.ReadExactly(iv, 0, 16);
            using (Aes aes = AlgorithmHelper.CreateAesDecryptionAlgorithm(readKey, iv))
            {
                readStream.Seek(16, SeekOrigin.Begin);
                decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
                readInnerStream = new CryptoStream(readStream, decryptor, CryptoStreamMode.Read);
                if (decompressContents)
                {
                    // leaveOpen keeps the CryptoStream open when the DeflateStream is disposed.
                    readInnerStream = new DeflateStream(readInnerStream, CompressionMode.Decompress, true);
                }
            }

            IsOpened = true;
        }

        /// <summary>
        /// Opens the archive to be read.
        /// </summary>
        /// <param name="filePath">The file path for the archive.</param>
        public void Open(string filePath)
        {
            // The FileStream is opened without keepOpen, so Close disposes it.
            Open(new FileStream(filePath, FileMode.Open, FileAccess.Read));
        }

        /// <summary>
        /// Closes the archive.
        /// Also closes the read stream if the stream was not flagged to be left open in the Open() call.
        /// </summary>
        public void Close()
        {
            if (IsOpened)
            {
                decryptor?.Dispose();
                decryptor = null;

                if (!keepStreamOpen)
                {
                    // This is a side effect of the decompressing in CryptoStream.
                    // If the original stream has been kept open and left as the original position,
                    // the Decompression stream will be set to the postition where the CryptoStream left the stream
                    // i.e. after the data end has been found (setting the stream to 0).
                    if (!keepStreamOpen)
                    {
                        readInnerStream?.Dispose();
                        readStream?.Dispose();
                    }
                }

                // ContentReader.Dispose also disposes the MD5 instance and the stream it was
                // given, readInnerStream.
                contentReader?.Dispose();
                contentReader = null;
                readStream = null;
                IsOpened = false;
            }
        }

        public void Dispose() => Close();

        private void LoadReader()
        {
            if (!IsOpened)
            {
                throw new ArgumentException("An archive must be opened before reading entries.");
            }

            if (contentReader == null)
            {
                // MD5 matches the hash the writer uses for markers; with any other hash no marker
                // would be found.
                contentReader = new ContentReader(MD5.Create(), readInnerStream);
            }
        }
    }
}
