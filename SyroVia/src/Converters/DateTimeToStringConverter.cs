/*
 * Formats a DateTime as local-time text in the binding's culture; any other value, including null,
 * gives an empty string.
 */
using System;
using System.Globalization;

namespace SyroVia.Converters
{
	public class DateTimeToStringConverter : OneWayConverterBase
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is DateTime dateTime)
			{
				return dateTime.ToLocalTime().ToString(culture);
			}

			return string.Empty;
		}
	}
}
