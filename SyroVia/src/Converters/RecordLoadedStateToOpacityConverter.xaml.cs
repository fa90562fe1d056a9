/*
 * Maps a RecordLoadedState to an opacity for binding. Records that are only partly loaded or still
 * being fetched are dimmed, fully loaded ones are opaque, and any value that is not a
 * RecordLoadedState passes through unchanged.
 */
using System;
using System.Globalization;
using SyroVia.Data.Models;

namespace SyroVia.Converters
{
    internal class RecordLoadedStateToOpacityConverter : OneWayConverterBase
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is RecordLoadedState state))
            {
                return value;
            }

            switch (state)
            {
                case RecordLoadedState.Light:
                case RecordLoadedState.Fetching:
                    return 0.5;
                case RecordLoadedState.Full:
                    return 1.0;
                default:
                    // Any RecordLoadedState value not listed above throws an
                    // ArgumentOutOfRangeException that names no argument.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
