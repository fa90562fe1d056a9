/*
 * Base class for converters that only go from source to target. Subclasses implement Convert
 * alone, and any attempt to convert back throws NotSupportedException.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SyroVia.Converters
{
	public abstract class OneWayConverterBase : ValueConverterBase
	{
		protected OneWayConverterBase()
		{ }

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
