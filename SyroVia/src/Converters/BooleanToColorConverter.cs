/*
 * Maps a boolean to one of two configured colours and passes non-boolean values through unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SyroVia.Converters
{
	public class BooleanToColorConverter : OneWayConverterBase
	{
		private Color _falseColour;
		private Color _trueColour;

		public Color False
		{
			get { return this._falseColour; }
			set { this._falseColour = value; }
		}

		public Color True
		{
			get { return this._trueColour; }
			set { this._trueColour = value; }
		}

		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Both colours must be set to something other than Color.Default. The check runs
			// before the type test, so an unconfigured converter throws on every call, even for
			// non-boolean input.
			if (this.True == Color.Default) { throw new InvalidOperationException("True must be set"); }
			if (this.False == Color.Default) { throw new InvalidOperationException("False must be set"); }

			if (value is bool boolean)
			{
				return boolean ? this.True : this.False;
			}

			return value;
		}
	}
}
