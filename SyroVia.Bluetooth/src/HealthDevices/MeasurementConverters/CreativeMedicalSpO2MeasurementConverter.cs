/*
 * Reassembles framed oximeter messages from Bluetooth chunks and turns a complete 12-byte
 * measurement frame into named measurements. Each Convert call appends its bytes to a shared
 * buffer, then ExtractMessage consumes every complete frame in it and returns the last one whose
 * type byte is 0x01, leaving a partial frame buffered for the next call. Convert then accepts only
 * a 12-byte frame beginning AA 55 0F 08 01 and reads fixed offsets from it; anything else yields
 * an empty list. Because of the buffer, chunks from two streams passed to one instance mix
 * together.
 */
using System;
using System.Collections.Generic;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Converts gauge creative medical SpO2 monitor measurement to HealthDeviceMeasurements object.
    /// </summary>
    public class CreativeMedicalSpO2MeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// Receive buffer of bytes not yet consumed; it grows on each Convert call and shrinks as
        /// ExtractMessage removes frames or skips bytes.
        /// </summary>
        private readonly List<byte> data;

        /// <summary>
        /// Initializes a new instance of the CreativeMedicalSpO2MeasurementConverter class.
        /// </summary>
        public CreativeMedicalSpO2MeasurementConverter()
        {
            data = new List<byte>();
        }

        /// <summary>
        /// Convert SpO2 monitor measurement to HealthDeviceMeasurements.
        /// </summary>
        /// <param name="data">SpO2 monitor measurement data to convert.</param>
        /// <param name="parameters">Parameters defining how to convert.</param>
        /// <returns>HealthDeviceMeasurements object.</returns>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            byte[] message;
            var measurements = new HealthDeviceMeasurements(false);
            // Bytes are appended before extraction, so a frame split across calls completes once
            // its last chunk arrives.
            this.data.AddRange(data);
            message = ExtractMessage();
            // Twelve bytes means byte 3 was 8, since frame length is byte 3 plus 4; an empty
            // result or any other length returns an empty list.
            if (message.Length == 12)
            {
                try
                {
                    if (message[0] == 0xAA && message[1] == 0x55)
                    {
                        if (message[2] == 0x0F &&
                            message[3] == 0x08 &&
                            message[4] == 0x01)
                        {
                            int pulse = message[5];

                            // Offsets 6 and 7, read by BitConverter in host byte order.
                            int gh = BitConverter.ToInt16(message, 6);

                            int status = message[8];

                            // Low six bits of byte 9; the chain below tests them from bit 0
                            // upward, so only the lowest set bit chooses resultString, and none
                            // set leaves it empty.
                            int spo2 = message[9] & 0x3F;

                            int reliability = message[10] & 0x1F;
                            // After the mask reliability is 0 to 31; 31 gives 32.258064 × 3.1,
                            // about 100, and 10 gives about 32.26.
                            float picReliabilityFlP = 32.258064f * (0.1f * reliability);

                            string resultString = string.Empty;
                            if ((spo2 & 0x01) == 0x01)
                            {
                                resultString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsNormalMeasurementStatusName;
                            }
                            else if ((spo2 & 0x02) == 0x02)
                            {
                                resultString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsLowMeasurementStatusName;
                            }
                            else if ((spo2 & 0x04) == 0x04)
                            {
                                resultString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsHighMeasurementStatusName;
                            }
                            else if ((spo2 & 0x08) == 0x08)
                            {
                                resultString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsPreHighMeasurementStatusName;
                            }
                            else if ((spo2 & 0x10) == 0x10)
                            {
                                resultString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsTooHighMeasurementStatusName;
                            }
                            else if ((spo2 & 0x20) == 0x20)
                            {
                                resultString = CreativeMedicalBloodPressureMeasurementNames.HealthDeviceMeasurementsAbnormalMeasurementStatusName;
                            }
                            
                            measurements.Add(new HealthDeviceMeasurement(
                                CreativeMedicalSpO2MeasurementNames.HealthDeviceMeasurementsSpo2MeasurementName,
                                pulse,
                                CreativeMedicalSpO2MeasurementNames.HealthDeviceMeasurementsPercentageUnit));
                            measurements.Add(new HealthDeviceMeasurement(
                                CreativeMedicalSpO2MeasurementNames.HealthDeviceMeasurementsPulseMeasurementName,
                                gh,
                                CreativeMedicalSpO2MeasurementNames.HealthDeviceMeasurementsBeatPerMinuteUnit));
                            measurements.Add(new HealthDeviceMeasurement(
                                CreativeMedicalSpO2MeasurementNames.HealthDeviceMeasurementsStatusMeasurementName,
                                status,
                                CreativeMedicalSpO2MeasurementNames.HealthDeviceMeasurementsPercentageUnit));
                            measurements.Add(new HealthDeviceMeasurement(
                                BloodPressureMeasurementNames.HealthDeviceMeasurementsMeasurementStatusMeasurementName,
                                resultString,
                                string.Empty));
                            measurements.Add(new HealthDeviceMeasurement(
                                CreativeMedicalSpO2MeasurementNames.HealthDeviceMeasurementsReliabilityMeasurementName,
                                picReliabilityFlP,
                                CreativeMedicalSpO2MeasurementNames.HealthDeviceMeasurementsPercentageUnit));
                            LogService.Debug($"Pulse {pulse} Gh {gh} Status {status}, Reliability {picReliabilityFlP}");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the frame decoding is guarded; exceptions from buffering or extraction
                    // reach the caller.
                    measurements.Add(new HealthDeviceMeasurement(
                        BloodPressureMeasurementNames.HealthDeviceMeasurementsMeasurementEndMeasurementName,
                        BloodPressureMeasurementNames.HealthDeviceMeasurementsErrorConversionStatusName,
                        string.Empty));
                    LogService.Debug("Unable to convert data to SpO2 measurement : " + ex.Message, ex);
                }
            }

            return measurements;
        }

        /// <summary>
        /// Extract message from oximeter.
        /// </summary>
        /// <returns>Exracted messages</returns>
        public byte[] ExtractMessage()
        {
            // This local shadows the field: this.data is the receive buffer, data is the frame
            // chosen for return.
            List<byte> data;
            List<byte> message;
            int headerIndex;

            message = new List<byte>();
            data = new List<byte>();
            // Four or fewer buffered bytes cannot hold the five-byte prefix, so nothing is
            // consumed.
            if (this.data.Count <= 4)
            {
                return message.ToArray(); // at least 5 bytes
            }

            while (this.data.Count >= 5)
            {
                // Both header bytes must match and byte 2 must be 0x0F or 0xF0 for a message start.
                if (this.data[0] == 0xAA &&
                    this.data[1] == 0x55 &&
                    (this.data[2] == 0x0F ||
                    this.data[2] == 0xF0))
                {
                    // Byte 3 counts the bytes after the four-byte prefix: a value of 8 gives a
                    // 12-byte frame.
                    int length = this.data[3] + 4;
                    // The partial frame stays at the buffer start, so the next call resumes from
                    // its header.
                    if (length > this.data.Count)
                    {
                        // not enough data for message. There may be more data after this call
                        break;
                    }

                    message = this.data.GetRange(0, length);
                    // Frames of other types are consumed and dropped; when several type-1 frames
                    // are buffered, each overwrites data, so only the last one is returned.
                    if (message.Count > 4 && message[4] == 0x01)
                    {
                        // get measurements from complete messages
                        data = message;
                    }

                    this.data.RemoveRange(0, length);
                }
                else
                {
                    // Drops bytes up to the next 0xAA after index 0, or the whole buffer if there is
                    // none.
                    headerIndex = Array.IndexOf(this.data.ToArray(), (byte)0xAA, 1); // find message header
                    // The search starts at index 1, so at least one byte is removed each pass and
                    // the loop cannot stall on a bad first byte.
                    this.data.RemoveRange(0, headerIndex < 0 ? this.data.Count : headerIndex);
                }
            }

            // An empty array when no complete type-1 frame was found.
            return data.ToArray();
        }
    }
}
