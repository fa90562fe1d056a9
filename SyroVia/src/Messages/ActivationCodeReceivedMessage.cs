/*
 * Internal message reporting whether an activation code arrived successfully, along with the code.
 * The constructor takes the flag before the code.
 */
namespace SyroVia.Messages
{
    class ActivationCodeReceivedMessage
    {
        private readonly string _activationCode;
        private readonly bool _success;

        public ActivationCodeReceivedMessage(bool success, string activationCode)
        {
            _success = success;
            _activationCode = activationCode;
        }

        internal string ActivationCode => _activationCode;

        internal bool Success => _success;
    }
}
