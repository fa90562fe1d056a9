/*
 * Holds the fixed description of a supported health device: identity, type, manufacturer and
 * model, its measurement negotiator and the GATT characteristics to read. Values are set once in a
 * constructor and exposed through read-only properties. The parameterless constructor leaves every
 * field at its default, including a null characteristic list.
 */
using System.Collections.Generic;
using SyroVia.Bluetooth.HealthDevices.MeasurementNegotiators;

namespace SyroVia.Bluetooth.HealthDevices
{
    public class HealthDevice : IHealthDevice
    {
        // Fields

        private readonly int _id;
        private readonly string _name;
        private readonly BleDeviceType _deviceType;
        private readonly bool _isStandardHealthDevice;
        private readonly string _manufacturer;
        private readonly string _model;
        private readonly IMeasurementNegotiator _measurementNegotiator;
        private readonly string _deviceName;

        private readonly List<GattCharacteristic> _measurementCharacteristics;

        // Constructors

        public HealthDevice()
        {
        }

        /// <summary>
        /// The characteristics array is copied into a new list, so later changes to the caller's
        /// array don't reach the device. MeasurementCharacteristics returns that list itself, so
        /// changes made through it do.
        /// </summary>
        public HealthDevice(int id,
            string name,
            BleDeviceType type,
            bool isStandard,
            string manufacturer,
            string model,
            string deviceName,
            IMeasurementNegotiator measurementNegotiator,
            params GattCharacteristic[] characteristics)
        {
            _id = id;
            _name = name;
            _deviceType = type;
            _isStandardHealthDevice = isStandard;
            _manufacturer = manufacturer;
            _model = model;
            _deviceName = deviceName;
            _measurementNegotiator = measurementNegotiator;
            _measurementCharacteristics = new(characteristics);
        }

        /// <summary>
        /// Same as the full constructor, but supplies a new MeasurementNegotiator.
        /// </summary>
        public HealthDevice(int id,
            string name,
            BleDeviceType type,
            bool isStandard,
            string manufacturer,
            string model,
            string deviceName,
            params GattCharacteristic[] characteristics)
            : this(id, name, type, isStandard, manufacturer, model, deviceName,
                new MeasurementNegotiator(), characteristics)
        {
        }

        // Delegates

        public delegate object MeasurementDataReaderDelegate(byte[] data);

        // Properties

        public int ID
            => _id;

        public string Name
            => _name;

        public BleDeviceType DeviceType
            => _deviceType;

        public bool IsStandardHealthDevice
            => _isStandardHealthDevice;

        public string Manufacturer
            => _manufacturer;

        public string Model
            => _model;

        public IMeasurementNegotiator MeasurementNegotiator
            => _measurementNegotiator;

        public string DeviceName
            => _deviceName;

        public List<GattCharacteristic> MeasurementCharacteristics
            => _measurementCharacteristics;
    }
}
