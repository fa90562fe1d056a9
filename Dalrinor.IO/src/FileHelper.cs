/*
 * Stores one stream or archive entry as its own encrypted, uncompressed archive file. The file
 * goes in nested directories named after the first four characters of the file name, and any
 * existing file at that path is deleted first.
 */
using System;
using System.IO;

namespace Dalrinor.IO
{
    public static class FileHelper
    {
        // Files will be placed into a structure based on their file name, i.e. if the file name is:
        // Dataname.extension
        //
        // It will be placed under the following directory structure:
        // <destinationDirectory>/
        // ---D/
        // ------A/
        // ---------T/
        // ------------A/
        // ---------------Dataname.extension
        public static string StoreFile(Stream contentStream, string filename, string destinationDirectory, byte[] encryptionKey)
        {
            if (filename == null)
            {
                throw new ArgumentNullException(nameof(filename));
            }

            string filePath = GetFilePath(filename, destinationDirectory);

            using (var writer = new SecureArchiveWriter(encryptionKey, false))
            {
                writer.Open(filePath);
                // The single entry takes the file name as its entry name, and the writer encrypts
                // it only on Close.
                writer.AddEntry(new SecureArchiveEntry(filename, contentStream));
                writer.Close();
            }

            return filePath;
        }

        public static string StoreFile(SecureArchiveEntry entry, string filename, string destinationDirectory, byte[] encryptionKey)
        {
            if (filename == null)
            {
                throw new ArgumentNullException(nameof(filename));
            }

            if (entry == null)
            {
                throw new ArgumentNullException(nameof(entry));
            }

            string filePath = GetFilePath(filename, destinationDirectory);

            // The entry is rewritten under its own Name by copying its stored bytes from the
            // reader; filename only chooses the path.
            entry.WriteToArchive(filePath, encryptionKey, false);

            return filePath;
        }

        private static string GetFilePath(string filename, string destinationDirectory)
        {
            // Substring needs at least four characters, so shorter names throw
            // ArgumentOutOfRangeException. For example, "ab12.dat" under "store" gives
            // store/a/b/1/2/ab12.dat.
            string subDirectory = Path.Combine(
                destinationDirectory,
                filename.Substring(0, 1),
                filename.Substring(1, 1),
                filename.Substring(2, 1),
                filename.Substring(3, 1)
            );

            string filePath = Path.Combine(subDirectory, filename);

            if (!Directory.Exists(subDirectory))
            {
                Directory.CreateDirectory(subDirectory);
            }

            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            return filePath;
        }
    }
}
