using System;
using System.Collections.Generic;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Converts koogeek temperature measurement to HealthDeviceMeasurements object.
    /// </summary>
    public class KoogeekTemperatureMeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// Initializes a new instance of the KoogeekTemperatureMeasurementConverter class.
        /// </summary>
        public KoogeekTemperatureMeasurementConverter()
        {
        }

        /// <summary>
        /// Convert temperature measurement to HealthDeviceMeasurements.
        /// </summary>
        /// <param name="data">Temperature measurement data to convert.</param>
        /// <param name="parameters">Parameters defining how to convert.</param>
        /// <returns>HealthDeviceMeasurements object.</returns>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            // With the timestamp flag, thirteen bytes reach the type byte at offset 12; without it,
            // five bytes hold the flags and value, and a sixth holds the type byte at offset 5.
            if (data.Length < 1 || data.Length < (((data[0] & 0x02) == 0x02) ? 13 : (((data[0] & 0x04) == 0x04) ? 6 : 5)))
            {
                return null;
            }

            var measurements = new HealthDeviceMeasurements(false);

            try
            {
                // read flags field
                byte flags = data[0];

                // get temperature measured value data
                string temperatureUnitName = KoogeekTemperatureMeasurementNames.HealthDeviceMeasurementsCelsiusUnit;
                if ((flags & 0x01) == 0x01)
                {
                    temperatureUnitName = KoogeekTemperatureMeasurementNames.HealthDeviceMeasurementsFahrenheitUnit;
                }

                int index;
                // Fixed-point value in hundredths, not an IEEE 11073 FLOAT; for example 0x7A 0x0E
                // gives (122 + 14 * 256) / 100 = 36.58.
                float temperature = (data[1] + (data[2] * 256)) / 100.0f;

                measurements.Add(
                    new HealthDeviceMeasurement(
                        KoogeekTemperatureMeasurementNames.HealthDeviceMeasurementsTemperatureMeasurementName,
                        temperature,
                        temperatureUnitName));

                // The type byte offset is fixed: 5 without a timestamp, or 12 when the timestamp
                // flag adds seven bytes.
                index = 5;
                if ((flags & 0x02) == 0x02)
                {
                    index = 12;
                }

                // check if measurement has temperature type
                if ((flags & 0x04) == 0x04)
                {
                    string temperatureTypeString = MeasurementConverterHelper.TemperatureLocationName(data[index]);
                    measurements.Add(new HealthDeviceMeasurement(
                        KoogeekTemperatureMeasurementNames.HealthDeviceMeasurementsTemperatureTypeMeasurementName,
                        temperatureTypeString,
                        string.Empty));
                }
            }
            catch (Exception ex)
            {
                measurements.Add(new HealthDeviceMeasurement(
                    KoogeekTemperatureMeasurementNames.HealthDeviceMeasurementsMeasurementEndMeasurementName,
                    KoogeekTemperatureMeasurementNames.HealthDeviceMeasurementsErrorConversionStatusName,
                    string.Empty));
                LogService.Error("Unable to convert data to KoogeekTemperatureMeasurementConverter : " + ex.Message, ex);
            }

            return measurements;
        }
    }
}
