/*
 * Turns Microdot Max notification packets into measurement sets, first joining chunks in
 * bufferedData until ReceiveCommandBase reports a complete message. A complete message is tried
 * against the units, strip-inserted, blood-collected, error and reading command parsers in that
 * order, and the first match fills the result. deviceUnits survives between calls: a units message
 * sets it, and it is then passed to the reading parser and attached to every later result from
 * this instance.
 */
using System.Collections.Generic;
using SyroVia.Bluetooth.HealthDevices.Microdot;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Blood glucose result using a microdot max device.
    /// </summary>
    public class MicrodotMaxBloodGlucoseMeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// Buffered data as it may arrive in multiple chunks.
        /// </summary>
        private readonly List<byte> bufferedData;

        /// <summary>
        /// Device units.
        /// </summary>
        private string deviceUnits;

        /// <summary>
        /// Initializes a new instance of the <see cref="MicrodotMaxBloodGlucoseMeasurementConverter"/> class.
        /// </summary>
        public MicrodotMaxBloodGlucoseMeasurementConverter()
        {
            this.bufferedData = new List<byte>();
        }

        /// <summary>
        /// Extracts the measurements details from the raw data for this specific device.
        /// </summary>
        /// <param name="data">Raw data from the device.</param>
        /// <param name="parameters">Optional parameters such as weight and dob for Nonin devices.</param>
        /// <returns>Device data.</returns>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            LogService.Debug($"microdot blood glucose received packet  {System.BitConverter.ToString(data)}");

            byte[] actualData = data;

            // A packet that is complete on its own is used directly, and the Clear below then
            // drops any partial bytes still held in the buffer.
            if (!ReceiveCommandBase.IsCompleteMessage(data))
            {
                this.bufferedData.AddRange(data);

                // Found bufferred data.
                if (this.bufferedData.Count > data.Length)
                {
                    // A buffer longer than this packet means earlier chunks exist; for example, a
                    // 10-byte chunk followed by a 6-byte chunk gives 16 bytes, which are tested as
                    // one message.
                    actualData = this.bufferedData.ToArray();

                    if (!ReceiveCommandBase.IsCompleteMessage(actualData))
                    {
                        return new HealthDeviceMeasurements(false);
                    }
                }
                else
                {
                    // For a first incomplete chunk, the bytes stay buffered and an empty result is
                    // returned until more data arrives.
                    return new HealthDeviceMeasurements(false);
                }
            }

            this.bufferedData.Clear();

            var device = new HealthDeviceMeasurements(false);

            try
            {
                if (DeviceUnitReadingCommand.FromByteArray(actualData, out var deviceUnitsCmd))
                {
                    this.deviceUnits = deviceUnitsCmd.Units;

                    AddResult(device, ResultReadingState.DeviceConnected);
                }
                else if (ResultReadingStripInsertedCommand.FromByteArray(actualData, out ResultReadingCommandBase resultStrip) ||
                    ResultReadingBloodCollectedCommand.FromByteArray(actualData, out resultStrip))
                {
                    // Both parsers share the out variable, so whichever matches first supplies the
                    // status.
                    AddResult(device, resultStrip.Status);
                }
                else if (ResultReadingErrorCommand.FromByteArray(actualData, out var readingError))
                {
                    AddResult(device, readingError.Status);
                    device.Add(LanguageResources.ErrorCode, readingError.ErrorCode.ToString(), string.Empty);
                }
                else if (ResultReadingCommand.FromByteArray(actualData, this.deviceUnits, out var readingCommand))
                {
                    // The reading parser is given deviceUnits, which stays null until this
                    // instance has seen a units message.
                    device.Add(LanguageResources.BloodGlucose, readingCommand.Reading, this.deviceUnits);
                    device.Add(LanguageResources.Marker, readingCommand.SampleType, string.Empty);

                    AddResult(device, ResultReadingState.TestCompleted);
                }

                // Once units are known, they are appended after any branch, even when no parser
                // matched.
                if (!string.IsNullOrWhiteSpace(this.deviceUnits))
                {
                    device.Add(LanguageResources.MicrodotDeviceUnits, this.deviceUnits, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                // An exception from any parser becomes an error code carrying its message instead
                // of propagating to the caller.
                device.Add(LanguageResources.ErrorCode, ex.Message, string.Empty);
            }

            return device;
        }

        /// <summary>
        /// Records the status name under the device-state key with no unit.
        /// </summary>
        private static void AddResult(HealthDeviceMeasurements device, ResultReadingState status)
        {
            device.Add(LanguageResources.MicrodotDeviceState, status.ToString(), string.Empty);
        }
    }
}
