using System.Collections.Generic;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Converts beurer ECG measurement to HealthDeviceMeasurements object.
    /// </summary>
    public class BeurerME90EcgMeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// Initializes a new instance of the BeurerME90EcgMeasurementConverter class.
        /// </summary>
        public BeurerME90EcgMeasurementConverter()
        {
        }

        /// <summary>
        /// Convert ECG measurement to HealthDeviceMeasurements.
        /// </summary>
        /// <param name="data">ECG measurement data to convert.</param>
        /// <param name="parameters">Parameters defining how to convert.</param>
        /// <returns>HealthDeviceMeasurements object.</returns>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            // Always returns null, the same value the other converters return for data too short
            // to parse.
            return null;
        }
    }
}
