/*
 * Unwraps the tapped item's data from a Syncfusion ListView tap event, so a bound command receives
 * the item itself. Any other value throws an ArgumentException instead of passing through.
 */
using System;
using System.Globalization;
using Syncfusion.ListView.XForms;

namespace SyroVia.Converters
{
    public class SyncfusionItemTappedEventArgsConverter : OneWayConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is ItemTappedEventArgs args))
            {
                throw new ArgumentException(
                    "Value parameter must be of type Syncfusion.ListView.XForms.ItemTappedEventArgs", nameof(value));
            }

            return args.ItemData;
        }
    }
}
