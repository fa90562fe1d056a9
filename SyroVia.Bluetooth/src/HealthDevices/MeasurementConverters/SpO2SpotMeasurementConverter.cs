/*
 * Decodes a PLX spot-check packet: flags in byte 0, SpO2 and pulse rate as SFLOATs at bytes 1 and
 * 3, and optional timestamp, PI and 24-bit fields selected by flag bits. Only SpO2 and pulse rate
 * become measurements; the other fields are only logged.
 */
using System;
using System.Collections.Generic;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Spo2 spot measurement converter.
    /// </summary>
    public class SpO2SpotMeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// Extracts the measurements details from the raw data for this specific device.
        /// </summary>
        /// <param name="data">Raw data from the device.</param>
        /// <param name="parameters">Optional parameters such as weight and dob for Nonin devices.</param>
        /// <returns>Device data.</returns>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            // http://developer.bluetooth.org/gatt/characteristics/Pages/CharacteristicViewer.aspx?u=org.bluetooth.characteristic.plx_spot_check_measurement.xml

            if (data.Length == 0 || data.Length >= 20)
            {
                // Empty packets, and packets of 20 bytes or more, return null.
                return null;
            }

            var device = new HealthDeviceMeasurements(false);

            try
            {
                var timeStamp = DateTime.MinValue;
                var index = 0;
                var pi = 0;
                var pres = 0;

                // Each optional field is read at a fixed offset (5, 12, 14 and 17), whatever other
                // flag bits are set.
                byte flags = data[index];

                var spo2PulseOximetry = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, 1);
                var pr = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, 3);

                if ((flags & 0x01) == 0x01)
                {
                    // The year is a little-endian 16-bit value at bytes 5-6, followed by one byte
                    // each for month through second. An out-of-range part, such as month 0, makes
                    // the DateTime constructor throw, and the catch below handles it.
                    timeStamp = new DateTime(BitConverter.ToInt16(data, 5), data[7], data[8], data[9], data[10], data[11]);
                }

                if ((flags & 0x02) == 0x02)
                {
                    // PI is a signed 16-bit little-endian value at bytes 12-13.
                    pi = BitConverter.ToInt16(data, 12);
                }

                if ((flags & 0x04) == 0x04)
                {
                    // The 24-bit field at offset 14 is read as three little-endian bytes.
                    pres = data[14] | (data[15] << 8) | (data[16] << 16); // 24-bit
                }

                if ((flags & 0x08) == 0x08)
                {
                    var deviceTimeStamp = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, 17);
                }

                device.Add(new HealthDeviceMeasurement(LanguageResources.Spo2, spo2PulseOximetry, LanguageResources.Percent));
                device.Add(new HealthDeviceMeasurement(LanguageResources.HeartRate, pr, LanguageResources.SensorMeasurementUnitPpm));

                LogService.Debug($"Nonin Spo2 Spot Details: Spo2={spo2PulseOximetry} HR={pr} TimeStamp={timeStamp} PI={pi} PRES={pres}");
            }
            catch (Exception ex)
            {
                // Any exception, including a read of a flagged field past a short packet, adds
                // MalformedData and no SpO2 or pulse measurement, since those are added last.
                device.Add(new HealthDeviceMeasurement(LanguageResources.ErrorCode, LanguageResources.MalformedData, string.Empty));
                LogService.Error($"Nonin Spo2 Content Error: {ex.Message}", ex);
            }

            return device;
        }
    }
}
