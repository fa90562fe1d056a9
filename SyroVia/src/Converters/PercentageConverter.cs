using System;
using System.Globalization;
using System.Linq;

namespace SyroVia.Converters
{
    public class PercentageConverter : OneWayConverterBase
    {
        /// <summary>
        /// Converts a double into a given percentage of the original value.
        /// </summary>
        /// <param name="value">A double that will have the percentage taken from it.</param>
        /// <param name="targetType"></param>
        /// <param name="parameter">A double, passed on as a string (that can be parsed as a double) which will be use for the percentage calculation.</param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that isn't a double, or a parameter that doesn't parse, passes through
            // unchanged. The parse uses the current culture, so "12,5" and "12.5" can read
            // differently.
            if (value is double val && parameter is string param && double.TryParse(param, out double percent))
            {
                // For example, 200 with parameter "25" gives 200 * 0.25 = 50.
                return val * (percent / 100.0);
            }

            return value;
        }
    }
}
