/*
 * One timestamped device reading, with an identifier, an untyped settable value and a units
 * string.
 */
using System;

namespace SyroVia.Bluetooth.HealthDevices
{
    public interface IHealthDeviceMeasurement
    {
        DateTime MeasurementTime { get; }
        string Identifier { get; }
        object Value { get; set; }
        string Units { get; }
    }
}
