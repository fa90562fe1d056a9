/*
 * Expression function that returns a status code for one day of a weekly task, using a string of
 * per-day progress digits and a weekday schedule bitmask. The private converters return null on
 * failure, and Evaluate computes a status only when every date and integer parameter is present. A
 * nonzero recorded digit for the day takes precedence. Otherwise the schedule decides between
 * RequiredToday, RequiredButNotComplete and NotRequired. Errors are logged through the callback
 * and give NotRequired, while ValidateParameters checks types without evaluating and returns 1.
 */
using System;
using System.Globalization;
using Expressive;
using Expressive.Expressions;

namespace Dalrinor.Expressions.Functions
{
    public class TaskProgressFunction : DalrinorFunctionBase
    {
        /// <summary>
        /// These are the status codes Evaluate returns. A nonzero progress digit is returned as its
        /// own value, so digits other than these three can also come back.
        /// </summary>
        public const int NotRequired = 0;
        public const int RequiredToday = 4;
        public const int RequiredButNotComplete = 5;

        private readonly Action<Exception> errorLog;

        public TaskProgressFunction(Action<Exception> errorLog)
        {
            this.errorLog = errorLog;
        }

        public override object Evaluate(IExpression[] parameters, Context context)
        {
            try
            {
                // The optional eighth parameter overrides the format used to parse string dates.
                // With seven parameters, the default format is used.
                var dateFormat = parameters.Length < 8 ? "yyyy-MM-dd HH:mm:ss" : GetParameter(7, parameters, o => o?.ToString() ?? "yyyy-MM-dd HH:mm:ss");
                var day = GetParameter(0, parameters, o => ConvertToDateTime(o, dateFormat));
                var dayIndex = GetParameter(1, parameters, ConvertToInt);
                var allocation = GetParameter(2, parameters, o => ConvertToDateTime(o, dateFormat));
                var lastCompletion = GetParameter(3, parameters, o => ConvertToDateTime(o, dateFormat));
                var progress = GetParameter(4, parameters, o => o?.ToString());
                var schedule = GetParameter(5, parameters, ConvertToInt);
                var today = GetParameter(6, parameters, o => ConvertToDateTime(o, dateFormat));

                // progress is not part of this check. A null progress makes PadRight throw, which
                // is logged and gives NotRequired.
                if (day.HasValue && dayIndex.HasValue && allocation.HasValue && lastCompletion.HasValue &&
                    schedule.HasValue && today.HasValue)
                {
                    var d = day.Value.AddDays(dayIndex.Value);
                    // Only target days from the allocation date up to today are considered. Any
                    // other day returns NotRequired.
                    if (d >= allocation.Value && d <= today.Value)
                    {
                        // Appends one '0' for each whole day from lastCompletion to today. The
                        // last character of strProgress then stands for today, and each step to
                        // the left is one day earlier. For example, progress 45 with
                        // lastCompletion two days ago becomes 4500.
                        var strProgress = progress.PadRight((int)Math.Floor((double)(today.Value - lastCompletion.Value).Days) + progress.Length, '0');
                        var dayDiff = (today.Value - day.Value).Days;
                        // dayDiff - dayIndex + 1 is how many days back from today the target day
                        // lies, counting today as 1; TimeSpan.Days truncates partial days.
                        // Continuing the example with day two days ago and dayIndex 0: dayDiff 2
                        // gives offset 3, so the index is 4 - 3 = 1 and digit 5 is returned.
                        var progressIndex = strProgress.Length - (dayDiff - dayIndex.Value + 1);

                        if (progressIndex >= 0 && progressIndex < strProgress.Length)
                        {
                            // A non-digit character makes Convert.ToInt32 throw, which leads to
                            // the catch and NotRequired.
                            var progressStatus = Convert.ToInt32(strProgress.Substring(progressIndex, 1), CultureInfo.InvariantCulture);
                            if (progressStatus != NotRequired)
                            {
                                return progressStatus;
                            }
                        }
                        else
                        {
                            // An out-of-range index is logged, but the schedule check below still
                            // runs.
                            errorLog((new ArgumentOutOfRangeException(nameof(progressIndex), progressIndex, $"Expected to be between 0 and {strProgress.Length}")));
                        }

                        // This is the same date as d. Its DayOfWeek selects the schedule bit.
                        day = day.Value.AddDays(dayIndex.Value);
                        var dayOfWeek = (int)day.Value.DayOfWeek;
                        // DayOfWeek counts Sunday as 0 through Saturday as 6, so the bit values
                        // run from 1 to 64. For example, schedule 62 (2+4+8+16+32) covers Monday
                        // through Friday.
                        var dayOfWeekValue = (int)Math.Pow(2, dayOfWeek);
                        var maskedValue = schedule & dayOfWeekValue;
                        if (maskedValue == dayOfWeekValue)
                        {
                            // An offset of 1 means the target day is today.
                            return dayDiff - dayIndex.Value + 1 == 1 ? RequiredToday : RequiredButNotComplete;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog?.Invoke(ex);
            }

            return NotRequired;
        }

        public override string Name => "TaskProgress";

        /// <summary>
        /// Unlike the other functions, this one never calls Evaluate. It returns 1 once the
        /// parameter count (7 or 8) and the parameter types pass.
        /// </summary>
        public override object ValidateParameters(IExpression[] parameters, Context context)
        {
            if (parameters.Length < 7 || parameters.Length > 8)
            {
                throw new ArgumentException($"{Name} expects between 7 and 8 parameters.");
            }

            var dateFormat = parameters.Length < 8 ? "yyyy-MM-dd HH:mm:ss" : GetParameter(7, parameters, o => o?.ToString() ?? "yyyy-MM-dd HH:mm:ss");
            ValidateParameter(parameters, 0, "weekStart", o => ConvertToDateTime(o, dateFormat));
            ValidateParameter(parameters, 1, "dayIndex", ConvertToInt);
            ValidateParameter(parameters, 2, "allocation", o => ConvertToDateTime(o, dateFormat));
            ValidateParameter(parameters, 3, "lastCompletion", o => ConvertToDateTime(o, dateFormat));
            ValidateParameter(parameters, 4, "progress", o => o?.ToString());
            ValidateParameter(parameters, 5, "schedule", ConvertToInt);
            ValidateParameter(parameters, 6, "today", o => ConvertToDateTime(o, dateFormat));

            return 1;
        }

        /// <summary>
        /// Strings must match the format exactly, in the invariant culture, with surrounding
        /// whitespace allowed. Other values go through Convert.ToDateTime, so DateTime values pass
        /// through. A failure gives null rather than an exception, and Evaluate treats null as
        /// missing.
        /// </summary>
        private static DateTime? ConvertToDateTime(object o, string format)
        {
            try
            {
                if (o is string s)
                {
                    return DateTime.TryParseExact(s, format, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces,
                        out var dt) ? dt : null;
                }

                return Convert.ToDateTime(o, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Strings are parsed as plain integers in the invariant culture. Other values go through
        /// Convert.ToInt32, which rounds fractions to the nearest integer with ties to even; for
        /// example, 2.5 becomes 2. A failure gives null.
        /// </summary>
        private static int? ConvertToInt(object o)
        {
            try
            {
                if (o is string s)
                {
                    return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number) ? number : null;
                }

                return Convert.ToInt32(o, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
