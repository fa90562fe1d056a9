/*
 * Holds the catalogue of supported Bluetooth health devices and answers lookups against it by
 * integer device ID. Each HealthDevice entry pairs an ID constant with a display name, a
 * BleDeviceType, a flag, three strings (any may be null), an optional measurement negotiator, and
 * one or more GattCharacteristic records. Each of those records ties a service and characteristic
 * ID to the converter that decodes its data. Devices joins the custom list ahead of the standard
 * list, and all three lookup methods search that joined list with First, so the first entry
 * carrying an ID wins. A caller can turn a device ID into the service and characteristic IDs to
 * use, then into the converter for a given service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace SyroVia.Bluetooth.HealthDevices
{
    public static class HealthDeviceService
    {
        /// <summary>
        /// Device IDs are matched against each entry's ID, and a lookup stops at the first entry in
        /// Devices with that value, so reusing a value hides any later entry that has it.
        /// </summary>
        public const int STANDARD_BLOOD_PRESSURE = 1;
        public const int STANDARD_BLOOD_GLUCOSE = 2;
        public const int STANDARD_HEART_RATE = 3;
        public const int STANDARD_HEALTH_THERMOMETER = 4;
        public const int STANDARD_WEIGHT = 5;
        /// <summary>
        /// This has the same value as SMARTONE_PEAKFLOW, and only the custom list registers an
        /// entry with ID 8, so either constant resolves to the SmartOne peak flow entry.
        /// </summary>
        public const int STANDARD_PEAKFLOW = 8;
        /// <summary>
        /// The KOOGEEK_THERMOMETER and KOOGEEK_THERMOMETER2 entries share display name, service and
        /// characteristic pair and converter type; they differ only in ID and in their second
        /// string argument.
        /// </summary>
        public const int KOOGEEK_THERMOMETER = 6;
        public const int ONEBYONE_SMARTSCALE = 7;
        public const int SMARTONE_PEAKFLOW = 8;
        public const int ITEKNIC_QNSCALE = 9;
        public const int KOOGEEK_THERMOMETER2 = 10;
        public const int STANDARD_PULSE_OXIMETER = 11;
        public const int CREATIVEMEDICAL_PULSE_OXIMETER = 12;
        public const int CREATIVEMEDICAL_BLOOD_PRESSURE = 13;
        public const int NONIN_PULSE_OXIMETER = 14;
        public const int MICRODOT_MAX_BLOOD_GLUCOSE = 15;
        /// <summary>
        /// Both activity monitor IDs map to entries with the same negotiator type, converter type
        /// and 0xFFF0/0xFFF7 pair, so data from either is decoded the same way.
        /// </summary>
        public const int BEURER_AS95_ACTIVITY_MONITOR = 16;
        public const int BEURER_AS98_ACTIVITY_MONITOR = 17;
        public const int BEURER_PO60_PULSE_OXIMETER = 18;
        public const int BEURER_BM57_BLOOD_PRESSURE = 19;
        public const int BEURER_FT95_THERMOMETER = 20;
        public const int BEURER_ME90_ECG = 21;
        public const int L2S2_MMDC = 22;
        /// <summary>
        /// The L2S2 thermometer entry reuses the standard health thermometer service,
        /// characteristic and converter type, but it has its own ID, so searches by ID keep it
        /// apart from the standard entry.
        /// </summary>
        public const int L2S2_MMDC_THERMOMETER = 23;
        public const int AOJ_THERMOMETER = 24;

        /// <summary>
        /// These entries are built from the standard GATT service and characteristic constants,
        /// each with the flag set to true and no negotiator argument. They come after the custom
        /// entries in Devices, so a custom entry with the same ID would shadow them.
        /// </summary>
        public static readonly List<IHealthDevice> StandardDevices = new List<IHealthDevice>
        {
            new HealthDevice
            (
                HealthDeviceService.STANDARD_BLOOD_PRESSURE, "Blood Pressure w/BT (1.0)",
                BleDeviceType.BloodPressure, true,
                "93111",
                "93111",
                "93111",
                new GattCharacteristic[]
                {
                    new GattCharacteristic(GattNativeServiceUuid.BloodPressure, GattNativeCharacteristicUuid.BloodPressureMeasurement, new MeasurementConverters.BloodPressureMeasurementConverter())
                }
            ),
            new HealthDevice
            (
                STANDARD_PULSE_OXIMETER, "Pulse Oximeter w/BT (1.0)",
                BleDeviceType.PulseOximeter, true,
                "93111",
                "93111",
                "93111",
                new GattCharacteristic[]
                {
                    new GattCharacteristic(GattNativeServiceUuid.PulseOximeter, GattNativeCharacteristicUuid.PulseOximetryContinuousMeasurement, new MeasurementConverters.SpO2ContinuousMeasurementConverter())
                }
            ),
            new HealthDevice
            (
                STANDARD_HEALTH_THERMOMETER, "Health Thermometer w/BT (1.0)",
                BleDeviceType.Temperature, true,
                "93111",
                "93111",
                "93111",
                new GattCharacteristic[]
                {
                    new GattCharacteristic(GattNativeServiceUuid.HealthThermometer, GattNativeCharacteristicUuid.TemperatureMeasurement, new MeasurementConverters.GattTemperatureMeasurementConverter())
                }
            ),
            new HealthDevice
            (
                STANDARD_WEIGHT, "Weight Scale w/BT (1.0)",
                BleDeviceType.Weight, true,
                "93111",
                "93111",
                "93111",
                new GattCharacteristic[]
                {
                    new GattCharacteristic(GattNativeServiceUuid.WeightScale, GattNativeCharacteristicUuid.WeightMeasurement, new MeasurementConverters.GattWeightMeasurementConverter())
                }
            )
        };

        /// <summary>
        /// These are vendor-specific entries, many addressed by 16-bit short IDs written inline,
        /// such as 0xFFF0. Entries that take a negotiator pass it just before the characteristic
        /// array; the rest use the overload without it. The Nonin entry is the only one that lists
        /// two characteristics.
        /// </summary>
        public static readonly List<IHealthDevice> CustomDevices = new List<IHealthDevice>
        {
            new HealthDevice
            (
                BEURER_AS98_ACTIVITY_MONITOR, "AS 98 fitness tracker",
                BleDeviceType.ActivityMonitor, false,
                null,
                null,
                "93111",
                new MeasurementNegotiators.BeurerAS95MeasurementNegotiator(),
                new GattCharacteristic[]
                {
                    new GattCharacteristic(0xFFF0, 0xFFF7, new MeasurementConverters.BeurerAS95ActivityMonitorMeasurementConverter())
                }
            ),
            new HealthDevice
            (
                BEURER_AS95_ACTIVITY_MONITOR, "AS 95 fitness tracker",
                BleDeviceType.ActivityMonitor, false,
                null,
                null,
                "93111",
                new MeasurementNegotiators.BeurerAS95MeasurementNegotiator(),
                new GattCharacteristic[]
                {
                    new GattCharacteristic(0xFFF0, 0xFFF7, new MeasurementConverters.BeurerAS95ActivityMonitorMeasurementConverter())
                }
            ),
            new HealthDevice
            (
                KOOGEEK_THERMOMETER, "Koogeek Thermometer",
                BleDeviceType.Temperature, false,
                "Koogeek",
                "LinkTemp",
                "93111",
                new GattCharacteristic[]
                {
                    new GattCharacteristic(0xFFF0, 0xFFF4, new MeasurementConverters.KoogeekTemperatureMeasurementConverter())
                }
            ),
            new HealthDevice
            (
                ONEBYONE_SMARTSCALE, "One By One Scale Connect +",
                BleDeviceType.Weight, false,
                null,
                "93111",
                null,
                new GattCharacteristic[]
                {
                    new GattCharacteristic(0xFFF0, 0xFFF4, new MeasurementConverters.OneByOneWeightMeasurementConverter())
                }
            ),
			new HealthDevice
			(
				SMARTONE_PEAKFLOW, PeakFlow.PeakFlowMeter.DEVICE_NAME,
				BleDeviceType.PeakFlow, true,
				"93111",
				"93111",
				"93111",
				new MeasurementNegotiators.MeasurementNegotiator(),
				new GattCharacteristic[]
				{
					new GattCharacteristic(0xF3F0, 0xF3F0, new MeasurementConverters.PeakFlowMeterConverter())
				}

			),
            new HealthDevice
            (
                ITEKNIC_QNSCALE, "iTechnic Scale",
                BleDeviceType.Weight, false,
				"93111",
                null,
				"93111",
                new GattCharacteristic[]
                {
                    new GattCharacteristic(0xFFE0, 0xFFE1, new MeasurementConverters.GattWeightMeasurementConverter())
                }
            ),
            new HealthDevice
            (
                KOOGEEK_THERMOMETER2, "Koogeek Thermometer",
                BleDeviceType.Temperature, false,
                "Koogeek",
                "93111",
                "93111",
                new GattCharacteristic[]
                {
                    new GattCharacteristic(0xFFF0, 0xFFF4, new MeasurementConverters.KoogeekTemperatureMeasurementConverter())
                }
            ),
            new HealthDevice
            (
                CREATIVEMEDICAL_PULSE_OXIMETER, "VBL.PTS-BLE",
                BleDeviceType.PulseOximeter, false,
                null,
                null,
                "93111",
                new GattCharacteristic[]
                {
                    new GattCharacteristic(1, 3, new MeasurementConverters.CreativeMedicalSpO2MeasurementConverter())
                }
            ),
            new HealthDevice
            (
                CREATIVEMEDICAL_BLOOD_PRESSURE, "Creative Medical Blood Pressure",
                BleDeviceType.BloodPressure, false,
                "Creative",
                "BP",
                "93111",
                new GattCharacteristic[]
                {
                    new GattCharacteristic(0xFFF0, 0xFFF1, new MeasurementConverters.CreativeMedicalBloodPressureMeasurementConverter())
                }
            ),
            new HealthDevice
            (
                NONIN_PULSE_OXIMETER, "Nonin Pulse Oximeter",
                BleDeviceType.PulseOximeter, false,
                "93111",
                "93111",
				"93111",
                new GattCharacteristic[]
                {
                    new GattCharacteristic(0x1822, 0x2A5F, new MeasurementConverters.SpO2ContinuousMeasurementConverter()),
                    new GattCharacteristic(NativeServiceUuid.NoninRespiratoryRate, NativeCharacteristicUuid.NoninRespiratoryRateMeasurement, new MeasurementConverters.NoninRespirationRateMeasurementConverter())
                }
            ),
            new HealthDevice
            (
                MICRODOT_MAX_BLOOD_GLUCOSE, "Microdot Max Blood Glucose",
                BleDeviceType.BloodGlucose, false,
                "93111",
                "93111",
                "93111",
                new MeasurementNegotiators.MicrodotMaxBloodGlucoseMeasurementNegotiator(),
                new GattCharacteristic[]
                {
                    new GattCharacteristic(NativeServiceUuid.MicrodotMaxBloodGlucoseMeasurementService, NativeCharacteristicUuid.MicrodotMaxBloodGlucoseMeasurementCharacteristic, new MeasurementConverters.MicrodotMaxBloodGlucoseMeasurementConverter())
                }
            ),
            new HealthDevice
            (
                BEURER_PO60_PULSE_OXIMETER, "BEURER PO 60",
                BleDeviceType.PulseOximeter, false,
                null,
                null,
                "PRODUCT Dalrinor 19-07-21 v1.0",
                new GattCharacteristic[]
                {
                    new GattCharacteristic(0xFF12, 0xFF02, new MeasurementConverters.BeurerSpO2MeasurementConverter())
                }
            ),
            new HealthDevice
            (
                BEURER_BM57_BLOOD_PRESSURE, "BEURER BM 57 Blood Pressure",
                BleDeviceType.BloodPressure, false,
                "93111",
                "93111",
                "93111",
                new GattCharacteristic[]
                {
                    new GattCharacteristic(GattNativeServiceUuid.BloodPressure, GattNativeCharacteristicUuid.BloodPressureMeasurement, new MeasurementConverters.BeurerBloodPressureMeasurementConverter())
                }
            ),
            new HealthDevice
            (
                BEURER_FT95_THERMOMETER, "BEURER IR Thermometer",
                BleDeviceType.Temperature, false,
                null,
                "93111",
                "93111",
                new GattCharacteristic[]
                {
					new GattCharacteristic(GattNativeServiceUuid.HealthThermometer, GattNativeCharacteristicUuid.TemperatureMeasurement, new MeasurementConverters.BeurerTemperatureMeasurementConverter())
                }
            ),
			new HealthDevice
			(
				BEURER_ME90_ECG, "Bluetooth ECG WBP",
				BleDeviceType.ECG, false,
				null,
				null,
				"93111",
				new MeasurementNegotiators.MeasurementNegotiator(),
				new GattCharacteristic[]
				{
					new GattCharacteristic(0xA000, 0x2A36, new MeasurementConverters.BeurerME90EcgMeasurementConverter())
				}
			),
			new HealthDevice
			(
				L2S2_MMDC, "MMDC",
				BleDeviceType.MMDC, false,
				null,
				"MMDC_Protocol_V2.0",
				"93111",
				new MeasurementNegotiators.MmdcMeasurementNegotiator(),
				new GattCharacteristic[]
				{
					new GattCharacteristic(NativeServiceUuid.L2S2MmdcService, NativeCharacteristicUuid.L2S2MmdcMeasurement, new MeasurementConverters.MmdcMeasurementConverter())
				}
			),
			new HealthDevice
			(
				L2S2_MMDC_THERMOMETER, "L-2S2 IR Thermometer",
				BleDeviceType.Temperature, false,
				null,
				"MMDC_Protocol_V2.0",
				"MMDC_Protocol_V2.0",
				new GattCharacteristic[]
				{
					new GattCharacteristic(GattNativeServiceUuid.HealthThermometer, GattNativeCharacteristicUuid.TemperatureMeasurement, new MeasurementConverters.GattTemperatureMeasurementConverter())
				}
			),
			new HealthDevice
			(
				AOJ_THERMOMETER, "IR TEMP01 Thermometer",
				BleDeviceType.Temperature, false,
				null,
				null,
				"93111",
				new GattCharacteristic[]
				{
					new GattCharacteristic(0xFFE0, 0xFFE1, new MeasurementConverters.AojTemperatureMeasurementConverter())
				}
			),
		};

		// Lookup devices, all custom plus standard
		public static List<IHealthDevice> Devices
        {
            // A fresh list is built on every read, so each lookup walks and copies both lists; the
            // entries themselves are the same objects held in the static lists. Custom entries
            // come first, so for an ID present in both lists, First returns the custom one.
            get { return CustomDevices.Concat(StandardDevices.ToArray()).ToList(); }
        }

        /// <summary>
        /// The service UUIDs, one per measurement characteristic, in declared order. The Nonin
        /// oximeter, for example, yields two values. It throws InvalidOperationException when no
        /// device has the id.
        /// </summary>
        public static ushort[] MeasurementServicesForHealthDevice(int id)
        {
            return Devices.First(device => device.ID == id).MeasurementCharacteristics.Select(c => c.ServiceUuid).ToArray();
        }

        /// <summary>
        /// Only the first characteristic listed for the device is used. For NONIN_PULSE_OXIMETER
        /// that gives 0x2A5F, and its second characteristic is never reported here. The method
        /// throws InvalidOperationException when no device has the id, or when the device lists no
        /// characteristics.
        /// </summary>
        public static ushort MeasurementCharacteristicForHealthDevice(int id)
        {
            return Devices.First(device => device.ID == id).MeasurementCharacteristics.First().CharacteristicUuid;
        }

        /// <summary>
        /// Finds a device's characteristic whose short service ID matches a full service Guid. The
        /// Guid is reduced with BleDeviceHelper.ConvertUuidToShortId and compared with each
        /// ServiceUuid in declared order. Instead of throwing, the method returns null when the id
        /// is unknown, when no service matches, or when the lookup throws, so callers must check
        /// for null before using the converter.
        /// </summary>
        public static GattCharacteristic GattCharacteristicForHealthDevice(int id, Guid serviceID)
        {
            // Starting at null means every path that finds nothing, including the catch, returns
            // null.
            GattCharacteristic characteristic = null;
            
            try
            {
                // For example, NONIN_PULSE_OXIMETER with a Guid whose short form is 0x1822 yields
                // the first entry, the SpO2 continuous converter, while a Guid for an unlisted
                // service leaves null. For an unknown id, First throws and the catch below handles
                // it.
                characteristic = Devices.First(device => device.ID == id).MeasurementCharacteristics.FirstOrDefault(c => c.ServiceUuid == BleDeviceHelper.ConvertUuidToShortId(serviceID));

                if (characteristic == null)
                {
                    characteristic = Devices.First(device => device.ID == id).MeasurementCharacteristics.FirstOrDefault(c => c.ServiceUuid == BleDeviceHelper.ConvertUuidToShortId(serviceID));
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. characteristic is still null here,
                // because each assignment happens only after its query has finished.
                Diagnostics.LogService.Error("Error decoding device characteristic - " + ex.Message, ex);
            }

            return characteristic;
        }
    }
}
