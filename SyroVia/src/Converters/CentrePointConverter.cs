/*
 * Turns a side length into the centre of a square with that side; for example, 40 gives the point
 * (20, 20). Non-double values pass through unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SyroVia.Converters
{
	public class CentrePointConverter : OneWayConverterBase
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is double sideSize)
			{
				return new Point(sideSize / 2, sideSize / 2);
			}

			return value;
		}
	}
}
