/*
 * Decodes a PLX continuous measurement packet: a flags byte, SpO2 and pulse rate as SFLOATs, then
 * optional fields whose presence is selected by flag bits. Only SpO2 and pulse rate become
 * measurements. PI and the 24-bit value are only logged, and any failure adds a MalformedData
 * error.
 */
using System;
using System.Collections.Generic;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Spo2 continuous measuremnt converter.
    /// </summary>
    public class SpO2ContinuousMeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// Extracts the measurements details from the raw data for this specific device.
        /// </summary>
        /// <param name="data">Raw data from the device.</param>
        /// <param name="parameters">Optional parameters such as weight and dob for Nonin devices.</param>
        /// <returns>Device data.</returns>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            // http://developer.bluetooth.org/gatt/characteristics/Pages/CharacteristicViewer.aspx?u=org.bluetooth.characteristic.plx_continuous_measurement.xml

            if (data.Length == 0 || data.Length >= 21)
            {
                // Empty packets, and packets of 21 bytes or more, give null rather than an empty
                // result.
                return null;
            }

            var device = new HealthDeviceMeasurements(false);

            try
            {
                int pi = 0;
                int pres = 0;
                // index points at the start of the field last read, so each following read first
                // adds 2.
                int index = 0;

                byte flags = data[index++];

                // Short packets don't throw here: the helper returns 0 when two bytes aren't
                // available, so a 1-byte packet reports 0 for both values.
                var spo2PulseOximetry = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, index);
                var pr = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, index += 2);

                if ((flags & 0x01) == 0x01)
                {
                    // These reads move index past the two fields so that PI and later offsets line
                    // up.
                    var spo2Pulse = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, index += 2);
                    var spo2Motion = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, index += 2);
                }

                if ((flags & 0x02) == 0x02)
                {
                    var spo2QualityIndicators = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, index += 2);
                    var spo2ProperMeasurement = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, index += 2);
                }

                if ((flags & 0x04) == 0x04)
                {
                    // PI's offset depends on the flags: 5 with no earlier optional fields, 9 with
                    // bit 0 set, and 13 with bits 0 and 1 set.
                    pi = BitConverter.ToInt16(data, index += 2);
                }

                if ((flags & 0x08) == 0x08)
                {
                    // Three bytes are read as a little-endian 24-bit value.
                    index += 2;
                    // For example, bytes 0x01 0x02 0x03 give 0x030201.
                    pres = data[index] | (data[index + 1] << 8) | (data[index + 2] << 16); // 24-bit
                }

                if ((flags & 0x10) == 0x10)
                {
                    // Device Timestamp
                    var deviceTimeStamp = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, index);
                }

                // With flags 0x00 and bytes 0x62 0x00 0x48 0x00, SpO2 is 98 and pulse is 72,
                // because both exponents are zero.
                device.Add(new HealthDeviceMeasurement(LanguageResources.Spo2, spo2PulseOximetry, LanguageResources.Percent));
                device.Add(new HealthDeviceMeasurement(LanguageResources.HeartRate, pr, LanguageResources.SensorMeasurementUnitPpm));

                LogService.Debug($"Nonin Spo2 Content Details: Spo2={spo2PulseOximetry} HR={pr} PI={pi} PRES={pres}");
            }
            catch (Exception ex)
            {
                // This catches index errors from BitConverter or from the 24-bit read when a
                // flagged field runs past the packet.
                device.Add(new HealthDeviceMeasurement(LanguageResources.ErrorCode, LanguageResources.MalformedData, string.Empty));
                LogService.Error($"Nonin Spo2 Content Error: {ex.Message}", ex);
            }

            return device;
        }
    }
}
