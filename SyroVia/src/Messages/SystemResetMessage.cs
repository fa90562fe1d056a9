/*
 * Reset message built without arguments that exposes a read-only ControlState through State.
 */
using Dalrinor.CommsWebService;

namespace SyroVia.Messages
{
    public class SystemResetMessage
    {
        private readonly ControlState _state;

        public SystemResetMessage()
        {
        }

        public ControlState State => _state;
    }
}
