/*
 * Parses the header of a step-data record, which carries totals of steps, calories and walking
 * distance for one 15-minute slot, and turns it into an ActivityReading. FromByteArray checks the
 * marker bytes, reads three 16-bit values from bytes 7 to 12 and scales two of them. The base
 * constructor derives the slot window from byte 5.
 */
using System;

namespace SyroVia.Bluetooth.HealthDevices.Beurer.DetailedData
{
    public class StepDataHeaderDetailedDataResponseCommand : TimePeriodDetailedDataResponseCommandBase
    {
        // Fields

        private readonly float _caloriesBurned;
        private readonly int _stepCount;
        private readonly float _walkingDistance;

        // Methods

        private StepDataHeaderDetailedDataResponseCommand(bool success, DateTime activityDateTime, byte timeScaleIndex, int stepCount, float caloriesBurned, float walkingDistance)
            : base(success, activityDateTime, timeScaleIndex)
        {
            _stepCount = stepCount;
            _caloriesBurned = caloriesBurned;
            _walkingDistance = walkingDistance;
        }

        // Properties

        public float CaloriesBurned
            => this._caloriesBurned;

        public int StepCount
            => this._stepCount;

        public float WalkingDistance
            => this._walkingDistance;

        // Methods

        public static bool FromByteArray(byte[] data, out StepDataHeaderDetailedDataResponseCommand command)
        {
            // Bytes 1 and 6 must both be 0xF0, because 0xFF at byte 6 marks a sleep record
            // instead.
            if (!IsValidMessage(data, 0x43, 0xC3) || (data[1] != 0xF0 || data[6] != 0xF0))
            {
                command = null; return false;
            }

            // Each value is two bytes with the low byte first: bytes 0x10 and 0x27 give 0x2710,
            // which is 10000.
            var calories = data[7] | data[8] << 8;
            var steps = data[9] | data[10] << 8;
            var distance = data[11] | data[12] << 8;

            // The field order on the wire is calories, steps, distance, so the second is the step count;
            // calories and distance are hundredths, for example 1234 becomes 12.34.
            command = new StepDataHeaderDetailedDataResponseCommand(true, GetActivityDate(data[2], data[3], data[4]),
                data[5], steps, calories / 100.0f, distance / 100.0f);

            return true;
        }

        /// <summary>
        /// The timestamp is the activity date plus the slot start, so slot 40 gives 10:00 on that
        /// date.
        /// </summary>
        public ActivityReading ToActivityReading()
            => new()
            {
                CaloriesBurned = CaloriesBurned,
                StepCount = StepCount,
                Timestamp = ActivityDate.Add(ActivityStart),
                WalkingDistance = WalkingDistance
            };
    }
}
