/*
 * Parses one temperature record, a flags byte, a four-byte IEEE-11073 FLOAT value and optional
 * timestamp and temperature-type fields, into a list of named measurements. Convert reads the
 * fields in that order with a moving index, so the type byte's offset depends on the timestamp
 * flag. Across calls it keeps the list for the newest valid timestamp, and it hands back that
 * cached list for records whose timestamp is not newer. An exception during parsing is logged and
 * closes the list with an error entry.
 */
using System;
using System.Collections.Generic;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Converts beurer temperature measurement to HealthDeviceMeasurements object.
    /// </summary>
    public class BeurerTemperatureMeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// List for the newest timestamp accepted; returned in place of records whose timestamp is
        /// not newer.
        /// </summary>
        private HealthDeviceMeasurements _lastMeasurement;
        /// <summary>
        /// Newest valid timestamp seen; DateTime.MinValue lets any real timestamp count as newer.
        /// </summary>
        private DateTime _lastMeasurementTimestamp;
        /// <summary>
        /// True until the first call that passes the length check, so that call's result is cached
        /// whatever it holds.
        /// </summary>
        private bool _isFirstMeasurement;


        /// <summary>
        /// Initializes a new instance of the BeurerTemperatureMeasurementConverter class.
        /// </summary>
        public BeurerTemperatureMeasurementConverter()
        {
            _lastMeasurement = null;
            _lastMeasurementTimestamp = DateTime.MinValue;
            _isFirstMeasurement = true;
        }

        /// <summary>
        /// Convert temperature measurement to HealthDeviceMeasurements.
        /// </summary>
        /// <param name="data">Temperature measurement data to convert.</param>
        /// <param name="parameters">Parameters defining how to convert.</param>
        /// <returns>HealthDeviceMeasurements object.</returns>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            // Inputs under three bytes return null without touching the cached state.
            if (data.Length < 3)
            {
                return null;
            }

            int i;
            HealthDeviceMeasurements measurements;
            string logText;
            DateTime dateTime;
            bool isLastMeasurement = false;
            bool hasTimestamp = false;

            measurements = new HealthDeviceMeasurements(true);

            try
            {
                i = 0;

                // read flags field
                byte flags = data[i++];

                // get temperature measured value data
                string temperatureUnitName = BeurerTemperatureMeasurementNames.HealthDeviceMeasurementsCelsiusUnit;
                // Bit 0 picks Fahrenheit; when it is clear the unit stays Celsius.
                if ((flags & 0x01) == 0x01)
                {
                    temperatureUnitName = BeurerTemperatureMeasurementNames.HealthDeviceMeasurementsFahrenheitUnit;
                }

                // The value is a four-byte FLOAT at offset 1; i is set to 5 afterwards, where the
                // optional fields begin.
                float temperature = MeasurementConverterHelper.ConvertFromIEEE11073FLOAT(data, i);
                measurements.Add(
                    new HealthDeviceMeasurement(
                        BeurerTemperatureMeasurementNames.HealthDeviceMeasurementsTemperatureMeasurementName,
                        temperature,
                        temperatureUnitName));
                logText = $"Temperature: {temperature}";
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
                    // Out-of-range values drop the time entry and leave hasTimestamp false; a zero
                    // month or day passes here and makes the DateTime constructor throw, which
                    // sends control to the catch.
                    if (month <= 12 && day <= 31 && hour <= 23 && minute <= 59 && second <= 59)
                    {
                        dateTime = new DateTime(year, month, day, hour, minute, second);
                        hasTimestamp = true;
                        measurements.Add(new HealthDeviceMeasurement(
                            BeurerTemperatureMeasurementNames.HealthDeviceMeasurementsTimeMeasurementName,
                            dateTime,
                            string.Empty));
                        logText += $", Time: {dateTime}";
                        // Strictly later only, so a resent record with the same timestamp gets the
                        // cached list.
                        if (dateTime > _lastMeasurementTimestamp)
                        {
                            isLastMeasurement = true;
                            _lastMeasurementTimestamp = dateTime;
                        }
                    }
                }

                // check if measurement has temperature type
                if (temperatureTypePresent)
                {
                    // The type byte is at offset 12 with the timestamp flag and at 5 without it; i
                    // is not advanced because nothing is read after it.
                    string temperatureTypeString = MeasurementConverterHelper.TemperatureLocationName(data[i]);
                    measurements.Add(new HealthDeviceMeasurement(
                        BeurerTemperatureMeasurementNames.HealthDeviceMeasurementsTemperatureTypeMeasurementName,
                        temperatureTypeString,
                        string.Empty));
                    logText += $", Temperature type: {temperatureTypeString}";
                }

                LogService.Debug("Beurer temperature: " + logText);
            }
            catch (Exception ex)
            {
                LogService.Error($"Unable to convert data {data} to BeurerTemperatureMeasurementConverter : {ex.Message}", ex);
                measurements.Add(new HealthDeviceMeasurement(
                    BeurerTemperatureMeasurementNames.HealthDeviceMeasurementsMeasurementEndMeasurementName,
                    BeurerTemperatureMeasurementNames.HealthDeviceMeasurementsErrorConversionStatusName,
                    string.Empty));
            }

            // The error result of a failed parse is stored only on the first call; later results
            // without a valid timestamp are returned as they are, not stored.
            if (_isFirstMeasurement || isLastMeasurement)
            {
                // Trace: records stamped 10:00, 09:00, then 11:00 return the 10:00 list, the
                // cached 10:00 list, then the 11:00 list, which becomes the new cache.
                _lastMeasurement = measurements;
                _isFirstMeasurement = false;
            }
            else if (hasTimestamp)
            {
                // A valid but not newer timestamp replaces the fresh list with the cached one.
                measurements = _lastMeasurement;
            }

            return measurements;
        }
    }
}
