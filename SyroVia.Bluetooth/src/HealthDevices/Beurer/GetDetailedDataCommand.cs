/*
 * Builds the detailed-data request for a day index. BitConverter writes the index as four bytes in
 * the platform's byte order, so on a little-endian host index 1 goes out as 01 00 00 00.
 */
using System;

namespace SyroVia.Bluetooth.HealthDevices.Beurer
{
    public class GetDetailedDataCommand : BeurerWriteCommandBase
    {
        // Fields

        private readonly int _activityDateIndex;

        // Constructors

        public GetDetailedDataCommand(int activityDateIndex)
            => _activityDateIndex = activityDateIndex;

        // Methods

        public override byte[] ToByteArray()
            => GenerateCommand(0x43, BitConverter.GetBytes(_activityDateIndex));
    }
}
