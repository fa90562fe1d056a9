/*
 * Parses the device's answer to SetTimeCommand: any valid reply yields a command, and Success is
 * false only when the reply starts with 0x81.
 */
using System.Linq;

namespace SyroVia.Bluetooth.HealthDevices.Beurer
{
    public class SetTimeResponseCommand : BeurerReceiveCommandBase
    {
        // Methods

        private SetTimeResponseCommand(bool success)
            : base(success)
        {
        }

        public static bool FromByteArray(byte[] data, out SetTimeResponseCommand command)
        {
            if (!IsValidMessage(data, 0x01, 0x81))
            {
                command = null;
                return false;
            }

            command = new SetTimeResponseCommand(data.First() != 0x81);
            return true;
        }
    }
}
