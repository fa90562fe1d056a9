/*
 * Manages the app's storage folders on disk. CheckDirectoriesExist creates the storage, incoming
 * and outgoing folders and clears saved connection settings when any folder was missing or a reset
 * is asked for. TeardownDirectories destroys the database and folders, then calls
 * CheckDirectoriesExist with true so the folders come back and the settings are cleared.
 * CleanDownIncomingFiles empties the incoming folder while carrying two files across the delete in
 * memory.
 */
namespace SyroVia.IO {
    using System;
    using System.IO;
    using Diagnostics;
    using Xamarin.Forms;

    internal class DirectoryHelper {
        readonly IFileSystemService fileSystemService;

        public DirectoryHelper() {
            // NewInstance gives each helper its own service object.
            this.fileSystemService = DependencyService.Get<IFileSystemService>(DependencyFetchTarget.NewInstance);
        }
        internal void CheckDirectoriesExist(bool resetTokens) {
            LogService.Debug("Checking Directory Structure");
            var incomingStorageDirectory = this.fileSystemService.GetIncomingStorageDirectory();
            var outgoingStorageDirectory = this.fileSystemService.GetOutgoingStorageDirectory();
            var storageDirectory = this.fileSystemService.GetStorageDirectory();

            try {
                // A folder created here means fresh storage, which is treated like a reset
                // request.
                var newStorageCreated = false;
                if(!Directory.Exists(storageDirectory)) {
                    newStorageCreated = true;
                    Directory.CreateDirectory(storageDirectory);
                }

                if(!Directory.Exists(incomingStorageDirectory)) {
                    newStorageCreated = true;
                    Directory.CreateDirectory(incomingStorageDirectory);
                }

                if(!Directory.Exists(outgoingStorageDirectory)) {
                    newStorageCreated = true;
                    Directory.CreateDirectory(outgoingStorageDirectory);
                }

                // Clears URLs, activation token, last user and customer ids, infrastructure flag
                // and transaction id together.
                if(newStorageCreated || resetTokens) {
                    AppSettings.PrimaryUrl = string.Empty;
                    AppSettings.BackupUrl = string.Empty;
                    AppSettings.LastScanUserId = Guid.Empty;
                    AppSettings.ActivationToken = string.Empty;
                    AppSettings.LastScanCustomerId = Guid.Empty;
                    AppSettings.HasInfrastructure = false;
                    AppSettings.TransactionId = 0;
                }
            } catch(Exception ex) {
                // Any failure stops the remaining steps, including the settings reset. A null
                // path, for example, makes CreateDirectory throw here.
                LogService.Error("Error checking storage directory state", ex);
            }
        }

        internal void TeardownDirectories(bool resetTokens) {
            LogService.Debug("Destroying Storage Structure");

            // The database is destroyed before any folder is removed.
            var database = new Data.Database();
            database.Destroy();

            // This folder is deleted, but it is not one of the folders CheckDirectoriesExist
            // recreates.
            var fileStorageDirectory = this.fileSystemService.GetFileStorageDirectory();
            var incomingStorageDirectory = this.fileSystemService.GetIncomingStorageDirectory();
            var outgoingStorageDirectory = this.fileSystemService.GetOutgoingStorageDirectory();

            if(Directory.Exists(fileStorageDirectory)) {
                try {
                    Directory.Delete(fileStorageDirectory, true);
                } catch(Exception ex) {
                    LogService.Error("Error Deleting File directory", ex);
                }
            }

            if(Directory.Exists(incomingStorageDirectory)) {
                try {
                    Directory.Delete(incomingStorageDirectory, true);
                } catch(Exception ex) {
                    LogService.Error("Error Deleting Intoming directory", ex);
                }
            }

            // Outgoing data survives a teardown unless resetTokens is true.
            if(resetTokens && Directory.Exists(outgoingStorageDirectory)) {
                try {
                    Directory.Delete(outgoingStorageDirectory, true);
                } catch(Exception ex) {
                    LogService.Error("Error Deleting Outgoing directory", ex);
                }
            }

            // Always passes true, so settings are cleared after any teardown whatever resetTokens
            // was.
            this.CheckDirectoriesExist(true);
        }

        /// <summary>
        /// Empties the incoming folder but keeps "!DBPROCESS.lock" and the security file. A missing
        /// one is not written back.
        /// </summary>
        internal void CleanDownIncomingFiles() {
            LogService.Debug("Cleaning out old requests");
            var incomingStorageDirectory = this.fileSystemService.GetIncomingStorageDirectory();

            // These hold file contents across the delete. They stay null when a file is absent.
            byte[] restoredFile = null;
            byte[] securityFile = null;
            if(Directory.Exists(incomingStorageDirectory)) {
                try {
                    var lockFilePath = Path.Combine(incomingStorageDirectory, "!DBPROCESS.lock");
                    restoredFile = File.Exists(lockFilePath) ? File.ReadAllBytes(lockFilePath) : null;
                    var securityFilePath = Path.Combine(incomingStorageDirectory, Constants.SecurityFileName);
                    securityFile = File.Exists(securityFilePath) ? File.ReadAllBytes(securityFilePath) : null;
                    // If either read throws, this delete is skipped and the folder keeps all its
                    // files.
                    Directory.Delete(incomingStorageDirectory, true);
                } catch(Exception ex) {
                    LogService.Error("Error Deleting Intoming directory", ex);
                }
            }

            try {
                // Recreates the folder whether or not the delete succeeded.
                if(!Directory.Exists(incomingStorageDirectory)) {
                    Directory.CreateDirectory(incomingStorageDirectory);
                }

                if(restoredFile != null) {
                    File.WriteAllBytes(Path.Combine(incomingStorageDirectory, "!DBPROCESS.lock"), restoredFile);
                    restoredFile = null;
                }
                if(securityFile != null) {
                    File.WriteAllBytes(Path.Combine(incomingStorageDirectory, Constants.SecurityFileName), securityFile);
                }
            } catch(Exception ex) {
                LogService.Error("Error checking storage directory state", ex);
            }
        }
    }
}
