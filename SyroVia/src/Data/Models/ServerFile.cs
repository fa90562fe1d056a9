using System;
using SQLite;
using Xamarin.Forms;

namespace SyroVia.Data.Models
{
    /// <summary>
    /// Server File for maintaining local cache copy of server files.
    /// </summary>
    class ServerFile
    {
        //Internals
        private int _serverfileid;
        /// <summary>
        /// FileId is a string key separate from the auto-incremented ServerFileId, so nothing here
        /// stops two rows sharing one FileId.
        /// </summary>
        private string _fileid;
        /// <summary>
        /// SentToServer starts false for every new row.
        /// </summary>
        private bool _senttoserver;
        /// <summary>
        /// Timestamp defaults to DateTime.MinValue unless set before insert.
        /// </summary>
        private DateTime _timestamp;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ServerFile()
        {
        }

        /// <summary>
        /// Server File Index.
        /// </summary>
        [AutoIncrement, PrimaryKey]
        public int ServerFileId
        {
            get { return _serverfileid; }
            set { _serverfileid = value; }
        }

        /// <summary>
        /// Server File Id.
        /// </summary>
        public string FileId
        {
            get { return _fileid; }
            set { _fileid = value; }
        }

        /// <summary>
        /// True if the file has been sent to the server.
        /// </summary>
        public bool SentToServer
        {
            get { return _senttoserver; }
            set { _senttoserver = value; }
        }

        /// <summary>
        /// Timestamp (date written locally).
        /// </summary>
        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
    }
}
