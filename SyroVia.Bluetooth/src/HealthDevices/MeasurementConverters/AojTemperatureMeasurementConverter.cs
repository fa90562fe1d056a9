using System.Collections.Generic;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Converts AOJ thermometer measurement to HealthDeviceMeasurements object.
    /// </summary>
    public class AojTemperatureMeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// The thermometer's message format is not known, so no measurement is read; null is what
        /// the other converters return for data they cannot parse.
        /// </summary>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            return null;
        }
    }
}
