/*
 * Recognises the closing message of a step-data transfer by its message type alone, leaves the
 * date at DateTime.MinValue and uses byte 1 as the time-scale index, so a value of 2 gives an
 * ActivityStart of 00:30 and an ActivityEnd of 00:45.
 */
using System;

namespace SyroVia.Bluetooth.HealthDevices.Beurer.DetailedData
{
    public class StepDataFooterDetailedDataResponseCommand : TimePeriodDetailedDataResponseCommandBase
    {
        // Methods

        private StepDataFooterDetailedDataResponseCommand(bool success, DateTime activityDateTime, byte timeScaleIndex)
            : base(success, activityDateTime, timeScaleIndex)
        {
        }

        public static bool FromByteArray(byte[] data, out StepDataFooterDetailedDataResponseCommand command)
        {
            if (!IsValidMessage(data, 0x43, 0xC3))
            {
                command = null; return false;
            }

            command = new StepDataFooterDetailedDataResponseCommand(true, DateTime.MinValue, data[1]);
            return true;
        }
    }
}
