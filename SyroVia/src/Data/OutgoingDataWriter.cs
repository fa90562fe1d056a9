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
        /// <param name="pi">XPacketType of the data in the packet identified by the entry name</param>
        /// <param name="a">XAction of the data in the packet identified by the entry name</param>
        /// <param name="i">Unqiue identifer within the packet (see the incoming Data Layer documentation for requirements)</param>
        /// <returns>An entry name for the packet</returns>
        internal static string GetEntryName(XPacketType pi, XAction a, string i)
        {
            // Enum values are written as integers, so packet type Foo=3, action Bar=1 and id "42"
            // give "3_1_42".
            return string.Format("{0}_{1}_{2}", (int)pi, (int)a, i);
        }

        /// <summary>
        /// Write a data package as an outgoing data to the cloud server.
        /// </summary>
        /// <param name="m">Model (Protocol Buffer) to write to the cloud server.</param>
        /// <param name="pi">XPacketType of the data in the packet identified by the entry name</param>
        /// <param name="a">XAction of the data in the packet identified by the entry name</param>
        /// <param name="i">Unqiue identifer within the packet (see the incoming Data Layer documentation for requirements)</param>
        /// <param name="b">True to include the users DataKey (must be enabled on the cloud server), false is the default</param>
        /// <returns></returns>
        internal static string WriteData(IMessage m, XPacketType pi, XAction a, string i, bool b = false)
        {
            // The one message is wrapped in a one-element list with no files, so the archive holds
            // a single entry.
            var k = GetEntryName(pi, a, i);
            return OutgoingDataWriter.WriteData(new[] { 
                    Tuple.Create<IMessage, string>(m, k) 
                }, null, b);
        }
 
        /// <summary>
        /// Write a raw data package as an outgoing data to the cloud server.
        /// </summary>
        /// <param name="sirp">Raw Json to write to the cloud server, i.e. not in protobuf format.</param>
        /// <param name="pi">XPacketType of the data in the packet identified by the entry name</param>
        /// <param name="a">XAction of the data in the packet identified by the entry name</param>
        /// <param name="i">Unqiue identifer within the packet (see the incoming Data Layer documentation for requirements)</param>
        /// <param name="b">True to include the users DataKey (must be enabled on the cloud server), false is the default</param>
        /// <returns></returns>
        internal static string WriteData(string sirp, XPacketType pi, XAction a, string i, bool b = false)
        {
            // The raw string is passed as the file id list, so it is looked up as a stored file
            // rather than written as an entry, and pi, a and i are not used.
            return OutgoingDataWriter.WriteData(null, new[] { sirp }, b);
        }

        /// <summary>
        /// Write a packet of data to the local phone storage for later transmission to the cloud server.
        /// </summary>
        /// <param name="a">The array of tuples containing the actual data and the unique entry identification
        /// string to use as the file name in the eventual archive to send to the cloud server.</param>
        /// <param name="s">Files from the FileStorageId to include in the packet.</param>
        /// <param name="e">True to include the user's DataKey (check to see if it is not null to ensure the
        /// setting is enabled on Cloud server.</param>
        internal static string WriteData(IEnumerable<Tuple<IMessage, string>> a, IEnumerable<string> s = null, bool e = false)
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
                if (e && vz == null)
                {
                    // When e is set and the user has no key, a fixed placeholder string is used;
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
                        if (a != null)
                        {
                            foreach(var vx in a)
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
                        if (s != null)
                        {
                            var vf = new FileRepository();

                            //First case: serverfilestorageid contains the real path
                            //Second case: serverfileid is not empty
                            foreach (var ix in s.Where(x => x != IOConstants.DataFieldFileStorageIdDefault))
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
