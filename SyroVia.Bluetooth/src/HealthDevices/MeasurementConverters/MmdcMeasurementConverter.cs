using System.Collections.Generic;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementConverters
{
    /// <summary>
    /// Class for an mmdc device measuremnt converter.
    /// </summary>
    public class MmdcMeasurementConverter : IMeasurementConverter
    {
        /// <summary>
        /// Extracts the measurements details from the raw data for this specific device.
        /// </summary>
        /// <param name="data">Raw data from the device.</param>
        /// <param name="parameters">Optional parameters such as weight and dob for Nonin devices.</param>
        /// <returns>Device data.</returns>
        public HealthDeviceMeasurements Convert(byte[] data, IDictionary<string, object> parameters)
        {
            var measurements = new HealthDeviceMeasurements(false);

            // The first three bytes come before the records. A packet of three bytes or fewer
            // gives null.
            if (data.Length > 3)
            {
                var index = 3;

                // Each record has a 5-byte header: a 2-byte id, the type, the length and the
                // register.
                while (index + 5 < data.Length)
                {
                    var param = new DeviceParameter();

                    var id = MeasurementConverterHelper.ConvertFromUInt16(data, index);
                    var dataType = data[index + 2];
                    var dataLength = data[index + 3];
                    var regAddr = data[index + 4];
                    object value;
                    ParameterType type;

                    MeasurementConverterHelper.Convert(dataType, data, index + 5, dataLength, out value, out type);

                    param.Type = type;
                    param.Value = value;

                    measurements.Add(LanguageResources.MmdcRegister + regAddr.ToString(), value, string.Empty);

                    // The step moves on by the length given in the packet, not by the size of the
                    // type that was read.
                    index += 5 + dataLength;
                }

                measurements.Add(LanguageResources.ErrorCode, LanguageResources.None, string.Empty);

                return measurements;
            }

            return null;
        }
    }
}
