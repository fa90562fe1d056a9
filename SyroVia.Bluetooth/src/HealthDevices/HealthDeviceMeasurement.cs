/*
 * A single named reading with its value and units, stamped with the UTC time at which this object
 * is created rather than when the device took the reading.
 */
using System;

namespace SyroVia.Bluetooth.HealthDevices
{
    public class HealthDeviceMeasurement : IHealthDeviceMeasurement
    {
        // Fields

        private readonly DateTime _measurementTime;
        private readonly string _identifier;
        private object _value;
        private readonly string _units;

        // Constructors

        public HealthDeviceMeasurement(string identifier, object value, string units = "")
        {
            _measurementTime = DateTime.UtcNow;
            _identifier = identifier;
            Value = value;
            _units = units;
        }

        // Properties

        public DateTime MeasurementTime
            => _measurementTime;

        public string Identifier
            => _identifier;

        /// <summary>
        /// Value is the only mutable member; Update and Amalgamate overwrite it in place, and the
        /// same object can sit in more than one collection.
        /// </summary>
        public object Value { get => _value; set => _value = value; }

        public string Units
            => _units;
    }
}
