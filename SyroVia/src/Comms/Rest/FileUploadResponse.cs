using System.Collections.Generic;

namespace SyroVia.Comms.Rest
{
    /// <summary>
    /// Encapsulates the context for which Submit
    /// had been called to send up the pending messages.
    /// </summary>
    public class FileUploadResponse
    {
        /// <summary>
        /// Message is meaningful only when ResultCode is something other than Normal.
        /// </summary>
        private string m_message;
        private ResultCode m_resultCode;
        /// <summary>
        /// Starts as an empty list, so reading ServerList never returns null unless a caller sets
        /// it to null.
        /// </summary>
        private IList<string> m_serverList = new List<string>();
        /// <summary>
        /// One TransactionID is shared by every file sent in the same Submit call.
        /// </summary>
        private int m_transactionID;

        /// <summary>
        /// Creates a default instance of FileUploadResponse.
        /// </summary>
        public FileUploadResponse()
        {
        }

        /// <summary>
        /// Gets or sets the associated message on the FileUploadResponse if there
        /// is a Result Code other than Normal.
        /// </summary>
        public string Message
        {
            get
            {
                return this.m_message;
            }
            set
            {
                this.m_message = value;
            }
        }

        /// <summary>
        /// Gets or sets the ResultCode on the FileUploadResponse that states if
        /// the FileUploadResponse was normal or there was some other data not found
        /// or not secure condition to address.
        /// </summary>
        public ResultCode ResultCode
        {
            get
            {
                return this.m_resultCode;
            }
            set
            {
                this.m_resultCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the list of server names on the FileUploadResponse.
        /// </summary>
        public IList<string> ServerList
        {
            get
            {
                return this.m_serverList;
            }
            set
            {
                this.m_serverList = value;
            }
        }

        /// <summary>
        /// Gets or sets the correlation Id for all files in the FileUploadResponse
        /// for a call to Submit.
        /// </summary>
        public int TransactionID
        {
            get
            {
                return this.m_transactionID;
            }
            set
            {
                this.m_transactionID = value;
            }
        }
    }
}
