/*
 * Maps the app's storage folders to fixed subfolders of the personal documents folder. It only
 * builds paths and creates no directories.
 */
using System;
using System.IO;

namespace SyroVia.Droid.IO
{
    public class FileSystemService : SyroVia.IO.IFileSystemService
    {
        readonly string rootDirectory;

        /// <summary>
        /// Path.Combine with a single argument returns that path unchanged.
        /// </summary>
        public FileSystemService() => rootDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));

        public string GetFileStorageDirectory() => Path.Combine(rootDirectory, "Files");

        public string GetStorageDirectory() => rootDirectory;

        public string GetIncomingStorageDirectory() => Path.Combine(rootDirectory, "Incoming");

        public string GetOutgoingStorageDirectory() => Path.Combine(rootDirectory, "Outgoing");

        public string GetTemporaryStorageDirectory() => Path.Combine(rootDirectory, "Temporary");
    }
}
