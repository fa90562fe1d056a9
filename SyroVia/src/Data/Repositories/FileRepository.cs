/*
 * Keeps files as encrypted archives in a permanent directory and a temporary directory, and
 * records newly stored files in a ServerFile database table. A file is named by the SHA-1 hex of
 * its content plus an extension, and that name also picks a four-level subdirectory from its first
 * four characters. Store calls write through FileHelper with a caller-supplied base64 key and can
 * then insert an unsent ServerFile row. Reads open the archive with Database.Key and copy its
 * first entry into memory. Both directories come from the platform file-system service when the
 * repository is built.
 */
using SQLite;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Xamarin.Forms;
using Dalrinor.IO;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;
using SyroVia.IO;

namespace SyroVia.Data.Repositories
{
    /// <summary>
    /// Paths are resolved per call from the two root directories, so the only state an instance
    /// holds is those roots.
    /// </summary>
    internal sealed class FileRepository : RepositoryBase
    {
        /// <summary>
        /// Root for permanent files; GetFilePath(fileId) and TransferToFileStorageAsync place files
        /// under it.
        /// </summary>
        private readonly string _fileStorage;
        private readonly string _tempStorage;

        /// <summary>
        /// Asks the dependency service for a new IFileSystemService instance rather than a shared
        /// one, and reads both roots once.
        /// </summary>
        internal FileRepository()
        {
            var fileSystem = DependencyService.Get<IFileSystemService>(DependencyFetchTarget.NewInstance);
            this._fileStorage = fileSystem.GetFileStorageDirectory();
            this._tempStorage = fileSystem.GetTemporaryStorageDirectory();
        }

        /// <summary>
        /// Deletes the temporary tree recursively and then creates it again, so an empty temporary
        /// directory exists afterwards.
        /// </summary>
        internal void ClearTemporaryDirectory()
        {
            if (Directory.Exists(this._tempStorage))
            {
                Directory.Delete(this._tempStorage, true);
            }

            if (!Directory.Exists(this._tempStorage))
            {
                Directory.CreateDirectory(this._tempStorage);
            }
        }

        /// <summary>
        /// Looks in permanent storage first and falls back to the temporary root only when withTemp
        /// is true and the permanent copy is missing.
        /// </summary>
        internal bool Exists(string fileId, bool withTemp = false)
        {
            var isExists = File.Exists(this.GetFilePath(fileId));

            if (!isExists && withTemp)
            {
                return File.Exists(GetFilePath(this._tempStorage, fileId));
            }
            else
            {
                return isExists;
            }
        }

        internal bool Exists(string fileDirectory, string fileId)
        {
            return File.Exists(this.GetFilePath(fileDirectory, fileId));
        }

        /// <summary>
        /// Builds the id from the whole stream's SHA-1. For example, hash bytes AB 01 … become
        /// "AB-01-…", and with the dashes removed plus ".jpg" the id is "AB01….jpg": 40 uppercase
        /// hex characters followed by the extension.
        /// </summary>
        internal string GenerateFileId(Stream stream, string extension)
        {
            using (var sha1Manager = new SHA1Managed())
            {
                // Rewinding before hashing covers streams the caller has already read from; a
                // non-seekable stream is hashed from its current position.
                if (stream.CanSeek)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                }

                var hashBytes = sha1Manager.ComputeHash(stream);
                var hashString = BitConverter.ToString(hashBytes).Replace(@"-", string.Empty);
                var fileId = hashString + extension;

                // Rewinds again so the caller can store the same stream after hashing; a
                // non-seekable stream is left consumed.
                if (stream.CanSeek)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                }

                return fileId;
            }
        }

        /// <summary>
        /// Shards by the first four characters. With root "D" and id "AB01x.jpg" the result is
        /// D/A/B/0/1/AB01x.jpg. An id that is null, empty or shorter than four characters gives
        /// null instead of a path.
        /// </summary>
        internal string GetFilePath(string fileDirectory, string fileId)
        {
            if (!string.IsNullOrEmpty(fileId) && fileId.Length >= 4)
            {
                return Path.Combine(
                    fileDirectory,
                    fileId.Substring(0, 1), // "f"
                    fileId.Substring(1, 1), // "1"
                    fileId.Substring(2, 1), // "2"
                    fileId.Substring(3, 1), // "3"
                    fileId); // "f123abcdefghijkl.jpg"
            }

            return null;
        }

        internal string GetFilePath(string fileId)
        {
            return this.GetFilePath(this._fileStorage, fileId);
        }

        internal string GetTemporaryFilePath(string fileId)
        {
            return this.GetFilePath(this._tempStorage, fileId);
        }

        /// <summary>
        /// Returns only a row whose SentToServer flag is still false, or null if there is none; a
        /// row already sent is not returned.
        /// </summary>
        internal async Task<ServerFile> GetServerFileAsync(string fileId)
        {
            return await Database
                .GetConnection()
                .Table<ServerFile>()
                .Where(c => c.FileId == fileId)
                .Where(c => !c.SentToServer)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Uses the caller's synchronous connection and, unlike GetServerFileAsync, ignores the
        /// SentToServer flag.
        /// </summary>
        internal ServerFile GetServerFile(string fileId, SQLiteConnection connection)
        {
            return connection
                .Table<ServerFile>()
                .FirstOrDefault(c => c.FileId == fileId);
        }

        /// <summary>
        /// A permanent copy wins over a temporary one, and the temporary directory is only
        /// consulted when withDownload is true. A file found in neither place gives null, while a
        /// failed decrypt in GetFileStreamDirect gives Stream.Null, so callers see two different
        /// empty results.
        /// </summary>
        internal Stream GetFileStream(string fileId, bool withDownload = false)
        {
            if (this.Exists(fileId))
            {
                var filePath = this.GetFilePath(fileId);

                return GetFileStreamDirect(filePath);
            }
            else if (withDownload && this.Exists(this._tempStorage, fileId))
            {
                var tempFilePath = GetTemporaryFilePath(fileId);

                return GetFileStreamDirect(tempFilePath);
            }
            else
            {
                LogService.Debug($@"FileRepository#GetFileStream: The file '{fileId}' does not exist.");

                return null;
            }
        }

        /// <summary>
        /// Decrypts with the database key and copies only the first archive entry into a
        /// MemoryStream owned by the caller.
        /// </summary>
        internal Stream GetFileStreamDirect(string path)
        {
            if (this.Exists(path, false))
            {
                try
                {
                    using (var archiveReader = new SecureArchiveReader(Convert.FromBase64String(Database.Key), false))
                    {
                        archiveReader.Open(path);

                        var stream = new MemoryStream();
                        // First() throws on an archive with no entries; the catch below logs it
                        // and the method returns Stream.Null.
                        archiveReader.Entries.First().WriteTo(stream);

                        // Rewinds so the caller reads from the start of the copied content.
                        stream.Seek(0L, SeekOrigin.Begin);
                        archiveReader.Close();

                        return stream;
                    }
                }
                catch (Exception e)
                {
                    LogService.Error(@"FileRepository#GetFileStreamDirect: Unable to retrieve stream for file path '" + path + @"'.", e);
                }
            }

            return Stream.Null;
        }

        /// <summary>
        /// Hashes the stream to get its id, then stores it. The id is returned only when the store
        /// reports success; a false result or an exception gives null.
        /// </summary>
        internal async Task<string> StoreFileAsync(Stream rawStream, string extension, string fileName, string base64Key, bool withDeleteOriginal)
        {
            try
            {
                string fileId = this.GenerateFileId(rawStream, extension);

                if (await this.StoreFileAsync(fileId, rawStream, fileName, base64Key, withDeleteOriginal).ConfigureAwait(false))
                {
                    return fileId;
                }
            }
            catch (Exception e)
            {
                LogService.Error(@"FileRepository#StoreFileAsync: Failed to store file. See error for reasons.", e);
            }

            return null;
        }

        /// <summary>
        /// Wraps the bytes in a MemoryStream. The private overload writes synchronously before it
        /// returns a task, so the stream is no longer needed once the using block ends.
        /// </summary>
        internal Task<bool> StoreFileAsync(string fileId, byte[] value, string fileName, string base64Key, bool withDeleteOriginal)
        {
            try
            {
                using (var stream = new MemoryStream(value))
                {
                    return this.StoreFileAsync(fileId, stream, fileName, base64Key, withDeleteOriginal);
                }
            }
            catch (Exception e)
            {
                LogService.Error(@"FileRepository#StoreFileAsync: Failed to store file. See error for reasons.", e);
            }

            return Task.FromResult(false);
        }

        private Task<bool> StoreFileAsync(string fileId, Stream rawStream, string fileName, string base64Key, bool withDeleteOriginal)
        {
            // An existing target counts as success, and the file is neither written again nor
            // registered.
            if (this.Exists(fileName, fileId))
            {
                return Task.FromResult(true);
            }
            else
            {
                try
                {
                    FileHelper.StoreFile(rawStream, fileId, fileName, Convert.FromBase64String(base64Key));

                    // Registering returns false when a ServerFile row for the id already exists,
                    // so a store can write the file and still report false.
                    if (withDeleteOriginal)
                    {
                        return this.UpdateServerFileAsync(fileId);
                    }
                    else
                    {
                        return Task.FromResult(true);
                    }
                }
                catch (Exception e)
                {
                    LogService.Error(@"FileRepository#StoreFileAsync: Failed to store file. See error for reasons.", e);

                    return Task.FromResult(false);
                }
            }
        }

        /// <summary>
        /// Same flow as the stream overload, except the existence check looks at permanent storage
        /// by id alone.
        /// </summary>
        internal Task<bool> StoreFileAsync(SecureArchiveEntry entry, string fileId, string fileName, string base64Key, bool withDeleteOriginal)
        {
            if (this.Exists(fileId))
            {
                return Task.FromResult(true);
            }
            else
            {
                try
                {
                    FileHelper.StoreFile(entry, fileId, fileName, Convert.FromBase64String(base64Key));

                    if (withDeleteOriginal)
                    {
                        return this.UpdateServerFileAsync(fileId);
                    }
                    else
                    {
                        return Task.FromResult(true);
                    }
                }
                catch (Exception e)
                {
                    LogService.Error(@"FileRepository#StoreFileAsync: Failed to store file. See error for reasons.", e);

                    return Task.FromResult(false);
                }
            }
        }

        /// <summary>
        /// The id is the source file's name, so the source must already be named like a generated
        /// id.
        /// </summary>
        internal async Task<string> TransferToFileStorageAsync(string path)
        {
            var fileId = Path.GetFileName(path);
            var destinationPath = GetFilePath(fileId);
            var directory = Path.GetDirectoryName(destinationPath);

            try
            {
                // An existing destination returns the id without moving the source, which stays
                // where it is.
                if (File.Exists(destinationPath))
                {
                    return fileId;
                }
                else if (!File.Exists(path))
                {
                    return null;
                }
                else
                {
                    if (!Directory.Exists(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }

                    // The shard directory is created first because File.Move does not create
                    // missing directories.
                    File.Move(path, destinationPath);

                    // Adds an unsent ServerFile row after the move; its false result, when a row
                    // already exists, is ignored and the id is still returned.
                    await this.UpdateServerFileAsync(fileId).ConfigureAwait(false);

                    return fileId;
                }
            }
            catch (Exception e)
            {
                LogService.Error(@"FileRepository#TransferToFileStorageAsync: Failed to transfer file from '" + path + @"' to '" + destinationPath + @"'.", e);
            }

            return null;
        }

        /// <summary>
        /// Writes back every column of the given row and reports failure as false instead of
        /// throwing.
        /// </summary>
        internal async Task<bool> UpdateServerFileAsync(ServerFile serverFile)
        {
            var connection = Database.GetConnection();

            try
            {
                await connection.UpdateAsync(serverFile).ConfigureAwait(false);

                return true;
            }
            catch (Exception e)
            {
                LogService.Error(@"FileRepository#UpdateServerFileAsync: Failed to update file data for server file with ID " + serverFile.FileId + @".", e);

                return false;
            }
        }

        /// <summary>
        /// No try/catch here: exceptions from the update go to the caller, which owns the
        /// connection.
        /// </summary>
        internal void UpdateServerFile(ServerFile serverFile, SQLiteConnection connection)
        {
            connection.Update(serverFile);
        }

        /// <summary>
        /// Inserts a new unsent row stamped with UTC time. A row that already exists for the id is
        /// left untouched, and the method returns false for it.
        /// </summary>
        private async Task<bool> UpdateServerFileAsync(string fileId)
        {
            var connection = Database.GetConnection();

            try
            {
                var items = await connection.QueryAsync<ServerFile>(@"SELECT * FROM ServerFile WHERE FileId = ?", fileId).ConfigureAwait(false);

                if (items.Any())
                {
                    return false;
                }
                else
                {
                    await connection.InsertAsync(new ServerFile
                    {
                        FileId = fileId,
                        SentToServer = false,
                        Timestamp = DateTime.UtcNow
                    }).ConfigureAwait(false);

                    return true;
                }
            }
            catch (Exception e)
            {
                LogService.Error(@"FileRepository#UpdateServerFileAsync: Failed to update file data for server file with ID " + fileId + @".", e);

                return false;
            }
        }
    }
}
