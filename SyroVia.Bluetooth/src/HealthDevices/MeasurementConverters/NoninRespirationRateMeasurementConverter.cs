using System.Collections.Generic;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Class for a nonin respiration rate measuremnt converter.
    /// </summary>
    public class NoninRespirationRateMeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// Extracts the measurements details from the raw data for this specific device.
        /// </summary>
        /// <param name="data">Raw data from the device.</param>
        /// <param name="parameters">Optional parameters such as weight and dob for Nonin devices.</param>
        /// <returns>Device data.</returns>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            // Respiration rate package is always 5 bytes - 0x05 HRHi HRLo 0b0000000signal 0xRR.

            if (data.Length != 5)
            {
                // A packet of any other length gives null, not an empty result.
                return null;
            }

            HealthDeviceMeasurements device = new HealthDeviceMeasurements(false);

            try
            {
                if (data[0] == 0x05)
                {
                    // The heart rate is big-endian, high byte first, unlike the little-endian
                    // helpers.
                    int heartRate = (data[1] * 256) + data[2];
                    // Only bit 0 is kept as the signal flag, so it is 0 or 1.
                    int signalStrength = data[3] & 0x01;
                    int rate = data[4];

                    string message = $"Rate={rate} HR={heartRate} semi-quantative strength={signalStrength}";

                    LogService.Debug($"Nonin Respiration Rate Details: {message}");

                    // A rate of 127 means no measurements are added, so an empty result is
                    // returned.
                    if (rate != 127)
                    {
                        device.Add(new HealthDeviceMeasurement(LanguageResources.BreathingRate, rate, string.Empty));
                        device.Add(new HealthDeviceMeasurement(LanguageResources.HeartRate, heartRate, string.Empty));
                        device.Add(new HealthDeviceMeasurement(LanguageResources.SignalStrength, signalStrength, string.Empty));
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogService.Error($"Nonin Respiration Rate Error: {ex.Message}", ex);

                device.Add(new HealthDeviceMeasurement(LanguageResources.ErrorCode, LanguageResources.MalformedData, string.Empty));
            }

            return device;
        }
    }
}
