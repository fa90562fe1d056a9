/*
 * Parses the battery reply into a percentage, or into null when the device reports failure.
 */
using System;
using System.Linq;

namespace SyroVia.Bluetooth.HealthDevices.Beurer
{
    public class GetBatteryStatusResponseCommand : BeurerReceiveCommandBase
    {
        // Fields

        private readonly int? _batteryStatus;

        private GetBatteryStatusResponseCommand(bool success, int? batteryStatus)
            : base(success)
            => _batteryStatus = batteryStatus;

        // Properties

        public int? BatteryStatus
            => _batteryStatus;

        // Methods

        public static bool FromByteArray(byte[] data, out GetBatteryStatusResponseCommand command)
        {
            if (!IsValidMessage(data, 0x13, 0x93))
            {
                command = null;
                return false;
            }

            // A reply starting with 0x93 marks failure, and FromByteArray still returns true, with
            // a command whose Success is false.
            var success = data.First() != 0x93;

            // Byte 1 is a level where each step adds 20 and then 10 is taken off, so 0 gives 10, 2
            // gives 50, and 5 would give 110, which is capped at 100.
            int? batteryStatus = success
                ? Math.Min((data[1] + 1) * 20 - 10, 100)
                : default(int?);

            command = new GetBatteryStatusResponseCommand(success, batteryStatus);
            return true;
        }
    }
}
