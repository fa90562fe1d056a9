/*
 * Cuts a bound string to Length characters starting at Index, and passes other values through.
 */
using System;
using System.Globalization;
using System.Linq;

namespace SyroVia.Converters
{
    public class StringPartConverter : OneWayConverterBase
    {
        public int Index { get; set; }
        public int Length { get; set; }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string val)
            {
                // Skip and Take stop at the string's end, so Index 10 on a five-character string
                // gives an empty string, not an exception.
                return new string(val.Skip(Index).Take(Length).ToArray());
            }

            return value;
        }
    }
}
