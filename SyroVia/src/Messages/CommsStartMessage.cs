/*
 * Start request whose only data, NewDevice, is false unless the sender passes true.
 */
namespace SyroVia.Messages
{
    public class CommsStartMessage
    {
        private readonly bool _newDevice;
        public CommsStartMessage(bool newDevice = false)
        {
            _newDevice = newDevice;
        }

        public bool NewDevice => _newDevice;
    }
}
