/*
 * Decode progress report made of a text message, current and total counts and a critical-error
 * flag. All four are set by the constructor and stay writable afterwards.
 */
namespace SyroVia.Messages
{
    public class PacketDecodeMessage
    {
        private string _message;
        private int _current;
        private int _total;
        private bool _criticalError;

        /// <summary>
        /// criticalError is false when omitted, and nothing checks current against total.
        /// </summary>
        public PacketDecodeMessage(string message, int current, int total, bool criticalError = false)
        {
            Message = message;
            Current = current;
            Total = total;
            CriticalError = criticalError;
        }

        public string Message
        {
            get => _message;
            set => _message = value;
        }

        public int Current
        {
            get => _current;
            set => _current = value;
        }

        public int Total
        {
            get => _total;
            set => _total = value;
        }

        public bool CriticalError
        {
            get => _criticalError;
            set => _criticalError = value;
        }
    }
}
