/*
 * Parses the reply to the current-activity request into step count, calories, walking distance and
 * active time. FromByteArray reads fixed fields with the most significant byte first: three bytes
 * each for steps, calories and distance, and two bytes for minutes. Bytes 4 to 6 are skipped.
 * Calories and distance arrive in hundredths and are divided by 100.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SyroVia.Bluetooth.HealthDevices.Beurer
{
    public class GetCurrentActivityDataResponseCommand : BeurerReceiveCommandBase
    {
        // Fields

        private readonly TimeSpan _activityTime;
        private readonly float _caloriesBurned;
        private readonly int _stepCount;

        private readonly float _walkingDistance;

        private GetCurrentActivityDataResponseCommand(bool success,
            int stepCount,
            float caloriesBurned,
            float walkingDistance,
            TimeSpan activityTime)
            : base(success)
        {
            _stepCount = stepCount;
            _caloriesBurned = caloriesBurned;
            _walkingDistance = walkingDistance;

            _activityTime = activityTime;
        }

        // Properties

        /// <summary>
        /// Activity time.
        /// </summary>
        public TimeSpan ActivityTime
            => _activityTime;

        /// <summary>
        /// Calories burned.
        /// </summary>
        public float CaloriesBurned
            => _caloriesBurned;

        public int StepCount
            => _stepCount;

        /// <summary>
        /// Walking distance.
        /// </summary>
        public float WalkingDistance
            => _walkingDistance;

        // Methods

        public static bool FromByteArray(byte[] data, out GetCurrentActivityDataResponseCommand command)
        {
            if (!IsValidMessage(data, 0x48, 0xC8))
            {
                command = null;
                return false;
            }

            // Bytes 0x00, 0x12 and 0x34 give 0x1234, which is 4660 steps.
            var steps = data[1] * 65536 + data[2] * 256 + data[3];
            var calories = data[7] * 65536 + data[8] * 256 + data[9];
            var distance = data[10] * 65536 + data[11] * 256 + data[12];
            // Bytes 0x01 and 0x2C give 300 minutes, a TimeSpan of five hours.
            var minutes = data[13] * 256 + data[14];

            // A reply starting with 0xC8 marks failure, yet the fields are still parsed and the
            // method still returns true.
            command = new GetCurrentActivityDataResponseCommand(data.First() != 0xC8,
                steps,
                calories / 100.0f,
                distance / 100.0f,
                TimeSpan.FromMinutes(minutes));
            return true;
        }

        /// <summary>
        /// Writes three bytes as hex digits and parses the text back, so 0x12, 0x34 and 0x56 yield
        /// 0x123456, the same value the arithmetic in FromByteArray gives.
        /// </summary>
        private static int ParseDecimal(IReadOnlyList<byte> data, int index)
            => int.Parse(string.Format("{0:X2}{1:X2}{2:X2}", data[index], data[index + 1], data[index + 2]),
                NumberStyles.HexNumber);
    }
}
