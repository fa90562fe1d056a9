/*
 * Writes downloaded data into the incoming folder under a temporary ".lock" name, then renames it
 * to the final name. Readers that look for the final name therefore see only files whose write has
 * finished.
 */
namespace SyroVia.IO {
    using System;
    using System.IO;
    using Xamarin.Forms;    

    internal static class FileWriter {
        /// <summary>
        /// Resolved on the first write, not at type load.
        /// </summary>
        static readonly Lazy<IFileSystemService> fileSystemService = new Lazy<IFileSystemService>(() => DependencyService.Get<IFileSystemService>());

        internal static void WriteIncomingData(byte[] data, string fileName) {
            // Null or empty data writes nothing, and no file appears.
            if(data == null || data.Length == 0)
                return;

            var incomingDirectory = fileSystemService.Value.GetIncomingStorageDirectory();
            // originalFilePath is the temporary path. For example, "Sync_5.xdc.inc" becomes
            // "Sync_5.xdc.lock", while lockFilePath keeps the final name.
            var originalFilePath = Path.Combine(incomingDirectory, Path.ChangeExtension(fileName, ".lock"));
            var lockFilePath = Path.Combine(incomingDirectory, fileName);

            using(var fos = File.Open(originalFilePath, FileMode.Create)) {
                fos.Write(data, 0, data.Length);
            }

            if(File.Exists(originalFilePath)) {
                // File.Move does not overwrite, so an older file with the final name is deleted
                // first.
                if(File.Exists(lockFilePath))
                    File.Delete(lockFilePath);
                File.Move(originalFilePath, lockFilePath);
            }
        }

        internal static void WriteIncomingDataZip(byte[] data) {
            // UTC ticks make each name differ between calls made at different ticks.
            WriteIncomingData(data, $"Sync_{DateTime.UtcNow.Ticks}.xdc.inc");
        }
    }
}
