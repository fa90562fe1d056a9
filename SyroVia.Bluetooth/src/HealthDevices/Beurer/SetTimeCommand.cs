/*
 * Builds the command that sets the device clock, sending the date and time after code 0x01 as six
 * packed BCD bytes.
 */
using System;
using System.Collections.Generic;

namespace SyroVia.Bluetooth.HealthDevices.Beurer
{
    public class SetTimeCommand : BeurerWriteCommandBase
    {
        // Fields

        private readonly DateTime _dateTime;

        // Constructors

        public SetTimeCommand(DateTime dateTime)
            => _dateTime = dateTime;

        // Methods

        public override byte[] ToByteArray()
            => GenerateCommand(0x01, GetDateTimeBytes(_dateTime));

        private static byte[] GetDateTimeBytes(DateTime dateTime)
        {
            var returnVal = new List<byte>();

            // Year, month, day, hour, minute and second take two digits each, which always makes
            // 12 digits and so 6 bytes.
            var val = dateTime.ToString("yyMMddHHmmss");

            for (var i = 0; i < val.Length; i += 2)
            {
                // Each pair of digits shares one byte, with the first digit in the upper nibble,
                // so seconds 37 become 0x37 rather than 0x25.
                returnVal.Add((byte)((val[i] - 0x30 << 0x04) | (val[i + 1] - 0x30)));
            }

            return returnVal.ToArray();
        }
    }
}
