/*
 * Converts a bound value to true when it is non-null and to false when it is null.
 */
namespace SyroVia.Converters
{
	public class IsNotNullConverter : OneWayConverterBase
	{
		public override object Convert (object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value != null;
		}
	}
}
