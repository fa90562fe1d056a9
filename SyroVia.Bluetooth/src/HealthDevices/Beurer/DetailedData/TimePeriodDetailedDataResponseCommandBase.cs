using System;

namespace SyroVia.Bluetooth.HealthDevices.Beurer.DetailedData
{
    public abstract class TimePeriodDetailedDataResponseCommandBase : GetDetailedDataResponseCommandBase
    {
        // Fields

        private readonly TimeSpan _activityStart;
        private readonly TimeSpan _activityEnd;

        protected TimePeriodDetailedDataResponseCommandBase(bool success, DateTime activityDateTime, byte timeScaleIndex)
            : base(success, activityDateTime)
        {
            // The slot index picks a 15-minute window within the day.
            var (activityStart, activityEnd) = GetActivityWindow(timeScaleIndex);
            _activityStart = activityStart;
            _activityEnd = activityEnd;
        }

        // Properties

        /// <summary>
        /// Gets the time of the day at which the reading activity started. (15-minute periods.)
        /// </summary>
        public TimeSpan ActivityStart
            => _activityStart;

        /// <summary>
        /// Gets the time of the day at which the reading activity ended. (15-minute periods.)
        /// </summary>
        public TimeSpan ActivityEnd
            => _activityEnd;

        /// <summary>
        /// Index n covers minutes n*15 to (n+1)*15; for example, 4 gives 01:00 to 01:15.
        /// </summary>
        protected static (TimeSpan, TimeSpan) GetActivityWindow(byte timeScaleIndex)
            => new(TimeSpan.FromMinutes(timeScaleIndex * 15), TimeSpan.FromMinutes((timeScaleIndex + 1) * 15));

        protected static DateTime GetReadingTimestamp(DateTime activityDate, TimeSpan activityStart)
            => activityDate.Add(activityStart);
    }
}
