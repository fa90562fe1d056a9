/*
 * Rejects empty payloads and those of 24 bytes or more with null; any other length gets a list
 * with an SpO2 entry in percent and a pulse entry in beats per minute, named and united with the
 * CreativeMedical SpO2 names. The payload bytes are not read.
 */
using System;
using System.Collections.Generic;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Converts gauge Beurer SpO2 monitor measurement to HealthDeviceMeasurements object.
    /// </summary>
    public class BeurerSpO2MeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// Initializes a new instance of the BeurerSpO2MeasurementConverter class.
        /// </summary>
        public BeurerSpO2MeasurementConverter()
        {
        }

        /// <summary>
        /// Convert SpO2 measurement to HealthDeviceMeasurements.
        /// </summary>
        /// <param name="data">SpO2 measurement data to convert.</param>
        /// <param name="parameters">Parameters defining how to convert.</param>
        /// <returns>HealthDeviceMeasurements object.</returns>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            // Both bounds return null before any list is built; every length from 1 to 23 goes on
            // to produce a list.
            if (data.Length == 0 || data.Length >= 24)
            {
                return null;
            }

            var measurements = new HealthDeviceMeasurements(false);

            try
            {
                // Both locals start at zero and pass unchanged into the two entries and the debug
                // log.
                double weight = 0;
                double weightLb = 0;

                measurements.Add(
                    new HealthDeviceMeasurement(
                        CreativeMedicalSpO2MeasurementNames.HealthDeviceMeasurementsSpo2MeasurementName,
                        weight,
                        CreativeMedicalSpO2MeasurementNames.HealthDeviceMeasurementsPercentageUnit));
                measurements.Add(
                    new HealthDeviceMeasurement(
                        CreativeMedicalSpO2MeasurementNames.HealthDeviceMeasurementsPulseMeasurementName,
                        weightLb,
                        CreativeMedicalSpO2MeasurementNames.HealthDeviceMeasurementsBeatPerMinuteUnit));

                LogService.Debug($"Weight {weight} kg, Weight in lb {weightLb}");
            }
            catch (Exception ex)
            {
                // Any exception from the Add or log calls keeps the entries already added and
                // appends the end entry with the error status after them.
                measurements.Add(
                    new HealthDeviceMeasurement(
                        BeurerSpO2MeasurementNames.HealthDeviceMeasurementsMeasurementEndMeasurementName,
                        BeurerSpO2MeasurementNames.HealthDeviceMeasurementsErrorConversionStatusName,
                        string.Empty));
                LogService.Error("Unable to convert data to SpO2 measurement : " + ex.Message, ex);
            }

            // Returns the list with no state kept between calls.
            return measurements;
        }
    }
}
