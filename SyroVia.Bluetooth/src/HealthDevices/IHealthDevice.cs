using Plugin.BLE.Abstractions.Contracts;
using System.Collections.Generic;

namespace SyroVia.Bluetooth.HealthDevices
{
    /// <summary>
    /// Interface for health devices. This interface is used to describe a health device.
    /// </summary>
    public interface IHealthDevice
    {
        /// <summary>
        /// An ID that can be used to look up the device type.
        /// </summary>
        int ID { get; }

        /// <summary>
        /// The name of the health device.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The type of device.
        /// </summary>
        BleDeviceType DeviceType { get; }

        /// <summary>
        /// Is this a standard BLE health device such as a heart rate monitor, or is it from a vendor using a custom protocol.
        /// </summary>
        bool IsStandardHealthDevice { get; }

        /// <summary>
        /// The name of the device manufacturer
        /// </summary>
        string Manufacturer { get; }

        /// <summary>
        /// The model.
        /// </summary>
        string Model { get; }

        /// <summary>
        /// The negotiator used to run a measurement.
        /// </summary>
        IMeasurementNegotiator MeasurementNegotiator { get; }

        /// <summary>
        /// The device name as given by the device.
        /// </summary>
        string DeviceName { get; }

        /// <summary>
        /// Characteristics whose updates carry readings from this device.
        /// </summary>
        List<GattCharacteristic> MeasurementCharacteristics { get; }
    }

    /// <summary>
    /// Unit strings are attached to readings, so changing one changes stored and displayed data.
    /// </summary>
    public static class Units
    {
        public static class BloodPressure
        {
            public const string MMHG = "mmHg";
            public const string KPA = "kPa";
        }
        public static class BloodGlucose
        {
            public const string MillimolesPerLitre = "mmol/L";
            /// <summary>
            /// The constant is named per 100 millilitres but holds the mg/dL label; both describe
            /// the same quantity.
            /// </summary>
            public const string MilligramsPer100Millilitres = "mg/dL";
        }
        public static class Temperature
        {
            public const string Celsius = "°C";
            public const string Fahrenheit = "°F";
        }
        public static class Weight
        {
            public const string Kilograms = "kg";
        }
        public static class PeakFlow
        {
            /// <summary>
            /// Peak flow is reported as a rate, while Litres is used for volume readings.
            /// </summary>
            public const string LitresPerMinute = "L/m";
            public const string Litres = "L";
        }
        public static class Activity
        {
            public const string Steps = "steps";
            public const string Kilometers = "km";
            public const string Meters = "m";
            public const string KiloCalories = "kcal";
        }
        public static class Pulse
        {
            public const string BeatsPerMinute = "bpm";
            /// <summary>
            /// Percentage sits beside pulse so oxygen saturation readings can share the group.
            /// </summary>
            public const string Percentage = "%";
        }
    }

    /// <summary>
    /// Location labels are stored with temperature readings as plain text, so the spelling is part
    /// of the data.
    /// </summary>
    public static class TemperatureReadingLocations
    {
        public const string Unknown = "Unknown";
        public const string Armpit = "Armpit";
        public const string Body = "Body";
        public const string Ear = "Ear";
        public const string Finger = "Finger";
        public const string GastroIntestinalTract = "Gastro-intestinal Tract";
        public const string Mouth = "Mouth";
        public const string Rectum = "Rectum";
        public const string Toe = "Toe";
        public const string Tympanum = "Tympanum";
        /// <summary>
        /// Adult, Child and Room describe measurement modes rather than body sites, yet they share
        /// this label set.
        /// </summary>
        public const string Adult = "Adult";
        public const string Child = "Child";
        public const string Room = "Room";
    }
}
