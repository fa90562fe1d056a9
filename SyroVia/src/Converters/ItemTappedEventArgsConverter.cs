/*
 * Extracts the tapped item from ItemTappedEventArgs, so a command can receive the item itself.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SyroVia.Converters
{
	public class ItemTappedEventArgsConverter : OneWayConverterBase
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var eventArgs = value as ItemTappedEventArgs;
			// Any other input, including null, throws instead of being passed through.
			if (!(value is ItemTappedEventArgs))
			{
				throw new ArgumentException("Value must be ItemTappedEventArgs", "value");
			}

			return eventArgs.Item;
		}

	}
}
