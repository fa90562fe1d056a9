/*
 * Parses one frame from a blood pressure monitor. A frame must start with the header bytes 0xAA
 * 0x55, and bytes 2 to 4 then pick one of four frame kinds: a stored-row count, a live reading, an
 * in-progress measuring result, or a check-code report. Each recognized kind appends its own
 * entries to a fresh collection. No field is kept between calls, so every frame is decoded alone
 * and call order does not matter. Frames of five bytes or fewer return null. Any exception while
 * reading is logged and turned into an end marker that carries the error status name.
 */
using System;
using System.Collections.Generic;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Converts gauge creative medical blood pressure monitor measurement to HealthDeviceMeasurements object.
    /// </summary>
    public class CreativeMedicalBloodPressureMeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// Initializes a new instance of the CreativeMedicalBloodPressureMeasurementConverter class.
        /// </summary>
        public CreativeMedicalBloodPressureMeasurementConverter()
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
            // At least six bytes are required, yet the branches below read up to byte 9; shorter
            // frames throw and reach the catch block.
            if (data.Length <= 5)
            {
                // Callers must test for null here separately from the empty collection that an
                // unrecognized frame yields.
                return null;
            }

            // A frame without the 0xAA 0x55 header or with an unmatched command comes back as an
            // empty collection, not null.
            var measurements = new HealthDeviceMeasurements(false);

            // Every index below is read without a length check, so the try block is what guards
            // short frames; for example, a six-byte history frame throws when it reads data[6].
            try
            {
                // The header is not stripped, so every offset below counts from the first header
                // byte, and the command triplet starts at byte 2.
                if (data[0] == 0xAA && data[1] == 0x55) 
                {
                    // return history
                    if (data[2] == 0x42 && data[3] == 0x04 && data[4] == 0x01)
                    {
                        // The count is twelve bits, the low nibble of byte 5 followed by byte 6;
                        // for example 0x01 0x2C gives 1 * 256 + 44 = 300.
                        int lineNumber = ((data[5] & 0x0F) * 256) + data[6];
                        // Bit 4 of byte 5 is a separate one-bit flag, so it is masked out of the
                        // count above.
                        int eepromError = (data[5] & 0x10) >> 4;
                        // The EEPROM flag goes to the log only; the collection receives just the
                        // row count.
                        var logText = $"Total number of correct data rows: {lineNumber}, EEPROM read and write error: {eepromError}";
                        LogService.Debug("Blood pressure: " + logText);
                        // A history frame yields this single entry and no end marker, unlike the
                        // live and check frames.
                        measurements.Add(new HealthDeviceMeasurement(
                            CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsDataIndexMeasurementName,
                            lineNumber,
                            string.Empty));
                    }
                    // return current live data
                    else if (data[2] == 0x43 && data[3] == 0x07 && data[4] == 0x01)
                    {
                        // Systolic takes seven bits of byte 5 as the high byte, because its top
                        // bit is the pulse-change flag read below.
                        int systolic = ((data[5] & 0x7F) * 256) + data[6];
                        // Mean arterial pressure, diastolic and pulse are each one byte, so their
                        // range is 0 to 255 with no scaling.
                        int meanArterialPressure = data[7];
                        int diastolic = data[8];
                        int pulse = data[9];
                        // For example, byte 5 = 0x80 with byte 6 = 0x78 gives a systolic value of
                        // 0 * 256 + 120 = 120 and a pulse change of 1.
                        int pulseChange = (data[5] & 0x80) >> 7;
                        var logText = $"Systolic: {systolic}, Diastolic: {diastolic}, Pulse: {pulse}, Mean arterial pressure: {meanArterialPressure}, Pulse Change: {pulseChange}";
                        LogService.Debug("Blood pressure: " + logText);

                        // Entry names come from the shared BloodPressureMeasurementNames table and
                        // units from this device's table, so consumers that look entries up by
                        // name see the same keys as for other blood pressure devices.
                        measurements.Add(new HealthDeviceMeasurement(
                            BloodPressureMeasurementNames.HealthDeviceMeasurementsSystolicMeasurementName,
                            systolic,
                            CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsMillimeterOfMercuryUnit));
                        measurements.Add(new HealthDeviceMeasurement(
                            BloodPressureMeasurementNames.HealthDeviceMeasurementsDiastolicMeasurementName,
                            diastolic,
                            CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsMillimeterOfMercuryUnit));
                        measurements.Add(new HealthDeviceMeasurement(
                            BloodPressureMeasurementNames.HealthDeviceMeasurementsPulseMeasurementName,
                            pulse,
                            CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsBeatPerMinuteUnit));
                        // Mean arterial pressure is added with no unit, unlike systolic and
                        // diastolic.
                        measurements.Add(new HealthDeviceMeasurement(
                            BloodPressureMeasurementNames.HealthDeviceMeasurementsMeanArterialPressureMeasurementName,
                            meanArterialPressure,
                            string.Empty));
                        // Pulse change is stored as the integer 0 or 1, not as a bool.
                        measurements.Add(new HealthDeviceMeasurement(
                            CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsPulseChangeMeasurementName,
                            pulseChange,
                            string.Empty));
                        // The empty end marker closes the live reading, so a consumer can tell
                        // that the group of values is complete.
                        measurements.Add(new HealthDeviceMeasurement(
                            CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsMeasurementEndMeasurementName,
                            string.Empty,
                            string.Empty));
                    }
                    // measuring
                    else if (data[2] == 0x53 && data[3] == 0x07 && data[4] == 0x01)
                    {
                        // The data type byte is passed on raw, with no mapping to a name.
                        int typeOfData = data[5];
                        // Reads two bytes in host byte order, little-endian on common hosts.
                        int measuringTime = BitConverter.ToInt16(data, 6);
                        // Systolic here is a single byte, so it ranges from 0 to 255, unlike the
                        // fifteen-bit systolic of the live frame.
                        int systolic = data[8];
                        // Only the low six bits carry result flags, and the else-if chain keeps
                        // only the lowest set bit, so 0x06 yields the low status alone.
                        int measurementFinalResult = data[9] & 0x3F;
                        // If none of the six low bits is set, the string stays empty, and the
                        // status entry below is still added with that empty value.
                        string measurementFinalResultString = string.Empty;
                        if ((measurementFinalResult & 0x01) == 0x01)
                        {
                            measurementFinalResultString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsNormalMeasurementStatusName;
                        }
                        else if ((measurementFinalResult & 0x02) == 0x02)
                        {
                            measurementFinalResultString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsLowMeasurementStatusName;
                        }
                        else if ((measurementFinalResult & 0x04) == 0x04)
                        {
                            measurementFinalResultString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsHighMeasurementStatusName;
                        }
                        else if ((measurementFinalResult & 0x08) == 0x08)
                        {
                            measurementFinalResultString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsPreHighMeasurementStatusName;
                        }
                        else if ((measurementFinalResult & 0x10) == 0x10)
                        {
                            measurementFinalResultString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsTooHighMeasurementStatusName;
                        }
                        else if ((measurementFinalResult & 0x20) == 0x20)
                        {
                            measurementFinalResultString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsAbnormalMeasurementStatusName;
                        }

                        // The measuring frame adds four entries and no end marker, so this frame
                        // is not marked as complete.
                        measurements.Add(new HealthDeviceMeasurement(
                            CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsDataTypeMeasurementName,
                            typeOfData,
                            string.Empty));
                        measurements.Add(new HealthDeviceMeasurement(
                            CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsMeasuringTimeMeasurementName,
                            measuringTime,
                            string.Empty));
                        measurements.Add(new HealthDeviceMeasurement(
                            BloodPressureMeasurementNames.HealthDeviceMeasurementsSystolicMeasurementName,
                            systolic,
                            CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsMillimeterOfMercuryUnit));
                        measurements.Add(new HealthDeviceMeasurement(
                            BloodPressureMeasurementNames.HealthDeviceMeasurementsMeasurementStatusMeasurementName,
                            measurementFinalResultString,
                            string.Empty));

                        // The raw masked result number is logged, not the status name chosen
                        // above.
                        LogService.Debug($"Latest data, {typeOfData}, Time during measurement: {measuringTime}, Systolic pressure the end result: {systolic}, User measurement end result: {measurementFinalResult}");
                    }
                    // battery request
                    else if (data[2] == 0x43 && data[3] == 0x03 && data[4] == 0x02)
                    {
                        // The top bit of byte 5 chooses which code table applies to the low seven
                        // bits.
                        int checkStatus = (data[5] & 0x80) >> 7;
                        // For example, 0x83 gives table 1 and code 3, which maps to the low-normal
                        // name in the second switch, while 0x03 gives table 0 and code 3, which
                        // maps to the BVCL name.
                        int check = data[5] & 0x7F;
                        string checkString = string.Empty;
                        if (checkStatus == 0)
                        {
                            // An unlisted code leaves checkString empty, and the end marker still
                            // carries that empty value.
                            switch (check)
                            {
                                // Code 0x00 is listed only under table 0; under the other table,
                                // code 0 leaves the string empty.
                                case 0x00:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsBatteryPowerLowNormalStatusName;
                                    break;
                                case 0x01:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsBatteryPowerBSSLStatusName;
                                    break;
                                case 0x02:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsBatteryPowerBSGLStatusName;
                                    break;
                                case 0x03:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsBatteryPowerBVCLStatusName;
                                    break;
                                case 0x04:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsBatteryPowerBPGLStatusName;
                                    break;
                            }
                        }
                        else
                        {
                            // Under this table the same codes map to different names than under
                            // the table above, so the two switches must not be merged.
                            switch (check)
                            {
                                // This table covers codes 0x01 to 0x0C only; code 0 and codes 13
                                // to 127 leave the string empty.
                                case 0x01:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsBatteryPowerBSSLStatusName;
                                    break;
                                case 0x02:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsBatteryPowerBVCLStatusName;
                                    break;
                                case 0x03:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsBatteryPowerLowNormalStatusName;
                                    break;
                                case 0x04:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsBatteryPowerBPGLStatusName;
                                    break;
                                case 0x05:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsBatteryPowerBSGLStatusName;
                                    break;
                                case 0x06:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsBatteryPowerVolatge55VStatusName;
                                    break;
                                case 0x07:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsPressureSensorStatusName;
                                    break;
                                case 0x08:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsCuffPressureStatusName;
                                    break;
                                case 0x09:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsIrregularHeartBeatStatusName;
                                    break;
                                case 0x0A:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsMeasurementTimeOut90SStatusName;
                                    break;
                                case 0x0B:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsMeasurementTimeOut150SStatusName;
                                    break;
                                case 0x0C:
                                    checkString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsDeflationTimeOutStatusName;
                                    break;
                            }
                        }

                        // Only the resolved name is logged, so an unlisted code logs an empty
                        // string and its raw value is lost.
                        LogService.Debug("Blood pressure: " + checkString);

                        // The check result travels as the end marker's value rather than as a
                        // separate entry, so this frame yields exactly one entry.
                        measurements.Add(new HealthDeviceMeasurement(
                            CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsMeasurementEndMeasurementName,
                            checkString,
                            string.Empty));
                    }
                }
            }
            catch (Exception ex)
            {
                // The message logs only the exception text, not the frame bytes, so the input
                // cannot be recovered from this log line.
                LogService.Error("Unable to convert data to BloodPressureMeasurementConverter : " + ex.Message, ex);
                // The error marker uses the shared BloodPressureMeasurementNames table, so
                // consumers detect conversion failures by the same name and value as for other
                // blood pressure converters.
                measurements.Add(new HealthDeviceMeasurement(
                    BloodPressureMeasurementNames.HealthDeviceMeasurementsMeasurementEndMeasurementName,
                    BloodPressureMeasurementNames.HealthDeviceMeasurementsErrorConversionStatusName,
                    string.Empty));
            }

            // The caller gets the filled collection for a recognized frame, an empty one for an
            // unknown header or command, or an error end marker after an exception.
            return measurements;
        }
    }
}
