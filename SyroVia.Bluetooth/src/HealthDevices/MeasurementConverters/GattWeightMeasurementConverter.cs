using System;
using System.Collections.Generic;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Converts gatt weight measurement to HealthDeviceMeasurement object.
    /// </summary>
    public class GattWeightMeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// Initializes a new instance of the GattWeightMeasurementConverter class.
        /// </summary>
        public GattWeightMeasurementConverter()
        {
        }

        /// <summary>
        /// Convert weight measurement to HealthDeviceMeasurement.
        /// </summary>
        /// <param name="data">Weight measurement data to convert.</param>
        /// <param name="parameters">Parameters defining how to convert.</param>
        /// <returns>HealthDeviceMeasurement object.</returns>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            // Three bytes cover the flags byte and the two-byte weight read below.
            if (data.Length < 3)
            {
                return null;
            }

            var measurements = new HealthDeviceMeasurements(false);

            try
            {
                float weightKg;
                // Bit 0 clear reads bytes 1 and 2 at 0.005 kg per step; for example 14000 gives 70
                // kg.
                if ((data[0] & 0x01) == 0)
                {
                    weightKg = BitConverter.ToUInt16(data, 1) * 0.005f;
                }
                else
                {
                    // Bit 0 set reads the same bytes 1 and 2, at 0.01 lb per step.
                    float weightLb = BitConverter.ToUInt16(data, 1) * 0.01f;
                    // Pounds are always converted, so the result is in kilograms either way; for
                    // example 154.32 lb / 2.2046 = 70 kg.
                    weightKg = weightLb / 2.2046f;
                }

                measurements.Add(
                    new HealthDeviceMeasurement(
                        GattWeightMeasurementNames.HealthDeviceMeasurementsWeightMeasurementName,
                        weightKg,
                        GattWeightMeasurementNames.HealthDeviceMeasurementsKiloGramUnit));
            }
            catch (Exception ex)
            {
                measurements.Add(
                    new HealthDeviceMeasurement(
                        GattWeightMeasurementNames.HealthDeviceMeasurementsMeasurementEndMeasurementName,
                        GattWeightMeasurementNames.HealthDeviceMeasurementsErrorConversionStatusName,
                        string.Empty));
                LogService.Error("Unable to convert data to gatt weight measurement : " + ex.Message, ex);
            }

            return measurements;
        }
    }
}
