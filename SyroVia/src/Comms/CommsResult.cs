/*
 * Tracks one comms exchange: the number of requests sent against a fixed limit, whether more data
 * is waiting, and any error. NextCommsSpeed combines these with the session's data state to choose
 * the speed of the next exchange.
 */
using SyroVia.PlatformServices;
namespace SyroVia.Comms
{
    public class CommsResult
    {
        private string _errorMessage;
        private bool _hasDataToRequest;
        private bool _hasError;
        private int _requestCount;
        readonly int _requestLimit;

        internal CommsResult(int requestLimit)
        {
            _requestLimit = requestLimit;
        }

        internal string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
        
        public bool HasDataToRequest
        {
            get { return _hasDataToRequest; }
            set { _hasDataToRequest = value; }
        }
        
        public bool HasError
        {
            get { return _hasError; }
            internal set { _hasError = value; }
        }

        public bool HasSentRequest => RequestCount > 0;
        internal bool HasReachedRequestLimit => RequestCount >= _requestLimit;

        public CommsSpeed NextCommsSpeed
        {
            get
            {
                // The speed stays Initial until the session data state is Ready, whatever the
                // counters say.
                if(SessionStateManager.Current.DataState != DataState.Ready)
                {
                    return CommsSpeed.Initial;
                }

                // A sent request or pending data gives MoreData. Only a result with neither gives
                // Quiet.
                var sendMoreData = (HasSentRequest || HasDataToRequest);
                return sendMoreData ? CommsSpeed.MoreData : CommsSpeed.Quiet;
            }
        }

        /// <summary>
        /// Example: a limit of 5 with 3 requests leaves 2 and the limit is not reached. At 5
        /// requests it is 0 and the limit is reached. Past the limit the value goes negative.
        /// </summary>
        internal int RemainingAllowance => _requestLimit - _requestCount;
        internal int RequestCount
        {
            get { return _requestCount; }
            set { _requestCount = value; }
        }
        internal int RequestLimit => _requestLimit;
    }
}
