/*
 * Maps a FlashMode to the icon image loaded from the file for that mode; values that are not a
 * FlashMode pass through unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using SyroVia.Media;

namespace SyroVia.Converters
{
	public class FlashModeToIconConverter : OneWayConverterBase
	{
		public override object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{			
			if (!(value is FlashMode))
			{
				return value;
			}

			var mode = (FlashMode)value;

			switch (mode)
			{
			case Media.FlashMode.Auto:
				return ImageSource.FromFile("ic_flash_auto.png");
			case Media.FlashMode.On:
				return ImageSource.FromFile("ic_flash_on.png");
			case Media.FlashMode.Off:
				return ImageSource.FromFile("ic_flash_off.png");
			// A FlashMode value outside Auto, On and Off, such as a cast integer, throws instead
			// of returning no icon.
			default:
				throw new ArgumentOutOfRangeException ();
			}
		}
	}
}
