using System;
using System.Collections.Generic;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Weight reading measurement from a one by one device.
    /// </summary>
    public class OneByOneWeightMeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// Extracts the measurements details from the raw data for this specific device.
        /// </summary>
        /// <param name="data">Raw data from the device.</param>
        /// <param name="parameters">Optional parameters such as weight and dob for Nonin devices.</param>
        /// <returns>Device data.</returns>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            // Bytes 3 and 4 hold the weight, so at least 5 bytes are needed.
            if (data.Length < 5)
            {
                return null;
            }

            HealthDeviceMeasurements device = new HealthDeviceMeasurements(false);

            try
            {
                // The value is read little-endian in hundredths of a kilogram. For example, 0x1C,
                // 0x1B gives 6940 × 0.01 = 69.4 kg.
                float weight = ((ushort)BitConverter.ToUInt16(data, 3)) * 0.01f;

                device.Add(new HealthDeviceMeasurement(LanguageResources.Weight, weight, LanguageResources.Kilogram));
            }
            catch (Exception ex)
            {
                device.Add(new HealthDeviceMeasurement(LanguageResources.ErrorCode, LanguageResources.MalformedData, string.Empty));
                LogService.Error($"One By One Weight Error: {ex.Message}", ex);
            }

            return device;
        }
    }
}
