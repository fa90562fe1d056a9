/*
 * Mutable progress report made of a status text and a current transaction number. They stay null
 * and 0 until a sender sets them.
 */
namespace SyroVia.Messages
{
    public class CommsProgressMessage
    {
        private string _status;
        private int _currentTransaction;

        public CommsProgressMessage()
        {
        }

        public string Status
        {
            get => _status;
            set => _status = value;
        }

        public int CurrentTransaction
        {
            get => _currentTransaction;
            set => _currentTransaction = value;
        }
    }
}
