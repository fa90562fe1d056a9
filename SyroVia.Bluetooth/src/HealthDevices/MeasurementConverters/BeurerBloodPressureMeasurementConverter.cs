/*
 * Parses one blood pressure record into a list of named measurements and, across calls, keeps the
 * list for the newest timestamp seen. The record is a flags byte, three IEEE-11073 SFLOAT
 * pressures, then optional timestamp, pulse, user id and status fields. Convert reads them in that
 * fixed order with one moving index, so the offset of each optional field depends on which earlier
 * flags were set. After parsing, the three fields decide whether the new list is cached and
 * returned, swapped for the cached list, or returned without being stored. An exception during
 * parsing is logged and closes the list with an error entry instead of propagating.
 */
using System;
using System.Collections.Generic;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Converts guage beurer blood pressure monitor measurement to HealthDeviceMeasurements object.
    /// </summary>
    public class BeurerBloodPressureMeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// List built for the newest timestamp accepted so far; it is returned in place of later
        /// records whose timestamp is not newer.
        /// </summary>
        private HealthDeviceMeasurements _lastMeasurement;
        /// <summary>
        /// Newest valid timestamp accepted; starting at DateTime.MinValue makes any real timestamp
        /// compare as newer.
        /// </summary>
        private DateTime _lastMeasurementTimestamp;
        /// <summary>
        /// True until the first Convert call that gets past the length check, so that call's result
        /// is cached whatever its timestamp.
        /// </summary>
        private bool _isFirstMeasurement;

        /// <summary>
        /// Initializes a new instance of the BeurerBloodPressureMeasurementConverter class.
        /// </summary>
        public BeurerBloodPressureMeasurementConverter()
        {
            // Starting state: no cached list and the minimum timestamp, so the first parsed record
            // is stored.
            _lastMeasurement = null;
            _lastMeasurementTimestamp = DateTime.MinValue;
            _isFirstMeasurement = true;
        }


        /// <summary>
        /// Convert blood pressure monitor measurement to HealthDeviceMeasurements.
        /// </summary>
        /// <param name="data">Blood pressure monitor measurement data to convert.</param>
        /// <param name="parameters">Parameters defining how to convert.</param>
        /// <returns>HealthDeviceMeasurements object.</returns>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            // Seven bytes is the flags byte plus three two-byte SFLOAT pressures, the shortest
            // record; shorter input returns null and leaves the cached state untouched.
            if (data.Length < 7)
            {
                return null;
            }

            int i;
            string measurementStatusList;
            HealthDeviceMeasurements measurements;
            string logText;
            int unitFlag; // bit zero of flags field
            DateTime dateTime;
            // Set only when a valid timestamp is later than _lastMeasurementTimestamp; it decides
            // whether the new list replaces the cached one.
            bool isLastMeasurement = false;
            // Set for any valid timestamp, newer or not; with isLastMeasurement false it makes the
            // method hand back the cached list.
            bool hasTimestamp = false;

            measurements = new HealthDeviceMeasurements(true);

            try
            {
                i = 0;

                // read flags field
                byte flags = data[i++];

                // get systolic, diastolic, mean arterial pressure and unit flag
                unitFlag = flags & 0x01;
                // Bits 1 to 4 mark the optional fields, which follow in this order: timestamp,
                // pulse, user id, status; bit 0 picks kPa over mmHg for all three pressures.
                bool timeStampPresent = (flags & 0x02) > 0;
                bool pulsePresent = (flags & 0x04) > 0;
                bool userIdPresent = (flags & 0x08) > 0;
                bool measurementStatusPresent = (flags & 0x10) > 0;

                // Pressures sit at offsets 1, 3 and 5; the pre-increments move i two bytes before
                // each later read, and the i += 2 after them leaves i at 7, where the first
                // optional field starts.
                float systolic = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, i);
                float diastolic = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, i += 2);
                float meanArterialPressure = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, i += 2);
                i += 2;

                logText = $"Systolic: {systolic}, Diastolic: {diastolic}";
                // All three pressures share the unit from bit 0: 0 gives mmHg, 1 gives kPa.
                measurements.Add(
                    new HealthDeviceMeasurement(
                        BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsSystolicMeasurementName,
                        systolic,
                        unitFlag == 0
                            ? BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsMillimeterOfMercuryUnit
                            : BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsKiloPascalUnit));
                measurements.Add(
                    new HealthDeviceMeasurement(
                        BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsDiastolicMeasurementName,
                        diastolic,
                        unitFlag == 0
                            ? BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsMillimeterOfMercuryUnit
                            : BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsKiloPascalUnit));
                measurements.Add(
                    new HealthDeviceMeasurement(
                        BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsMeanArterialPressureMeasurementName,
                        meanArterialPressure,
                        unitFlag == 0
                            ? BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsMillimeterOfMercuryUnit
                            : BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsKiloPascalUnit));

                // check if measurement has any timestamp
                if (timeStampPresent)
                {
                    // The timestamp takes seven bytes: a two-byte year, then month, day, hour,
                    // minute and second. Array initializers run left to right, so the year's first
                    // byte is the lower offset, and i moves past all seven even if the values are
                    // rejected below.
                    short year = BitConverter.ToInt16(new[] { data[i++], data[i++] }, 0);
                    ushort month = data[i++];
                    ushort day = data[i++];
                    ushort hour = data[i++];
                    ushort minute = data[i++];
                    ushort second = data[i++];
                    // Values outside these bounds drop the time entry and leave hasTimestamp
                    // false; a zero month or day, or a day past the end of its month, passes this
                    // check and makes the DateTime constructor throw, which sends control to the
                    // catch.
                    if (month <= 12 && day <= 31 && hour <= 23 && minute <= 59 && second <= 59)
                    {
                        dateTime = new DateTime(year, month, day, hour, minute, second);
                        hasTimestamp = true;
                        measurements.Add(new HealthDeviceMeasurement(
                            BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsTimeMeasurementName,
                            dateTime,
                            string.Empty));
                        logText += $", Time: {dateTime}";
                        // Strictly later only: a record resent with the same timestamp is not
                        // newer, so it gets the cached list instead of replacing it.
                        if (dateTime > _lastMeasurementTimestamp)
                        {
                            isLastMeasurement = true;
                            _lastMeasurementTimestamp = dateTime;
                        }
                    }
                }

                // check if measurement has any pulse
                if (pulsePresent)
                {
                    // Pulse is one SFLOAT; with flags 0x04 it starts at offset 7, with 0x06 at
                    // offset 14 because the timestamp comes first.
                    float pulse = MeasurementConverterHelper.ConvertFromIEEE11073SFLOAT(data, i);
                    i += 2;
                    logText += $", Pulse: {pulse}";
                    measurements.Add(new HealthDeviceMeasurement(
                        BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsPulseMeasurementName,
                        pulse,
                        BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsBeatPerMinuteUnit));
                }

                // check if measurement has any user id
                if (userIdPresent)
                {
                    // One byte whose offset depends on both the timestamp and pulse flags.
                    byte userId = data[i++];
                    logText += $", User Id: {userId}";
                    measurements.Add(new HealthDeviceMeasurement(
                        BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsUserIdMeasurementName,
                        userId,
                        string.Empty));
                }

                // check if measurement has any measurement status
                if (measurementStatusPresent)
                {
                    // Two-byte bit field; each set bit appends its name in bit order, so several
                    // conditions can share one string.
                    short measurmentStatus = BitConverter.ToInt16(new[] { data[i++], data[i++] }, 0);
                    measurementStatusList = string.Empty;
                    if ((measurmentStatus & 0x0001) > 0)
                    {
                        // Body Movement Detected
                        measurementStatusList += BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsBodyMovementDetectedStatusName;
                    }

                    if ((measurmentStatus & 0x0002) > 0)
                    {
                        // Cuff fit too loose
                        measurementStatusList += BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsCuffFitTooLooseStatusName;
                    }

                    if ((measurmentStatus & 0x0004) > 0)
                    {
                        // Irregular pulse detected
                        measurementStatusList += BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsIrregularPulseDetectedStatusName;
                    }

                    // Mask 0x0018 covers two bits; either one or both set appends the same
                    // pulse-range name once.
                    if ((measurmentStatus & 0x0018) > 0)
                    {
                        // Pulse not in range
                        measurementStatusList += BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsPulseRangeStatusTooMuchName;
                    }

                    if ((measurmentStatus & 0x0020) > 0)
                    {
                        // Improper Measurement Position
                        measurementStatusList += BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsImproperMeasurementPositionStatusName;
                    }

                    // Removes trailing spaces and commas from the joined names; with no known bits
                    // set the value is an empty string.
                    measurementStatusList = measurementStatusList.TrimEnd(' ', ',');
                    logText += $", Measurement Status: {measurementStatusList}";
                    measurements.Add(new HealthDeviceMeasurement(
                        BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsMeasurementStatusMeasurementName,
                        measurementStatusList,
                        string.Empty));
                }

                // Add empty measurement to indicate the end of measurement.
                measurements.Add(new HealthDeviceMeasurement(
                    BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsMeasurementEndMeasurementName,
                    string.Empty,
                    string.Empty));

                LogService.Debug("Beurer blood pressure: " + logText);
            }
            catch (Exception ex)
            {
                LogService.Error($"Unable to convert data {data} to BeurerBloodPressureMeasurementConverter : {ex.Message}", ex);
                // Entries added before the exception stay in the list, and this end entry carrying
                // the error status follows them.
                measurements.Add(new HealthDeviceMeasurement(
                    BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsMeasurementEndMeasurementName,
                    BeurerBloodPressureMeasurementNames.HealthDeviceMeasurementsErrorConversionStatusName,
                    string.Empty));
            }

            // The error result of a failed parse is stored only on the first call; later results
            // without a valid timestamp are returned as they are, not stored.
            if (_isFirstMeasurement || isLastMeasurement)
            {
                // Trace: records stamped 10:00, 09:00, then 11:00 return the 10:00 list, the
                // cached 10:00 list again, then the 11:00 list, which replaces the cache.
                _lastMeasurement = measurements;
                _isFirstMeasurement = false;
            }
            else if (hasTimestamp)
            {
                // A valid timestamp that is not newer swaps the fresh list for the cached one, so
                // older or repeated records are never handed out.
                measurements = _lastMeasurement;
            }

            return measurements;
        }
    }
}
