using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Expressive.Expressions;

namespace SyroVia.FormControls.Expressions
{
    /// <summary>
    /// Date, age and count helpers behind the form functions AgeFromParts, AgeAtDate, FirstChecked,
    /// HasControlValueReachedLimit, LastFiveMinutes, BetweenTimes and NowCountWithinRange.
    /// </summary>
    internal static class RecordControlValues
    {
        /// <summary>
        /// Whole years from the given date of birth to today.
        /// </summary>
        internal static int GetAge(int year, int month, int day)
        {
            var today = DateTime.Today;
            return GetAge(year, month, day, today.Year, today.Month, today.Day);
        }

        /// <summary>
        /// Whole years from the first date to the second. A year is not counted until its birthday
        /// has come: 15/06/1950 to 14/06/2020 is 69.
        /// </summary>
        internal static int GetAge(int year, int month, int day, int atYear, int atMonth, int atDay)
        {
            var age = atYear - year;
            if (atMonth < month || (atMonth == month && atDay < day))
            {
                age--;
            }
            return age;
        }

        /// <summary>
        /// The name of the first value that is checked (true, or text reading "true"); null when
        /// none is.
        /// </summary>
        internal static string FirstChecked(IDictionary<string, object> values)
        {
            return values.FirstOrDefault(pair => pair.Value is bool b ? b : bool.TryParse(pair.Value?.ToString(), out var parsed) && parsed).Key;
        }

        /// <summary>
        /// True when the entries of the value, with the increment added, reach the limit. A list
        /// counts its non-empty items; any other value counts once when it is not empty. When the
        /// value is null the current value is counted instead.
        /// </summary>
        internal static bool HasValueReachedLimit(object value, dynamic currentValue, int limit, int increment)
        {
            return Count(value ?? (object)currentValue) + increment >= limit;
        }

        /// <summary>
        /// LastFiveMinutes(time): true when the time is within the five minutes up to now.
        /// </summary>
        internal static object LastFiveMinutes(IExpression[] parameters, IDictionary<string, object> variables)
        {
            var time = ToDateTime(parameters[0].Evaluate(variables));
            var now = DateTime.Now;
            return time.HasValue && time.Value <= now && time.Value >= now.AddMinutes(-5);
        }

        /// <summary>
        /// BetweenTimes(start, end): true when the time of day now is from start to end, inclusive.
        /// A start later than the end spans midnight, e.g. 22:00 to 06:00.
        /// </summary>
        internal static object BetweenTimes(IExpression[] parameters, IDictionary<string, object> variables)
        {
            var start = ToTimeOfDay(parameters[0].Evaluate(variables));
            var end = ToTimeOfDay(parameters[1].Evaluate(variables));
            if (!start.HasValue || !end.HasValue)
            {
                return false;
            }

            var now = DateTime.Now.TimeOfDay;
            return start.Value <= end.Value
                ? now >= start.Value && now <= end.Value
                : now >= start.Value || now <= end.Value;
        }

        /// <summary>
        /// NowCountWithinRange(times, minutes): how many of the times (a list, or one value) are
        /// within the given number of minutes of now, before or after.
        /// </summary>
        internal static object NowCountWithinRange(IExpression[] parameters, IDictionary<string, object> variables)
        {
            var value = parameters[0].Evaluate(variables);
            var range = TimeSpan.FromMinutes(Convert.ToDouble(parameters[1].Evaluate(variables), CultureInfo.InvariantCulture));
            var now = DateTime.Now;
            var values = value is IEnumerable enumerable && !(value is string) ? enumerable.Cast<object>() : new[] { value };
            return values.Select(ToDateTime).Count(time => time.HasValue && (time.Value - now).Duration() <= range);
        }

        private static int Count(object value)
        {
            if (value is IEnumerable enumerable && !(value is string))
            {
                return enumerable.Cast<object>().Count(item => !string.IsNullOrEmpty(item?.ToString()));
            }
            return string.IsNullOrEmpty(value?.ToString()) ? 0 : 1;
        }

        private static DateTime? ToDateTime(object value)
        {
            if (value is DateTime dateTime)
            {
                return dateTime;
            }
            return DateTime.TryParse(value?.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsed) ? parsed : null;
        }

        private static TimeSpan? ToTimeOfDay(object value)
        {
            if (value is TimeSpan timeSpan)
            {
                return timeSpan;
            }
            if (TimeSpan.TryParse(value?.ToString(), CultureInfo.InvariantCulture, out var parsed))
            {
                return parsed;
            }
            return ToDateTime(value)?.TimeOfDay;
        }
    }
}
