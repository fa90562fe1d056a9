/*
 * Collects small extension methods: per-page navigation arguments, a typed GetValue for bindable
 * properties, conversions between nullable .NET values and protobuf-style defaults, and string,
 * number and sequence helpers. When writing, the protobuf conversions turn null into the type's
 * default (0 or an empty string). When reading, they turn that default back into null, so a real
 * zero or empty value cannot be told apart from a missing one. Dates travel as UTC ticks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace SyroVia.Common
{
    public static class ExtensionMethods 
    {
        /// <summary>
        /// The table holds each page's arguments only as long as the page is alive, so entries
        /// never need removing.
        /// </summary>
        static ConditionalWeakTable<Page, IDictionary<string, object>> _navigationArguments = new ConditionalWeakTable<Page, IDictionary<string, object>>();

        public static IDictionary<string, object> GetNavigationArgs(this Page page)
        {
            // Returns null when no arguments were set for the page.
            _navigationArguments.TryGetValue(page, out var args);
            return args;
        }

        public static void SetNavigationArgs(this Page page, IDictionary<string, object> args)
        {
            // Add throws ArgumentException if the page already has arguments, so a page can be
            // given them only once.
            _navigationArguments.Add(page, args);
        }

        public static T GetValue<T>(this BindableObject bindableObject, BindableProperty property)
        {
            return (T)bindableObject.GetValue(property);
        }

        #region ProtobufValueConversions
        #region ProtobufToNativeTypes
        static public DateTime? ToNullableDateTime(this long ticks)
        {
            // The default of DateTime? is null, so zero ticks mean no date.
            if (ticks == 0) return default;

            // Ticks at or before the cutoff built here also read as null.
            bool isValid = ticks > new DateTime(1753, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;

            return isValid ? ticks.ToDateTime() : default(DateTime?);
        }

        static public DateTime ToDateTime(this long ticks)
        {
            return new DateTime(ticks, DateTimeKind.Utc);
        }

        static public Guid? ToNullableGuid(this string text)
        {
            if (string.IsNullOrEmpty(text)) return default(Guid?);
            // Throws FormatException for text that is not a GUID.
            return new Guid(text);
        }

        static public Guid ToGuid(this string text)
        {
            if (string.IsNullOrEmpty(text)) return Guid.Empty;
            return new Guid(text);
        }

        static public int? FromProtobuf(this int intValue)
        {
            // Zero reads back as null, so a real zero is lost.
            return intValue == default(int) ? new int?() : intValue;
        }

        static public string FromProtobuf(this string stringValue)
        {
            return string.IsNullOrEmpty(stringValue) ? null : stringValue;
        }
        #endregion
        #region NativeTypesToProtobuf
        static public long ToProtobuf(this DateTime? dateTime)
        {
            // A null date becomes 0, which ToNullableDateTime reads back as null.
            return dateTime == default ? 0L : dateTime.Value.ToProtobuf();
        }

        static public long ToProtobuf(this DateTime dateTime)
        {
            // ToUniversalTime treats an Unspecified kind as local time before converting.
            return dateTime.ToUniversalTime().Ticks;
        }

        static public string ToProtobuf(this Guid? guid)
        {
            // Guid.ToString gives the hyphenated form, which the Guid constructor parses back.
            return guid?.ToString() ?? string.Empty;
        }

        static public int ToProtobuf(this int? intValue)
        {
            return intValue ?? default;
        }

        static public string ToProtobuf(this string text)
        {
            return text ?? string.Empty;
        }
        #endregion
        #endregion
        public static double ClipToBounds(this double value, double minValue, double maxValue)
        {
            // For example, 12 clipped to 0..10 gives 10 and -3 gives 0; if minValue exceeds
            // maxValue, minValue is returned.
            return System.Math.Max(minValue, System.Math.Min(value, maxValue));
        }

        public static bool Contains(this string source, string value, StringComparison comparison)
        {
            // A null source makes the left side null, and null >= 0 is false, so the method
            // returns false.
            return source?.IndexOf(value, comparison) >= 0;
        }

        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        public static bool IsNullOrWhiteSpace(this string s)
        {
            return string.IsNullOrWhiteSpace(s);
        }

        public static bool HasContent(this string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }

        public static int ToIntInvariant(this string text)
        {
            // Throws on null, non-numeric or out-of-range text.
            return int.Parse(text, CultureInfo.InvariantCulture);
        }

        public static long ToLongInvariant(this string text)
        {
            return long.Parse(text, CultureInfo.InvariantCulture);
        }

        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> sequence)
        {
            return sequence.Where(x => x != null);
        }

        /// <summary>
        /// Unwraps the present values of nullable structs into a non-nullable sequence.
        /// </summary>
        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T?> sequence) where T : struct
        {
            return sequence
                .Where(x => x.HasValue)
                .Select(x => x.Value);
        }

        public static IEnumerable<string> WhereHasContent(this IEnumerable<string> sequence)
        {
            // Keeps only strings with at least one non-whitespace character.
            return sequence.Where(x => x.HasContent());
        }
    }
}
