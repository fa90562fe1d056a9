/*
 * Negates a bound boolean; any non-boolean value, including null, is returned unchanged.
 */
using System;
using System.Globalization;

namespace SyroVia.Converters
{
	public class BooleanInverseConverter : OneWayConverterBase
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is bool boolean)
			{
				return !boolean;
			}

			return value;
		}
	}
}
