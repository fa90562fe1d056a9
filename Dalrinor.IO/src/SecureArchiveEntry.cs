/*
 * Describes one archive entry and where its bytes come from: a caller's stream, a protobuf
 * message, a file that may be AES-encrypted, a nested archive reader, or a ContentReader
 * positioned in an archive being read. The writer pulls plaintext through GetDataStream. Entries
 * from a reader are read with WriteTo or re-archived with WriteToArchive. IsReadCompleted tells
 * SecureArchiveReader.Entries whether it still has to skip the content.
 */
using Google.Protobuf;
using System.IO;
using System.Security.Cryptography;

namespace Dalrinor.IO
{
    public sealed class SecureArchiveEntry
    {
        /// <summary>
        /// ContentWriter disposes this stream after the entry is written, so it cannot be used
        /// again once the archive is closed.
        /// </summary>
        private readonly Stream contentStream;

        /// <summary>
        /// Entry constructor for file path
        /// </summary>
        /// <param name="name">The name of the entry.</param>
        /// <param name="filePath">The file path to the content. File will be encrypted/decrypted using the supplied key and IV.</param>
        /// <param name="key">The key to decrypt (or encrypt) the file with.</param>
        /// <param name="iv">The initialisation vector to decrypt the file with.</param>
        public SecureArchiveEntry(string name, string filePath, byte[] key, byte[] iv)
        {
            Name = name;
            FilePath = filePath;
            Key = key;
            IV = iv;
        }

        /// <summary>
        /// Entry constructor for Stream
        /// </summary>
        /// <param name="name">The name of the entry.</param>
        /// <param name="contentStream">Stream containing the unencrypted contents.</param>
        public SecureArchiveEntry(string name, Stream contentStream)
        {
            Name = name;
            this.contentStream = contentStream;
        }

        public SecureArchiveEntry(string name, SecureArchiveReader archiveReader)
        {
            Name = name;
            ArchiveReader = archiveReader;
        }

        /// <summary>
        /// Entry constructor for data.
        /// </summary>
        /// <param name="name">The name of the entry.</param>
        /// <param name="data">The content to encrypt and store.</param>
        public SecureArchiveEntry(string name, IMessage data)
        {
            Name = name;
            Data = data;
        }

        /// <summary>
        /// Used by ContentReader while parsing headers. Hash is computed from the same name bytes
        /// and equals the marker that precedes this entry's content.
        /// </summary>
        internal SecureArchiveEntry(byte[] nameBytes, byte[] hashBytes, ContentReader reader)
        {
            Name = Constants.Encoding.GetString(nameBytes);
            Hash = hashBytes;
            ContentReader = reader;
        }

        /// <summary>
        /// A copy without Hash, ArchiveReader or data, so ContentWriter finds no data stream and
        /// copies the stored bytes straight from the reader.
        /// </summary>
        private SecureArchiveEntry(string name, ContentReader reader)
        {
            Name = name;
            ContentReader = reader;
        }

        /// <summary>
        /// The name of the entry.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Content's file path.
        /// </summary>
        public string FilePath { get; }

        /// <summary>
        /// Content's key.
        /// </summary>
        public byte[] Key { get; }

        /// <summary>
        /// Content's initialisation vector.
        /// </summary>
        public byte[] IV { get; }

        /// <summary>
        /// Content's data.
        /// </summary>
        public IMessage Data { get; }

        /// <summary>
        /// Gets the entry's hash.
        /// </summary>
        internal byte[] Hash { get; }

        /// <summary>
        /// Gets whether the entry's data has been read as part of a read from an archive.
        /// </summary>
        internal bool IsReadCompleted { get; private set; }

        /// <summary>
        /// Gets the entry's content reader.
        /// If the entry already exists in an archive, it can be used to extract it from the archive.
        /// </summary>
        internal ContentReader ContentReader { get; }

        /// <summary>
        /// Gets the entry's archive reader.
        /// If the entry exists in an archive and has its own archive reader, it can be used to extract it from the archive.
        /// </summary>
        internal SecureArchiveReader ArchiveReader { get; }

        /// <summary>
        /// Writes the entry data to a supplied stream.
        /// </summary>
        /// <param name="stream">The stream to write the data to.</param>
        public void WriteTo(Stream stream)
        {
            // ContentReader is set only for entries that came from a reader. Output starts at the
            // reader's current position, so this must be called while the entry is the one just
            // returned by Entries, and padding is stripped.
            ContentReader.WriteEntryOutputTo(stream, true);
            IsReadCompleted = true;
        }

        /// <summary>
        /// Writes the entry data to a supplied file path.
        /// </summary>
        /// <param name="archivePath">THe path to the file to write the data to.</param>
        /// <param name="writeKey">The key to encrypt the data with.</param>
        /// <param name="compressContents">Whether to compress the data.</param>
        public void WriteToArchive(string archivePath, byte[] writeKey, bool compressContents)
        {
            // FileMode.Create replaces any existing file, and the stream is closed once the
            // archive is written.
            using (var stream = new FileStream(archivePath, FileMode.Create, FileAccess.Write))
            {
                WriteToArchive(stream, writeKey, compressContents, false);
            }
        }

        /// <summary>
        /// Writes the entry data as part of an entire archive to a supplied stream.
        /// </summary>
        /// <param name="archiveStream">The stream to write the archive to.</param>
        /// <param name="writeKey">The key to encrypt the data with.</param>
        /// <param name="compressContents">Whether to compress the data.</param>
        /// <param name="keepStreamOpen">Whether to close the supplied stream once the archive has been written.</param>
        public void WriteToArchive(Stream archiveStream, byte[] writeKey, bool compressContents, bool keepStreamOpen)
        {
            using (var archiveWriter = new SecureArchiveWriter(writeKey, compressContents))
            {
                archiveWriter.Open(archiveStream, keepStreamOpen);
                // The stored bytes, with their padding, go into a new archive encrypted under
                // writeKey with a fresh IV. This consumes the entry's content from the source
                // reader.
                archiveWriter.AddEntry(new SecureArchiveEntry(Name, ContentReader));
                archiveWriter.Close();
            }
            IsReadCompleted = true;
        }

        /// <summary>
        /// Picks the first available source in this order: contentStream, Data, then FilePath.
        /// Entries with none of these, such as those from a reader, return null. The caller
        /// disposes the returned stream.
        /// </summary>
        internal Stream GetDataStream()
        {
            Stream stream = null;

            if (contentStream != null)
            {
                stream = contentStream;
            }
            else if (Data != null)
            {
                // The message is serialised into memory and rewound, so reading starts at its
                // first byte.
                stream = new MemoryStream();
                Data.WriteTo(stream);
                stream.Seek(0, SeekOrigin.Begin);
            }
            else if (!string.IsNullOrWhiteSpace(FilePath))
            {
                stream = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
                // With a null Key the file is read as plain bytes. Otherwise it is decrypted with
                // Key and IV using AlgorithmHelper's fixed AES settings.
                if (Key != null)
                {
                    using (Aes aes = AlgorithmHelper.CreateAesDecryptionAlgorithm(Key, IV))
                    {
                        ICryptoTransform decryptor = aes.CreateDecryptor();
                        stream = new CryptoStream(stream, decryptor, CryptoStreamMode.Read);
                    }
                }
            }

            return stream;
        }
    }
}
