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
            var vs = DependencyService.Get<IFileSystemService>();
            // Both directories are read once when the class is first used, so the file system
            // service must already be registered with DependencyService.
            _outgoingDataDir = vs.GetOutgoingStorageDirectory();
            _tempDir = vs.GetTemporaryStorageDirectory();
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
            var k = GetEntryName(packetType, action, id);
            return OutgoingDataWriter.WriteData(new[] { 
                    Tuple.Create<IMessage, string>(message, k) 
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
            string vz;
            //Encrypt and write all of the data that is waiting to be sent on the next
            //POST/GET cycle
            var vn = Path.Combine(_outgoingDataDir, DateTime.UtcNow.Ticks.ToString());
            var vm = vn + ".xapk";
            var vc = new List<SecureArchiveReader>();
            try
            {
                // Throws a NullReferenceException, not the ArgumentNullException below, when there
                // is no current user.
                vz = SessionStateManager.Current.CurrentUser.DataKey;
                if (includeDataKey && vz == null)
                {
                    // When includeDataKey is set and the user has no key, a fixed placeholder string is used;
                    // Convert.FromBase64String must still accept it.
                    vz = "[secure]";
                }
                if (vz == null)
                {
                    throw new ArgumentNullException("dataKey");
                }
                // The archive is first written without an extension and only renamed to .xapk
                // after it is complete, so anything looking for .xapk files never sees a
                // half-written archive.
                using (var vb = File.Open(vn, FileMode.Create))
                {
                    using (var vq = new SecureArchiveWriter(Convert.FromBase64String(vz), true))
                    {
                        vq.Open(vb, true);
                        //Write the regular data
                        if (entries != null)
                        {
                            foreach(var vx in entries)
                            {
                                // Tuples with a null message are skipped silently, so the entry
                                // count can be smaller than the input.
                                if (vx.Item1 != null)
                                {
                                    vq.AddEntry(vx.Item2, vx.Item1);
                                }
                            }
                        }
                        //Now, any files we may include
                        if (fileIds != null)
                        {
                            var vf = new FileRepository();

                            //First case: serverfilestorageid contains the real path
                            //Second case: serverfileid is not empty
                            foreach (var ix in fileIds.Where(x => x != IOConstants.DataFieldFileStorageIdDefault))
                            {
                                //We need to get the file path from serverrecordid or serverfilestorageid
                                string ve = null;
                                //Case 1: not null meand the regular file path
                                if (vf.Exists(ix))
                                {
                                    ve = vf.GetFilePath(ix);
                                }
                                //Case 2: we need to get the file path to the file in the temp directory
                                else if (vf.Exists(_tempDir, ix))
                                {
                                    ve = vf.GetFilePath(_tempDir, ix);
                                }
                                //otherwise, it's null
                                if (ve != null)
                                {
                                    // Each attached file is itself an encrypted archive opened
                                    // with the same data key; the readers are kept open until the
                                    // writer is closed and are disposed in the finally block.
                                    var xz = new SecureArchiveReader(Convert.FromBase64String(vz));
                                    xz.Open(ve);
                                    vq.AddEntry(new SecureArchiveEntry(ix, xz));
                                    vc.Add(xz);
                                }
                            }
                        }
                        // Close is called inside the using blocks so the archive is finished while
                        // the file stream is still open.
                        vq.Close();
                    }
                }
            }
            catch(Exception vnx)
            {
                LogService.Error("Failed to write data waiting for transmission.", vnx);
                // The exception is rethrown after logging, so the rename and send below run only
                // on success; the partial file is left in place.
                throw;
            }
            finally
            {
                foreach(var xz in vc)
                {
                    xz.Dispose();
                }
            }
            //Now move the file to a xapk extension
            File.Move(vn, vm);

            // Sending the message asks the communications layer to start a transfer now instead of
            // waiting for the next cycle.
            MessagingCenter.Send(new CommsForceMessage(), CommsForceMessage.CommsForceMessageEventName);

            // Returns the full .xapk path.
            return vm;
        }
    }
}
