/*
 * Collects entries and writes them as one archive when Close is called. The archive is a plain
 * random 16-byte IV, then, through AES-CBC encryption and optional Deflate compression, the header
 * section from MetaDataHelper and the content section from ContentWriter. Open only records the
 * target stream, so nothing is written until Close, and entries must be added between Open and
 * Close. Close releases the stream, unless it is kept open, even if writing fails.
 */
using Google.Protobuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;

namespace Dalrinor.IO
{
    public sealed class SecureArchiveWriter : IDisposable
    {
        private readonly byte[] writeKey;
        private readonly bool compressContents;

        /// <summary>
        /// Kept in insertion order, which fixes both the header order and the content order that
        /// the reader relies on.
        /// </summary>
        private readonly IList<SecureArchiveEntry> entries;

        private bool keepStreamOpen;
        private Stream secureStream;
        private Stream writeStream;

        /// <summary>
        /// Archive writer constructor
        /// </summary>
        /// <param name="writeKey">The key to use to encrypt the archive with.</param>
        /// <param name="compressContents">False if entry content should not be compressed, true if entry data should be compressed.</param>
        public SecureArchiveWriter(byte[] writeKey, bool compressContents)
        {
            entries = new List<SecureArchiveEntry>();

            this.writeKey = writeKey;
            this.compressContents = compressContents;
        }

        /// <summary>
        /// Gets whether the archive has been opened.
        /// </summary>
        public bool IsOpened { get; private set; }

        /// <summary>
        /// Adds an entry to the archive.
        /// </summary>
        /// <param name="entry">The entry to add.</param>
        public void AddEntry(SecureArchiveEntry entry)
        {
            if (!IsOpened)
            {
                throw new ArgumentException("An archive must be opened before adding entries.");
            }

            if (entry == null)
            {
                throw new ArgumentNullException(nameof(entry));
            }

            if (string.IsNullOrWhiteSpace(entry.Name))
            {
                throw new ArgumentException($"An entry name must be supplied.", nameof(entry));
            }

            // Names may not contain the separator, since ContentReader would split such a name
            // into two entries.
            if (entry.Name.Contains(Constants.EntryNameSeparator.ToString()))
            {
                throw new ArgumentException($"An entry name cannot contain the special character '{Constants.EntryNameSeparator}'.", nameof(entry));
            }

            entries.Add(entry);
        }

        /// <summary>
        /// Adds an entry to the archive.
        /// </summary>
        /// <param name="entryName">The name of the entry.</param>
        /// <param name="filePath">A file path to the content.
        /// If the file is unencrypted, supply null, empty, or whitespace for the keys.
        /// File will be encrypted/decrypted using the supplied key and IV.</param>
        /// <param name="readKey">The key to decrypt (or encrypt) the file with.</param>
        /// <param name="iv">The initialisation vector to decrypt the file with.</param>
        public void AddEntry(string entryName, string filePath, byte[] readKey, byte[] iv) => AddEntry(new SecureArchiveEntry(entryName, filePath, readKey, iv));

        /// <summary>
        /// Adds content to the archive.
        /// </summary>
        /// <param name="entryName">The name of the entry.</param>
        /// <param name="data">The contents to store.</param>
        public void AddEntry(string entryName, IMessage data) => AddEntry(new SecureArchiveEntry(entryName, data));

        /// <summary>
        /// Opens an archive to be written to.
        /// </summary>
        /// <param name="stream">The stream that the archive will be written to.</param>
        /// <param name="keepOpen">True if the stream should be left open after writing, false if the stream should be closed once the archive has been written.</param>
        public void Open(Stream stream, bool keepOpen = false)
        {
            // No checks or writing happen here, so a null stream only fails when Close writes.
            writeStream = stream;
            keepStreamOpen = keepOpen;

            IsOpened = true;
        }

        /// <summary>
        /// Opens the archive to be written to.
        /// </summary>
        /// <param name="filePath">The file path to write to.</param>
        public void Open(string filePath) => Open(new FileStream(filePath, FileMode.Create, FileAccess.Write));

        /// <summary>
        /// Writes all entries to the archive file.
        /// Also closes the archive, so the stream can be disposed of.
        /// </summary>
        public void Close()
        {
            if (IsOpened)
            {
                try
                {
                    // If this throws, for example because there are no entries, the finally block
                    // still disposes the stream and marks the writer closed. A file created by
                    // Open(string) is then left empty or partial.
                    WriteContents(entries);
                }
                finally
                {
                    if (!keepStreamOpen)
                    {
                        writeStream?.Dispose();
                    }

                    IsOpened = false;
                }
            }

            // Cleared even when not opened, so a second Close or Dispose does nothing.
            writeStream = null;
        }

        public void Dispose() => Close();

        private void WriteContents(IEnumerable<SecureArchiveEntry> currentEntries)
        {
            List<SecureArchiveEntry> entriesList = currentEntries.ToList();

            // An archive with no entries is refused before any byte, including the IV, is written.
            if (!entriesList.Any())
            {
                throw new ArgumentException("There are no entries to write.");
            }

            // Generate an IV for this particular archive.
            using (Aes aes = AlgorithmHelper.CreateAesEncryptionAlgorithm(writeKey))
            {
                // Write the IV to the start of the file.
                writeStream.Write(aes.IV, 0, aes.IV.Length);

                // Encrypt the rest of the archive file contents using the key and IV.
                using (ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV))
                {
                    // Data flows from secureStream (Deflate, when compressing) into cryptoStream,
                    // which encrypts into writeStream after the IV.
                    var cryptoStream = new CryptoStream(writeStream, encryptor, CryptoStreamMode.Write);
                    secureStream = cryptoStream;
                    if (compressContents)
                    {
                        // leaveOpen lets the DeflateStream be disposed to flush its last
                        // compressed bytes while cryptoStream stays usable for FlushFinalBlock.
                        secureStream = new DeflateStream(cryptoStream, CompressionMode.Compress, true);
                    }

                    try
                    {
                        // Headers must come before contents, because ContentReader parses the
                        // names first and uses the first entry's hash to find where the contents
                        // begin.
                        MetaDataHelper.WriteMetaData(entriesList, secureStream);

                        // Encrypt the contents (using the secureStream) and write the results out to the file.
                        using (var contentWriter = new ContentWriter(MD5.Create()))
                        {
                            // A fresh MD5 instance hashes each entry name for its marker, matching
                            // the MD5 used by SecureArchiveReader.
                            contentWriter.WriteContents(entriesList, secureStream);
                        }
                    }
                    finally
                    {
                        if (compressContents)
                        {
                            // Make sure to close the secure stream to write out the rest of the data.
                            secureStream.Dispose();
                            secureStream = null;
                        }
                    }

                    // Encrypts the last block, which CryptoStream has been holding back, together
                    // with its PKCS7 padding.
                    cryptoStream.FlushFinalBlock();
                }
            }
        }
    }
}
