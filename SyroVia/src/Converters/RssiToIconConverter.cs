/*
 * Picks a signal-strength icon from an integer RSSI reading. There are five bands from strongest
 * to weakest, and a star icon is shown for input that is not an int or for readings at or below
 * -90.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SyroVia.Converters
{
    public class RssiToIconConverter : OneWayConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int rssi;

            // Only a boxed int is accepted, so a long, a double or a string reading gets the star
            // icon.
            if (value is int rssiInt)
            {
                rssi = rssiInt;
            }
            else
            {
                return ImageSource.FromFile("ic_star_solid.png");
            }

            // Bands are tested from strongest to weakest, and each lower bound is exclusive. For
            // example, -52 lands in the third band, and -90 falls through to the star icon.
            if (rssi > -40)
            {
                return ImageSource.FromFile("ic_wifi_5.png"); // Excellent
            }

            if (rssi <= -40 && rssi > -52)
            {
                return ImageSource.FromFile("ic_wifi_4.png"); // Great
            }

            if (rssi <= -52 && rssi > -64)
            {
                return ImageSource.FromFile("ic_wifi_3.png"); // Good
            }

            if (rssi <= -64 && rssi > -78)
            {
                return ImageSource.FromFile("ic_wifi_2.png"); // Fair
            }

            if (rssi <= -78 && rssi > -90)
            {
                return ImageSource.FromFile("ic_wifi_1.png"); // Weak
            }

            return ImageSource.FromFile("ic_star_solid.png"); // Unknown
        }
    }
}
