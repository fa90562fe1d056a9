/*
 * Describes one GATT characteristic that a health device is read from, paired with the converter
 * that turns its raw bytes into measurements. It can be built from 16-bit service and
 * characteristic ids, or from full identifier strings. The string form keeps the strings and also
 * derives short ids when they parse as GUIDs. Read hands each payload and its parameters to the
 * converter.
 */
using System;
using System.Collections.Generic;

namespace SyroVia.Bluetooth.HealthDevices
{
    public class GattCharacteristic
    {
        private readonly IMeasurementConverter _measurementConverter;

        public GattCharacteristic(GattNativeServiceUuid service, GattNativeCharacteristicUuid characteristic,
            IMeasurementConverter reader)
            : this((ushort)service, (ushort)characteristic, reader)
        {
        }

        public GattCharacteristic(ushort service, ushort characteristic, IMeasurementConverter reader)
        {
            ServiceUuid = service;
            CharacteristicUuid = characteristic;
            _measurementConverter = reader;
        }

        /// <summary>
        /// A string that doesn't parse as a GUID leaves its short id at 0, while the matching
        /// IsComplete flag still reports true for any non-empty string.
        /// </summary>
        public GattCharacteristic(string service, string characteristic, IMeasurementConverter reader)
        {
            ServiceIdentifier = service;
            if (Guid.TryParse(ServiceIdentifier, out var serviceGuid))
            {
                ServiceUuid = BleDeviceHelper.ConvertUuidToShortId(serviceGuid);
            }

            CharacteristicIdentifier = characteristic;
            if (Guid.TryParse(CharacteristicIdentifier, out var characteristicGuid))
            {
                CharacteristicUuid = BleDeviceHelper.ConvertUuidToShortId(characteristicGuid);
            }

            _measurementConverter = reader;
        }

        public ushort ServiceUuid { get; }

        public ushort CharacteristicUuid { get; }

        public string ServiceIdentifier { get; }

        public string CharacteristicIdentifier { get; }

        /// <summary>
        /// Only the string constructor sets the identifiers, so both IsComplete flags are false for
        /// objects built from ushort or enum ids.
        /// </summary>
        public bool IsCompleteService
            => !string.IsNullOrEmpty(ServiceIdentifier);

        public bool IsCompleteCharacteristic
            => !string.IsNullOrEmpty(CharacteristicIdentifier);

        public HealthDeviceMeasurements Read(byte[] data, IDictionary<string, object> parameters)
            => _measurementConverter.Convert(data, parameters);
    }
}
