/*
 * Snapshot of data-collector state sent as a message. Only the connection state is fixed at
 * construction; every other value stays settable afterwards. Both constructors start Error as a
 * success record, so it is non-null unless a sender replaces it.
 */
using Dalrinor.CommsWebService;
using SyroVia.Common;

namespace SyroVia.Messages
{
    class DataCollectorStateMessage
    {
        private ErrorReturnType _error;
        private string _message;
        private readonly ConnectionState _connectionState;
        private string _dcPrefix;
        private int _uploadItemsCount;
        private int _downloadItemsCount;
        private int _transactionId;
        private bool _packetsYetToDecrypt;

        /// <summary>
        /// Defaults to the Connecting state with empty message text. The counts stay zero, the
        /// decrypt flag false and DCPrefix null.
        /// </summary>
        internal DataCollectorStateMessage()
        {
            _connectionState = ConnectionState.Connecting;
            Message = string.Empty;
            // Error is assigned first because the next two lines write through the Error getter to
            // the object just created.
            Error = new ErrorReturnType();
            Error.Code = ErrorReturnType.ErrorCode.SuccessOk;
            Error.ErrorMessage = "OK";
        }

        /// <summary>
        /// Builds the same success error record as the parameterless constructor. The message and
        /// state are taken from the caller unchanged.
        /// </summary>
        internal DataCollectorStateMessage(string message, ConnectionState state)
        {
            Error = new ErrorReturnType();
            Error.Code = ErrorReturnType.ErrorCode.SuccessOk;
            Error.ErrorMessage = "OK";
            Message = message;
            _connectionState = state;
        }

        public ErrorReturnType Error
        {
            get => _error;
            set => _error = value;
        }

        public string Message
        {
            get => _message;
            set => _message = value;
        }

        public ConnectionState ConnectionState => _connectionState;

        public string DCPrefix
        {
            get => _dcPrefix;
            set => _dcPrefix = value;
        }

        public int UploadItemsCount
        {
            get => _uploadItemsCount;
            set => _uploadItemsCount = value;
        }

        public int DownloadItemsCount
        {
            get => _downloadItemsCount;
            set => _downloadItemsCount = value;
        }

        public int TransactionID
        {
            get => _transactionId;
            set => _transactionId = value;
        }

        public bool ArePacketsYetToDecrypt
        {
            get => _packetsYetToDecrypt;
            set => _packetsYetToDecrypt = value;
        }
    }
}
