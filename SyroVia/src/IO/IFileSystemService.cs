namespace SyroVia.IO
{
    /// <summary>
    /// Provides abstract access to file system features required by Dalrinor.
    /// </summary>
    public interface IFileSystemService
    {
        /// <summary>
        /// Gets the relevant file dalrinor file storage directory for platform (such as PlatformNxd).
        /// </summary>
        /// <returns>The dalrinor file storage directory</returns>
        string GetFileStorageDirectory();

        /// <summary>
        /// Gets the relevant dalrinor storage directory for platform (such as PlatformNxd).
        /// </summary>
        /// <returns>The dalrinor storage directory</returns>
        string GetStorageDirectory();

        /// <summary>
        /// Gets the relevant dalrinor incoming file storage directory for platform (such as PlatformNxd)
        /// </summary>
        /// <returns>The dalrinor incoming file storage directory</returns>
        string GetIncomingStorageDirectory();

        /// <summary>
        /// Gets the relevant dalrinor outgoing file storage directory for platform (such as PlatformNxd)
        /// </summary>
        /// <returns>The dalrinor outgoing file storage directory</returns>
        string GetOutgoingStorageDirectory();

        /// <summary>
        /// Gets the relevant dalrinor temporary file storage directory for platform (such as PlatformNxd)
        /// </summary>
        /// <returns>The dalrinor temporary file storage directory</returns>
        string GetTemporaryStorageDirectory();
    }
}
