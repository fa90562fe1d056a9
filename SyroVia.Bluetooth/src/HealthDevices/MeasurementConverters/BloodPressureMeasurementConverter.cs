/*
 * Parses one blood pressure record, a flags byte, three IEEE-11073 SFLOAT pressures, then optional
 * timestamp, pulse, user id and status fields, into a fresh list of named measurements. Fields are
 * read in that fixed order with one moving index, so each optional field's offset depends on which
 * earlier flags were set. No state is kept between calls, and on success the list ends with an
 * empty end entry. Any exception is logged and closes the list with an error entry instead of
 * propagating.
 */
using System;
using System.Collections.Generic;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Converts gauge blood pressure monitor measurement to HealthDeviceMeasurements object.
    /// </summary>
    public class BloodPressureMeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// Initializes a new instance of the BloodPressureMeasurementConverter class.
        /// </summary>
        public BloodPressureMeasurementConverter()
        {
        }

        /// <summary>
        /// Convert blood pressure monitor measurement to HealthDeviceMeasurements.
        /// </summary>
        /// <param name="data">Blood pressure monitor measurement data to convert.</param>
        /// <param name="parameters">Parameters defining how to convert.</param>
        /// <returns>HealthDeviceMeasurements object.</returns>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            // Seven bytes is the flags byte plus three two-byte pressures, the shortest record;
            // shorter input returns null.
            if (data.Length < 7)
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

                // get systolic, diastolic, mean arterial pressure and unit flag
                int unitFlag = flags & 0x01;
                // Bits 1 to 4 mark the optional fields in read order: timestamp, pulse, user id,
                // status; bit 0 picks kPa over mmHg.
                bool timeStampPresent = (flags & 0x02) > 0;
                bool pulsePresent = (flags & 0x04) > 0;
                bool userIdPresent = (flags & 0x08) > 0;
                bool measurementStatusPresent = (flags & 0x10) > 0;

                // Pressures sit at offsets 1, 3 and 5; the pre-increments move i before each later
                // read, and the i += 2 after them leaves i at 7.
                float systolic = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, i);
                float diastolic = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, i += 2);
                float meanArterialPressure = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, i += 2);
                i += 2;

                string logText = $"Systolic: {systolic}, Diastolic: {diastolic}";
                // All three pressures share the unit from bit 0: 0 gives mmHg, 1 gives kPa.
                measurements.Add(
                    new HealthDeviceMeasurement(
                        BloodPressureMeasurementNames.HealthDeviceMeasurementsSystolicMeasurementName,
                        systolic,
                        unitFlag == 0
                            ? BloodPressureMeasurementNames.HealthDeviceMeasurementsMillimeterOfMercuryUnit
                            : BloodPressureMeasurementNames.HealthDeviceMeasurementsKiloPascalUnit));
                measurements.Add(
                    new HealthDeviceMeasurement(
                        BloodPressureMeasurementNames.HealthDeviceMeasurementsDiastolicMeasurementName,
                        diastolic,
                        unitFlag == 0
                            ? BloodPressureMeasurementNames.HealthDeviceMeasurementsMillimeterOfMercuryUnit
                            : BloodPressureMeasurementNames.HealthDeviceMeasurementsKiloPascalUnit));
                measurements.Add(
                    new HealthDeviceMeasurement(
                        BloodPressureMeasurementNames.HealthDeviceMeasurementsMeanArterialPressureMeasurementName,
                        meanArterialPressure,
                        unitFlag == 0
                            ? BloodPressureMeasurementNames.HealthDeviceMeasurementsMillimeterOfMercuryUnit
                            : BloodPressureMeasurementNames.HealthDeviceMeasurementsKiloPascalUnit));

                // check if measurement has any timestamp
                if (timeStampPresent)
                {
                    // Seven bytes: a two-byte year, then month, day, hour, minute and second, read
                    // left to right so the year's first byte is the lower offset.
                    short year = BitConverter.ToInt16(new[] { data[i++], data[i++] }, 0);
                    ushort month = data[i++];
                    ushort day = data[i++];
                    ushort hour = data[i++];
                    ushort minute = data[i++];
                    ushort second = data[i++];
                    // The values are not range-checked here; any that DateTime rejects make it
                    // throw, and the catch appends the error entry after the pressures already
                    // added.
                    var dateTime = new DateTime(year, month, day, hour, minute, second);
                    measurements.Add(new HealthDeviceMeasurement(
                        BloodPressureMeasurementNames.HealthDeviceMeasurementsTimeMeasurementName,
                        dateTime,
                        string.Empty));
                    logText += $", Time: {dateTime}";
                }

                // check if measurement has any pulse
                if (pulsePresent)
                {
                    // One SFLOAT: offset 7 with flags 0x04, offset 14 with 0x06 because the
                    // timestamp comes first.
                    float pulse = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, i);
                    i += 2;
                    logText += $", Pulse: {pulse}";
                    measurements.Add(new HealthDeviceMeasurement(
                        BloodPressureMeasurementNames.HealthDeviceMeasurementsPulseMeasurementName,
                        pulse,
                        BloodPressureMeasurementNames.HealthDeviceMeasurementsBeatPerMinuteUnit));
                }

                // check if measurement has any user id
                if (userIdPresent)
                {
                    // One byte whose offset depends on both the timestamp and pulse flags.
                    byte userId = data[i++];
                    logText += $", User Id: {userId}";
                    measurements.Add(new HealthDeviceMeasurement(
                        BloodPressureMeasurementNames.HealthDeviceMeasurementsUserIdMeasurementName,
                        userId,
                        string.Empty));
                }

                // check if measurement has any measurement status
                if (measurementStatusPresent)
                {
                    // Two-byte bit field; each set bit appends its name in bit order, so several
                    // conditions can appear together.
                    short measurmentStatus = BitConverter.ToInt16(new[] { data[i++], data[i++] }, 0);
                    string measurementStatusList = string.Empty;
                    if ((measurmentStatus & 0x0001) > 0)
                    {
                        // Body Movement Detected
                        measurementStatusList += BloodPressureMeasurementNames.HealthDeviceMeasurementsBodyMovementDetectedStatusName;
                    }

                    if ((measurmentStatus & 0x0002) > 0)
                    {
                        // Cuff fit too loose
                        measurementStatusList += BloodPressureMeasurementNames.HealthDeviceMeasurementsCuffFitTooLooseStatusName;
                    }

                    if ((measurmentStatus & 0x0004) > 0)
                    {
                        // Irregular pulse detected
                        measurementStatusList += BloodPressureMeasurementNames.HealthDeviceMeasurementsIrregularPulseDetectedStatusName;
                    }

                    // Mask 0x0018 covers two bits; either or both set appends the same name once.
                    if ((measurmentStatus & 0x0018) > 0)
                    {
                        // Pulse not in range
                        measurementStatusList += BloodPressureMeasurementNames.HealthDeviceMeasurementsPulseRangeStatusTooMuchName;
                    }

                    if ((measurmentStatus & 0x0020) > 0)
                    {
                        // Improper Measurement Position
                        measurementStatusList += BloodPressureMeasurementNames.HealthDeviceMeasurementsImproperMeasurementPositionStatusName;
                    }

                    // Removes trailing spaces and commas from the joined names; with no known bits
                    // set the value is an empty string.
                    measurementStatusList = measurementStatusList.TrimEnd(' ', ',');
                    logText += $", Measurement Status: {measurementStatusList}";
                    measurements.Add(new HealthDeviceMeasurement(
                        BloodPressureMeasurementNames.HealthDeviceMeasurementsMeasurementStatusMeasurementName,
                        measurementStatusList,
                        string.Empty));
                }

                // Add empty measurement to indicate the end of measurement.
                measurements.Add(new HealthDeviceMeasurement(
                    BloodPressureMeasurementNames.HealthDeviceMeasurementsMeasurementEndMeasurementName,
                    string.Empty,
                    string.Empty));

                LogService.Debug("Blood pressure: " + logText);
            }
            catch (Exception ex)
            {
                LogService.Error("Unable to convert data to BloodPressureMeasurementConverter : " + ex.Message, ex);
                // Entries added before the failure stay, and the end entry with the error status
                // follows them.
                measurements.Add(new HealthDeviceMeasurement(
                    BloodPressureMeasurementNames.HealthDeviceMeasurementsMeasurementEndMeasurementName,
                    BloodPressureMeasurementNames.HealthDeviceMeasurementsErrorConversionStatusName,
                    string.Empty));
            }

            // Every path past the length check returns a new list.
            return measurements;
        }
    }
}
