/*
 * Round-trip tests for the secure archive types. SecureArchiveWriter stores named protobuf
 * messages and raw streams under a 32-byte key. SecureArchiveReader, given the same key and
 * compression flag, must return the same names in the same order with the same bytes. The helpers
 * keep everything in memory and call Open with a second argument of true. The tests rely on that
 * to keep using the stream after Close, because the no-entries test shows that the one-argument
 * Open leaves the stream unwritable once the writer closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Dalrinor.IO;
using Google.Protobuf.WellKnownTypes;
using Xunit;

namespace SyroVia.Tests
{
    public class ArchiveTests
    {
        /// <summary>
        /// Both keys are 32 bytes long and differ in every byte: Key runs 1, 2, …, 32 and OtherKey
        /// runs 2, 3, …, 33.
        /// </summary>
        private static readonly byte[] Key = Enumerable.Range(1, 32).Select(i => (byte)i).ToArray();
        private static readonly byte[] OtherKey = Enumerable.Range(2, 32).Select(i => (byte)i).ToArray();
        /// <summary>
        /// The fixed seed 8 gives the same 150,000 bytes on every run, so a failure repeats with
        /// the same data.
        /// </summary>
        private static readonly byte[] Big = NewBytes(150_000);

        private static byte[] NewBytes(int count)
        {
            var bytes = new byte[count];
            new Random(8).NextBytes(bytes);
            return bytes;
        }

        /// <summary>
        /// A large raw stream sits between two protobuf messages, so the round trip checks that
        /// entry boundaries hold on both sides of it.
        /// </summary>
        private static byte[] WriteArchive(bool compress)
        {
            var stream = new MemoryStream();
            using (var writer = new SecureArchiveWriter(Key, compress))
            {
                writer.Open(stream, true);
                writer.AddEntry("first.pb", new StringValue { Value = "first" });
                writer.AddEntry(new SecureArchiveEntry("big.bin", new MemoryStream(Big)));
                writer.AddEntry("last.pb", new StringValue { Value = "last" });
                writer.Close();
            }
            return stream.ToArray();
        }

        /// <summary>
        /// Each entry is copied out in full before the next one is read, so reading depends on
        /// entries being taken one at a time in archive order.
        /// </summary>
        private static List<KeyValuePair<string, byte[]>> ReadArchive(Stream archive, SecureArchiveReader reader)
        {
            var read = new List<KeyValuePair<string, byte[]>>();
            reader.Open(archive, true);
            foreach (SecureArchiveEntry entry in reader.Entries)
            {
                var content = new MemoryStream();
                entry.WriteTo(content);
                read.Add(new KeyValuePair<string, byte[]>(entry.Name, content.ToArray()));
            }
            reader.Close();
            return read;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SeveralEntriesWithALargeOneComeBackAsWritten(bool compress)
        {
            // The reader gets the same key and the same compression flag that the writer used.
            var read = ReadArchive(new MemoryStream(WriteArchive(compress)), new SecureArchiveReader(Key, compress));

            Assert.Equal(new[] { "first.pb", "big.bin", "last.pb" }, read.Select(e => e.Key));
            Assert.Equal("first", StringValue.Parser.ParseFrom(read[0].Value).Value);
            Assert.Equal(Big, read[1].Value);
            Assert.Equal("last", StringValue.Parser.ParseFrom(read[2].Value).Value);
        }

        [Fact]
        public void ClosingWithNoEntriesThrowsYetClosesTheArchiveAndItsStream()
        {
            var stream = new MemoryStream();
            var writer = new SecureArchiveWriter(Key, false);
            writer.Open(stream);

            // Close with no entries throws ArgumentException. The asserts after it show that the
            // archive is still closed and that the one-argument Open owned the stream, which is
            // left unwritable.
            Assert.Throws<ArgumentException>(() => writer.Close());
            Assert.False(writer.IsOpened);
            Assert.False(stream.CanWrite);
        }

        // With a wrong key CBC decrypts to noise: the PKCS7 padding check at the end of the stream
        // (or, compressed, the inflater at its start) throws. About 1 time in 200 the noise passes
        // that check, and the reader then gives back made-up entries instead of an error.
        [Theory]
        [InlineData(false, typeof(CryptographicException))]
        [InlineData(true, typeof(InvalidDataException))]
        public void WrongKeyThrowsOrGivesNothingWritten(bool compress, System.Type failure)
        {
            List<KeyValuePair<string, byte[]>> read = null;
            // Record.Exception captures the outcome so that both branches, an error or a readable
            // result, are checked.
            Exception error = Record.Exception(() => read = ReadArchive(new MemoryStream(WriteArchive(compress)), new SecureArchiveReader(OtherKey, compress)));

            if (error != null)
            {
                // The data rows expect CryptographicException uncompressed and
                // InvalidDataException compressed.
                Assert.IsType(failure, error);
            }
            else
            {
                // If reading succeeds, no entry may carry the big entry's name or its bytes.
                Assert.DoesNotContain(read, e => e.Key == "big.bin" || e.Value.SequenceEqual(Big));
            }
        }

        // OutgoingDataWriter nests each stored file (a one-entry archive written uncompressed by
        // FileHelper) in the compressed packet through the one-argument reader.
        [Fact]
        public void StoredFileNestedInCompressedPacketComesBack()
        {
            // Each run uses a fresh temporary directory, which the finally block deletes even when
            // an assert fails.
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                // StoreFile returns the path of the stored one-entry archive, and the reader below
                // opens it by that path.
                string path = FileHelper.StoreFile(new MemoryStream(Big), "abcd.bin", directory, Key);
                var packet = new MemoryStream();
                using (var stored = new SecureArchiveReader(Key))
                {
                    stored.Open(path);
                    using (var writer = new SecureArchiveWriter(Key, true))
                    {
                        writer.Open(packet, true);
                        writer.AddEntry("record.pb", new StringValue { Value = "record" });
                        // The entry is built from the reader of the stored file, not from a raw
                        // stream, so the packet must carry the file's plain content. The assert on
                        // read[1] checks exactly that.
                        writer.AddEntry(new SecureArchiveEntry("abcd.bin", stored));
                        writer.Close();
                    }
                }
                // The writer leaves the stream at its end, so the stream is rewound before reading
                // it back.
                packet.Position = 0;

                var read = ReadArchive(packet, new SecureArchiveReader(Key, true));

                Assert.Equal(new[] { "record.pb", "abcd.bin" }, read.Select(e => e.Key));
                Assert.Equal(Big, read[1].Value);
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }
    }
}
