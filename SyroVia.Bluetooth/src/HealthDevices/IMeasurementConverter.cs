/*
 * Turns raw device bytes, together with named parameters, into a set of health device
 * measurements.
 */
using System;
using System.Collections.Generic;

namespace SyroVia.Bluetooth.HealthDevices
{
    public interface IMeasurementConverter
    {
        HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters);
    }
}
