/*
 * Parses one temperature record, a flags byte, a four-byte IEEE-11073 FLOAT value and optional
 * timestamp and temperature-type fields, into a fresh list of named measurements. No state is kept
 * between calls. Any exception during parsing is logged and closes the list with an error entry.
 */
using System;
using System.Collections.Generic;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Converts gatt temperature measurement to HealthDeviceMeasurements object.
    /// </summary>
    public class GattTemperatureMeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// Initializes a new instance of the GattTemperatureMeasurementConverter class.
        /// </summary>
        public GattTemperatureMeasurementConverter()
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
            // Inputs under three bytes return null.
            if (data.Length < 3)
            {
                return null;
            }

            int i;
            var measurements = new HealthDeviceMeasurements(false);

            try
            {
                i = 0;

                // read flags field
                byte flags = data[i++];

                // get temperature measured value data
                string temperatureUnitName = GattTemperatureMeasurementNames.HealthDeviceMeasurementsCelsiusUnit;
                // Bit 0 picks Fahrenheit; when it is clear the unit stays Celsius.
                if ((flags & 0x01) == 0x01)
                {
                    temperatureUnitName = GattTemperatureMeasurementNames.HealthDeviceMeasurementsFahrenheitUnit;
                }

                // The value is a four-byte FLOAT at offset 1; i then moves to 5, where the
                // optional fields begin.
                float temperature = MeasurementConverterHelper.ConvertFromIEEE11073FLOAT(data, i);
                measurements.Add(
                    new HealthDeviceMeasurement(
                        GattTemperatureMeasurementNames.HealthDeviceMeasurementsTemperatureMeasurementName,
                        temperature,
                        temperatureUnitName));
                i += 4;

                bool timeStampPresent = false;
                if ((flags & 0x02) == 0x02)
                {
                    timeStampPresent = true;
                }

                bool temperatureTypePresent = false;
                if ((flags & 0x04) == 0x04)
                {
                    temperatureTypePresent = true;
                }

                // check if measurement has any timestamp
                if (timeStampPresent)
                {
                    // Low byte plus 256 times high byte, read left to right: bytes 0x01 0x02 give
                    // 1 + 512 = 513.
                    ushort year = (ushort)(data[i++] + (256 * data[i++]));
                    ushort month = data[i++];
                    ushort day = data[i++];
                    ushort hour = data[i++];
                    ushort minute = data[i++];
                    ushort second = data[i++];
                    // The fields are not range-checked; any that DateTime rejects make it throw,
                    // and the catch appends the error entry after the temperature entry.
                    var dateTime = new DateTime(year, month, day, hour, minute, second);
                    measurements.Add(new HealthDeviceMeasurement(
                        GattTemperatureMeasurementNames.HealthDeviceMeasurementsTimeMeasurementName,
                        dateTime,
                        string.Empty));
                }

                // check if measurement has temperature type
                if (temperatureTypePresent)
                {
                    // The type byte is at offset 12 with the timestamp flag and at 5 without it.
                    string temperatureTypeString = MeasurementConverterHelper.TemperatureLocationName(data[i]);
                    measurements.Add(new HealthDeviceMeasurement(
                        GattTemperatureMeasurementNames.HealthDeviceMeasurementsTemperatureTypeMeasurementName,
                        temperatureTypeString,
                        string.Empty));
                }
            }
            catch (Exception ex)
            {
                // Entries added before the failure stay, and the end entry with the error status
                // follows them.
                measurements.Add(new HealthDeviceMeasurement(
                    GattTemperatureMeasurementNames.HealthDeviceMeasurementsMeasurementEndMeasurementName,
                    GattTemperatureMeasurementNames.HealthDeviceMeasurementsErrorConversionStatusName,
                    string.Empty));
                LogService.Error("Unable to convert data to GattTemperatureMeasurementConverter : " + ex.Message, ex);
            }

            return measurements;
        }
    }
}
