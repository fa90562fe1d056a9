/*
 * Immutable message carrying one ControlState value, which is fixed when the message is created.
 */
using Dalrinor.CommsWebService;

namespace SyroVia.Messages
{
    public class CommsControlMessage
    {
        private readonly ControlState _controlState;

        public CommsControlMessage(ControlState controlState)
        {
            _controlState = controlState;
        }

        public ControlState ControlState => _controlState;

    }
}
