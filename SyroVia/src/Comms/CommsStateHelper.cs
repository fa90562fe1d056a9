/*
 * Loads and saves the CommsState as XML in two files under the root folder given to Initialise: a
 * primary and a backup. SaveCommsState writes the primary, reads it back to check that it
 * deserializes, and only then copies it over the backup. GetCommsState reads the primary and falls
 * back to the backup, which it then restores as the primary. If neither can be read, it builds a
 * default state. GetCommsStatus reports on each file without changing either one.
 */
using SyroVia.Diagnostics;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
namespace SyroVia.Comms
{
    internal static class CommsStateHelper
    {
        private static string _rootFolder;

        /// <summary>
        /// Must be called before the other methods, because every path is built from this folder
        /// with Path.Combine. With a null folder, reads and saves throw, and the callers catch
        /// those throws as errors.
        /// </summary>
        internal static void Initialise(string rootFolder)
        {
            _rootFolder = rootFolder;
        }

        /// <summary>
        /// Tries the primary first, then the backup, then a new default. A primary read that throws
        /// falls to the backup; a backup read that throws falls straight to the default.
        /// </summary>
        internal static CommsState GetCommsState()
        {
            CommsState commsState = null;
            try
            {
                try
                {
                    // A missing file returns null here and an unreadable one throws. Both cases
                    // lead to the backup.
                    commsState = ReadCommsState("temp.xml");
                }
                catch(Exception primaryEx)
                {
                    LogService.Error("Exception reading the Primary CommsState", primaryEx);
                }
                if(commsState == null)
                {
                    LogService.Debug("The Primary file could not be accessed, trying for the Backup");
                    // Has no try of its own. A throw here goes to the outer catch, which returns
                    // the default state without restoring anything.
                    commsState = ReadCommsState("secure.xml");
                    if(commsState == null)
                    {
                        LogService.Debug("The Backup file could not be accessed, using a new default");
                        // No file so return a default one
                        commsState = GetDefaultCommsState();
                    }
                    else
                    {
                        // Have a Backup so copy it
                        var backupSecureFile = new FileInfo(Path.Combine(_rootFolder, "secure.xml"));
                        // Overwrites the primary with the backup so the next load reads the
                        // primary directly. If this copy throws, the outer catch replaces the
                        // state already read from the backup with the default.
                        backupSecureFile.CopyTo(Path.Combine(_rootFolder, "temp.xml"), true);                        
                        LogService.Debug("Backup restored as new Primary");
                    }
                }
            }
            catch(Exception ex)
            {
                LogService.Error("Exception getting CommsState", ex);
                commsState = GetDefaultCommsState();
            }
            // commsState is non-null here on every path, so the logging below can dereference it.
            LogService.Debug("*******  New Comms State  *******");
            LogService.Debug(" Comms queue: new device: " + commsState.NewDevice.ToString());
            LogService.Debug(" Comms queue: get security: " + commsState.GetSecurity.ToString());
            LogService.Debug(" Comms queue: get infrastructure: " + commsState.GetInfrastructure.ToString());
            LogService.Debug(" Comms queue: get record ID list: " + commsState.GetRecordIDList.ToString());
            LogService.Debug(" Comms queue: form version ID count: " + commsState.GetFormVersionIDCount().ToString());
            LogService.Debug(" Comms queue: form ID count: " + commsState.GetFormIDCount().ToString());
            LogService.Debug(" Comms queue: form version count: " + commsState.GetFormVersionCount().ToString());
            LogService.Debug(" Comms queue: form data ID count: " + commsState.GetFormDataCount().ToString());
            LogService.Debug(" Comms queue: file name count: " + commsState.GetFileCount().ToString());
            return commsState;
        }

        internal static Tuple<string, string> GetCommsStatus()
        {
            // The first item describes the primary file and the second describes the backup.
            return new Tuple<string, string>(CheckCommsState("temp.xml"), CheckCommsState("secure.xml"));
        }

        internal static void SaveCommsState(CommsState commsState)
        {
            try 
            {
                var backupFileName = Path.Combine(_rootFolder, "secure.xml");
                var primaryFileName = Path.Combine(_rootFolder, "temp.xml");
                // FileMode.Create truncates any existing primary, so a failed write can leave it
                // incomplete. The backup stays untouched until the read-back check passes.
                using (Stream fileStream = File.Open(primaryFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                {
                    var serializer = new DataContractSerializer(typeof(CommsState));
                    serializer.WriteObject(fileStream, commsState);
                }                
                if (File.Exists(primaryFileName))
                {
                    try
                    {
                        // Reads the file back only to confirm that it deserializes. The result is
                        // discarded.
                        using (Stream fileStream = File.Open(primaryFileName, FileMode.Open, FileAccess.Read, FileShare.None))
                        {
                            using (XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(fileStream, new XmlDictionaryReaderQuotas()))
                            {
                                var serializer = new DataContractSerializer(typeof(CommsState));
                                var newCommsState = (CommsState)serializer.ReadObject(reader, true);
                            }
                        }
                        var secureFile = new FileInfo(primaryFileName);
                        // Reached only after the read-back succeeded, so this method only replaces
                        // the backup with a file that has parsed.
                        secureFile.CopyTo(backupFileName, true);
                        LogService.Debug("*******  ComState serialized successfully *******");
                    }
                    catch(Exception ex2) 
                    {
                        // The backup keeps its previous contents. A later GetCommsState that fails
                        // on the primary then falls back to the last verified save.
                        LogService.Error("CommsState serialisation error", ex2);
                    }
                } 
                else 
                {
                    LogService.Error("CommsState could not be serialized");
                }
            }
            catch(Exception ex)
            {
                // Each failure is logged and swallowed, so the caller gets no sign that the save
                // did not happen.
                LogService.Error("Exception trying to save CommsState", ex);
            }
        }

        private static CommsState ReadCommsState(string fileName)
        {
            var filePath = Path.Combine(_rootFolder, fileName);
            // Returns null only when the file is missing; an unreadable or malformed file throws
            // to the caller. FileShare.None makes an open of the same file while this one is held
            // throw as well.
            if(File.Exists(filePath)) {
                using (Stream fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    using (XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(fileStream, new XmlDictionaryReaderQuotas()))
                    {
                        var serializer = new DataContractSerializer(typeof(CommsState));
                        // The true argument makes the serializer check that the root element
                        // matches the CommsState contract name and namespace.
                        return (CommsState)serializer.ReadObject(reader, true);
                    }
                }
            }
            return null;
        }

        private static string CheckCommsState(string fileName)
        {
            try
            {
                var commsState = ReadCommsState(fileName);
                // Gives "OK" when the file parses, "N/A" when it does not exist, and "UL" when
                // reading throws.
                return commsState != null ? "OK" : "N/A";
            }
            catch(Exception)
            {
                return "UL";
            }
        }

        /// <summary>
        /// GetSecurity starts true, so a fresh state already counts one outstanding item. NewDevice
        /// and masterServer keep their initial value of true.
        /// </summary>
        private static CommsState GetDefaultCommsState() => new CommsState()
        {
            GetSecurity = true,
            GetInfrastructure = false,
            GetRecordIDList = false
        };
    }
}
