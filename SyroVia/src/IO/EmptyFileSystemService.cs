/*
 * A file-system service whose every path method returns null. DirectoryHelper's Directory.Exists
 * checks then see false, and any create attempt throws inside its logged catch.
 */
namespace SyroVia.IO {
    internal class EmptyFileSystemService : IFileSystemService {
        public EmptyFileSystemService()
            : base() { }

        public string GetFileStorageDirectory() {
            return null;
        }

        public string GetStorageDirectory() {
            return null;
        }
        public string GetIncomingStorageDirectory() {
            return null;
        }
        public string GetOutgoingStorageDirectory() {
            return null;
        }
        public string GetTemporaryStorageDirectory() {
            return null;
        }
    }
}
