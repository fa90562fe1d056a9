/*
 * Multi-binding converter that shows a string either as it is or masked with one asterisk per
 * character, chosen by a boolean flag.
 */
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace SyroVia.Converters
{
	public class ObscureTextConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Expects exactly two values, the text and then the flag. Any other count, non-string
			// text or a flag that is not a boolean returns the input array unchanged.
			if (values.Length != 2)
			{
				return values;
			}

			var value = values[0] as string;
			if (value != null && value != null)
			{
				var useObscure = values[1];

				if (useObscure is bool isObscure)
				{
					if (!isObscure)
					{
						return value;
					}

					// The mask keeps the original length; for example, "abc" becomes "***".
					return new string(Enumerable.Repeat('*', value.Length).ToArray());
				}
			}

			return values;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
