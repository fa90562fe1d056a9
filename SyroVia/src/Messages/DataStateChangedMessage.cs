/*
 * Sealed internal message carrying one DataState value, fixed at construction.
 */
namespace SyroVia.Messages
{
    internal sealed class DataStateChangedMessage
    {
        private readonly DataState _state;

        public DataStateChangedMessage(DataState state)
        {
            _state = state;
        }

        internal DataState DataState => _state;
    }
}
