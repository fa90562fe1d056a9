using System.Collections.Generic;
using System.IO;
using System.Linq;
using SyroVia.IO;
using Xamarin.Forms;

namespace SyroVia.Comms
{
    /// <summary>
    /// This class provides any helper methods to operate on
    /// the outgoing storage directory.
    /// </summary>
    public class OutgoingDirectoryHelper : IOutgoingDirectoryHelper
    {
        /// <summary>
        /// Path is read once at construction, so a later change to the storage location is not seen
        /// by this instance.
        /// </summary>
        private readonly string outDir;

        /// <summary>
        /// Creates a new instance of OutgoingDIrectoryHelper.
        /// </summary>
        public OutgoingDirectoryHelper()
        {
            // Needs the platform file service registered with DependencyService before this
            // constructor runs.
            IFileSystemService fileSystemService = DependencyService.Get<IFileSystemService>();
            this.outDir = fileSystemService.GetOutgoingStorageDirectory();
        }

        /// <summary>
        /// Gets the list of pending messages.
        /// </summary>
        /// <returns>
        /// The file names of the messages to be pushed to the web service.
        /// </returns>
        public IList<FileInfo> GetPending()
        {
            // A missing folder is created here and an empty list returned, so the first call on a
            // fresh install never fails.
            DirectoryInfo directory = new DirectoryInfo(outDir);
            if (!directory.Exists)
            {
                directory.Create();
                return new List<FileInfo>();
            }

            if (directory.Exists)
            {
                // GetFiles has been existing since .NET 1.0.  However, in .NET the typical
                // pattern is "*.xyz" to denote files with a xyz extension.  However, due to
                // a bug in Windows, there is a wildcard behavior where the last character in
                // the string is optional.  In our use case, it could cause a mismatch by trying
                // to be processed as an xml file of .x extension.  This would lead to a possibility
                // of the pending message not being sent.  In addition, we already have the error
                // case of trying to import a message without a .xml file extension, so this seems
                // to be the best way to handle our requirements.
                // The writer names each message by the UTC ticks it was written at, so name
                // order is the order the messages were created in and must be sent in.
                return directory
                    .GetFiles("*.xapk")
                    .OrderBy(f => f.Name)
                    .ToList();
            }
            else
            {
                return new List<FileInfo>();
            }
        }
    }
}
