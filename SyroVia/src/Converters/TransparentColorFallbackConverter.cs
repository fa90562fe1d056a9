/*
 * Replaces a bound Color equal to Color.Transparent with FallbackColor, and passes every other
 * value through unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SyroVia.Converters
{
    public class TransparentColorFallbackConverter : OneWayConverterBase
    {
        public Color FallbackColor { get; set; }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // FallbackColor must be set to something other than Color.Default, or every call
            // throws, whatever the value is.
            if (FallbackColor == Color.Default)
            {
                throw new ArgumentException("FallbackColor must not be default");
            }

            if (value is Color color && color == Color.Transparent)
            {
                return FallbackColor;
            }

            return value;
        }
    }
}
