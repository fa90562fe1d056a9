/*
 * Maps a boolean to one of two grid lengths so a row or column can collapse. By default true gives
 * one star and false gives zero, hiding it.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SyroVia.Converters
{
	public class BooleanToGridLengthConverter : OneWayConverterBase
	{
		private GridLength _falseValue = new GridLength(0);
		private GridLength _trueValue = new GridLength(1, GridUnitType.Star);

		public GridLength False
		{
			get { return this._falseValue; }
			set { this._falseValue = value; }
		}

		public GridLength True
		{
			get { return this._trueValue; }
			set { this._trueValue = value; }
		}

		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is bool boolean)
			{
				return boolean ? this.True : this.False;
			}

			// Non-boolean input, including null, is returned unchanged.
			return value;
		}
	}
}
