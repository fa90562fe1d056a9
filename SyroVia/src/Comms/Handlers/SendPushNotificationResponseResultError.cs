/*
 * Immutable pair of the error message and error code from a push-notification reply. Either may be
 * null when the matching XML element was absent.
 */
#nullable enable

namespace SyroVia.Comms.Handlers
{
    public class SendPushNotificationResponseResultError
    {
        // ErrorMessage
        // Code
        
        private readonly string? _errorMessage;
        private readonly string? _code;

        public SendPushNotificationResponseResultError(
            string? errorMessage,
            string? code)
        {
            _errorMessage = errorMessage;
            _code = code;
        }

        public string? ErrorMessage => _errorMessage;
        public string? Code => _code;
    }

}
