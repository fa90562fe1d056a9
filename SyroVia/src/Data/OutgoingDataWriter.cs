using Google.Protobuf;
using MetadataExtractor;
using SQLite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.Messages;
using Dalrinor.IO;
using Dalrinor.Protobuf;
using Xamarin.Forms;
using System.IO;
using SyroVia.IO;

namespace SyroVia.Data
{
    /// <summary>
    /// Internal class for writing the outgoing data packages
    /// as encrypted and compressed data to send to the server.
    /// </summary>
    static class OutgoingDataWriter
    {
        // Internals
        static readonly string _outgoingDataDir;
        static readonly string _tempDir;

        /// <summary>
        /// Static constructor initializes the directory where
        /// we store all of our outgoing data archives.
        /// </summary>
        static OutgoingDataWriter()
        {
            var fileSystemService = DependencyService.Get<IFileSystemService>();
            // Both directories are read once when the class is first used, so the file system
            // service must already be registered with DependencyService.
            _outgoingDataDir = fileSystemService.GetOutgoingStorageDirectory();
            _tempDir = fileSystemService.GetTemporaryStorageDirectory();
        }

        /// <summary>
        /// Standard way to compute the name of the entry in an outgoing data packet.
        /// </summary>
        /// <param name="packetType">XPacketType of the data in the packet identified by the entry name</param>
        /// <param name="action">XAction of the data in the packet identified by the entry name</param>
        /// <param name="id">Unqiue identifer within the packet (see the incoming Data Layer documentation for requirements)</param>
        /// <returns>An entry name for the packet</returns>
        internal static string GetEntryName(XPacketType packetType, XAction action, string id)
        {
            // Enum values are written as integers, so packet type Foo=3, action Bar=1 and id "42"
            // give "3_1_42".
            return string.Format("{0}_{1}_{2}", (int)packetType, (int)action, id);
        }

        /// <summary>
        /// Write a data package as an outgoing data to the cloud server.
        /// </summary>
        /// <param name="message">Model (Protocol Buffer) to write to the cloud server.</param>
        /// <param name="packetType">XPacketType of the data in the packet identified by the entry name</param>
        /// <param name="action">XAction of the data in the packet identified by the entry name</param>
        /// <param name="id">Unqiue identifer within the packet (see the incoming Data Layer documentation for requirements)</param>
        /// <param name="includeDataKey">True to include the users DataKey (must be enabled on the cloud server), false is the default</param>
        /// <returns></returns>
        internal static string WriteData(IMessage message, XPacketType packetType, XAction action, string id, bool includeDataKey = false)
        {
            // The one message is wrapped in a one-element list with no files, so the archive holds
            // a single entry.
            var entryName = GetEntryName(packetType, action, id);
            return OutgoingDataWriter.WriteData(new[] { 
                    Tuple.Create<IMessage, string>(message, entryName) 
                }, null, includeDataKey);
        }
 
        /// <summary>
        /// Write a raw data package as an outgoing data to the cloud server.
        /// </summary>
        /// <param name="fileId">Raw Json to write to the cloud server, i.e. not in protobuf format.</param>
        /// <param name="packetType">XPacketType of the data in the packet identified by the entry name</param>
        /// <param name="action">XAction of the data in the packet identified by the entry name</param>
        /// <param name="id">Unqiue identifer within the packet (see the incoming Data Layer documentation for requirements)</param>
        /// <param name="includeDataKey">True to include the users DataKey (must be enabled on the cloud server), false is the default</param>
        /// <returns></returns>
        internal static string WriteData(string fileId, XPacketType packetType, XAction action, string id, bool includeDataKey = false)
        {
            // The raw string is passed as the file id list, so it is looked up as a stored file
            // rather than written as an entry, and packetType, action and id are not used.
            return OutgoingDataWriter.WriteData(null, new[] { fileId }, includeDataKey);
        }

        /// <summary>
        /// Write a packet of data to the local phone storage for later transmission to the cloud server.
        /// </summary>
        /// <param name="entries">The array of tuples containing the actual data and the unique entry identification
        /// string to use as the file name in the eventual archive to send to the cloud server.</param>
        /// <param name="fileIds">Files from the FileStorageId to include in the packet.</param>
        /// <param name="includeDataKey">True to include the user's DataKey (check to see if it is not null to ensure the
        /// setting is enabled on Cloud server.</param>
        internal static string WriteData(IEnumerable<Tuple<IMessage, string>> entries, IEnumerable<string> fileIds = null, bool includeDataKey = false)
        {
            string dataKey;
            //Encrypt and write all of the data that is waiting to be sent on the next
            //POST/GET cycle
            var archivePath = Path.Combine(_outgoingDataDir, DateTime.UtcNow.Ticks.ToString());
            var xapkPath = archivePath + ".xapk";
            var fileReaders = new List<SecureArchiveReader>();
            try
            {
                // Throws a NullReferenceException, not the ArgumentNullException below, when there
                // is no current user.
                dataKey = SessionStateManager.Current.CurrentUser.DataKey;
                if (includeDataKey && dataKey == null)
                {
                    // When includeDataKey is set and the user has no key, a fixed placeholder string is used;
                    // Convert.FromBase64String must still accept it.
                    dataKey = "[secure]";
                }
                if (dataKey == null)
                {
                    throw new ArgumentNullException("dataKey");
                }
                // The archive is first written without an extension and only renamed to .xapk
                // after it is complete, so anything looking for .xapk files never sees a
                // half-written archive.
                using (var archiveStream = File.Open(archivePath, FileMode.Create))
                {
                    using (var archiveWriter = new SecureArchiveWriter(Convert.FromBase64String(dataKey), true))
                    {
                        archiveWriter.Open(archiveStream, true);
                        //Write the regular data
                        if (entries != null)
                        {
                            foreach(var entry in entries)
                            {
                                // Tuples with a null message are skipped silently, so the entry
                                // count can be smaller than the input.
                                if (entry.Item1 != null)
                                {
                                    archiveWriter.AddEntry(entry.Item2, entry.Item1);
                                }
                            }
                        }
                        //Now, any files we may include
                        if (fileIds != null)
                        {
                            var fileRepository = new FileRepository();

                            //First case: serverfilestorageid contains the real path
                            //Second case: serverfileid is not empty
                            foreach (var fileId in fileIds.Where(x => x != IOConstants.DataFieldFileStorageIdDefault))
                            {
                                //We need to get the file path from serverrecordid or serverfilestorageid
                                string filePath = null;
                                //Case 1: not null meand the regular file path
                                if (fileRepository.Exists(fileId))
                                {
                                    filePath = fileRepository.GetFilePath(fileId);
                                }
                                //Case 2: we need to get the file path to the file in the temp directory
                                else if (fileRepository.Exists(_tempDir, fileId))
                                {
                                    filePath = fileRepository.GetFilePath(_tempDir, fileId);
                                }
                                //otherwise, it's null
                                if (filePath != null)
                                {
                                    // Each attached file is itself an encrypted archive opened
                                    // with the same data key; the readers are kept open until the
                                    // writer is closed and are disposed in the finally block.
                                    var fileReader = new SecureArchiveReader(Convert.FromBase64String(dataKey));
                                    fileReader.Open(filePath);
                                    archiveWriter.AddEntry(new SecureArchiveEntry(fileId, fileReader));
                                    fileReaders.Add(fileReader);
                                }
                            }
                        }
                        // Close is called inside the using blocks so the archive is finished while
                        // the file stream is still open.
                        archiveWriter.Close();
                    }
                }
            }
            catch(Exception ex)
            {
                LogService.Error("Failed to write data waiting for transmission.", ex);
                // The exception is rethrown after logging, so the rename and send below run only
                // on success; the partial file is left in place.
                throw;
            }
            finally
            {
                foreach(var fileReader in fileReaders)
                {
                    fileReader.Dispose();
                }
            }
            //Now move the file to a xapk extension
            File.Move(archivePath, xapkPath);

            // Sending the message asks the communications layer to start a transfer now instead of
            // waiting for the next cycle.
            MessagingCenter.Send(new CommsForceMessage(), CommsForceMessage.CommsForceMessageEventName);

            // Returns the full .xapk path.
            return xapkPath;
        }
    }
}
