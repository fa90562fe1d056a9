/*
 * Refresh request whose single flag, ResetState, is fixed when the message is built.
 */
namespace SyroVia.Messages
{
    public class RequestCommsRefreshMessage
    {
        private readonly bool _resetState;
        
        public RequestCommsRefreshMessage(bool resetState)
        {
            _resetState = resetState;
        }

        public bool ResetState => _resetState;
    }
}
