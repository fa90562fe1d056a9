/*
 * Parses a detailed-data sleep record into timestamped readings for one 15-minute slot of a day.
 * FromByteArray checks the marker bytes and builds the activity date from bytes 2 to 4. It starts
 * the clock at the slot given by byte 5, then walks the reading bytes, moving 2 minutes per byte
 * and keeping only non-zero values. The same slot index goes to the base constructor, which turns
 * it into ActivityStart and ActivityEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyroVia.Bluetooth.HealthDevices.Beurer.DetailedData
{
    public class SleepDetailedDataResponseCommand : TimePeriodDetailedDataResponseCommandBase
    {
        // Fields

        private readonly IList<SleepDataReading> values;
        private SleepDetailedDataResponseCommand(bool success, DateTime activityDateTime, byte timeScaleIndex, IList<SleepDataReading> values)
            : base(success, activityDateTime, timeScaleIndex)
            => this.values = values;

        // Properties

        public IList<SleepDataReading> Values
            => values;

        // Methods

        public static bool FromByteArray(byte[] data, bool smallDataChunk, out SleepDetailedDataResponseCommand command)
        {
            // Byte 1 must be 0xF0 and byte 6 must be 0xFF; the step-data header has 0xF0 at byte
            // 6, so this check keeps the two record kinds apart.
            if (!IsValidMessage(data, 0x43, 0xC3) || (data[1] != 0xF0 || data[6] != 0xFF))
            {
                command = null; return false;
            }

            var activityDate = GetActivityDate(data[2], data[3], data[4]);

            var sleepReadings = new List<SleepDataReading>();
            // The slot index is multiplied by 15 minutes, so index 4 starts at 01:00 and the
            // readings fall at 01:00, 01:02, 01:04 and so on.
            var readingTimestamp = activityDate.AddMinutes(data[5] * 15);
            // The first reading gets no offset, so it lands exactly on the slot start and each
            // later one is 2 minutes after the one before.
            var nextReadingIncrement = TimeSpan.FromMinutes(0);

            // Reading bytes start at byte 7: 7 of them in a small chunk, otherwise 8, and a
            // shorter array yields fewer.
            foreach (var binaryReading in data
                .Skip(7)
                .Take(smallDataChunk ? 7 : 8))
            {
                readingTimestamp = GetReadingTimestamp(readingTimestamp, nextReadingIncrement);
                // A zero byte adds no reading but still uses up its 2-minute step, so later
                // readings keep their positions.
                if (binaryReading != 0)
                {
                    sleepReadings
                        .Add(new SleepDataReading
                        {
                            Timestamp = readingTimestamp,
                            Value = binaryReading
                        });
                }

                nextReadingIncrement = TimeSpan.FromMinutes(2);
            }

            command = new SleepDetailedDataResponseCommand(true, activityDate, data[5], sleepReadings);
            return true;
        }
    }
}
