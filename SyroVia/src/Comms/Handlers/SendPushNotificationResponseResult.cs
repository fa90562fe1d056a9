/*
 * Immutable holder for a decoded push-notification reply: the integer status and, when the server
 * sent one, the error details. Both are set once in the constructor.
 */
#nullable enable

namespace SyroVia.Comms.Handlers
{
    public class SendPushNotificationResponseResult
    {
        // Status
        private readonly int _status;
        private readonly SendPushNotificationResponseResultError? _error;

        public SendPushNotificationResponseResult(
            int status,
            SendPushNotificationResponseResultError? error)
        {
            _status = status;
            _error = error;
        }

        public int Status => _status;

        public SendPushNotificationResponseResultError? Error => _error;
    }
}
