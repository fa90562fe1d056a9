/*
 * Matches BLE advertisement data to known health-device definitions, and converts between full
 * Bluetooth UUIDs and 16-bit numbers. IdentifyHealthDevice reduces the advertised service UUIDs
 * with ConvertUuidToShortId. It then scores each candidate from HealthDeviceService through
 * CalculateScore and CompareString, and attaches the highest scorer to the device. The UUID
 * builders all go through MakeUuid, which writes a 16-bit number into the low bytes of a base
 * UUID. ReadBatteryStatus uses MakeUuid to locate the battery level characteristic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.Exceptions;
using SyroVia.Bluetooth.HealthDevices;
using SyroVia.Diagnostics;
using SyroVia.Localisation;

namespace SyroVia.Bluetooth
{
    public static class BleDeviceHelper
    {
        /// <summary>
        /// Returns the localized display name for a device type; null, and any value not listed in
        /// the switch, fall through to the Unknown resource.
        /// </summary>
        public static string BleDeviceTypeName(BleDeviceType? type)
        {
            if (type != null)
            {
                switch (type)
                {
                    case BleDeviceType.ActivityMonitor:
                        return AppResources.ActivityMonitor;
                    case BleDeviceType.BloodGlucose:
                        return AppResources.BloodGlucose;
                    case BleDeviceType.BloodPressure:
                        return AppResources.BloodPressure;
                    case BleDeviceType.HeartRate:
                        return AppResources.HeartRate;
                    case BleDeviceType.PeakFlow:
                        return AppResources.PeakFlow;
                    case BleDeviceType.Temperature:
                        return AppResources.Temperature;
                    case BleDeviceType.Weight:
                        return AppResources.Weight;
                    case BleDeviceType.PulseOximeter:
                        return AppResources.PulseOximeter;
                    case BleDeviceType.ECG:
                        return AppResources.ECG;
                    case BleDeviceType.MMDC:
                        return AppResources.MMDC;
                }
            }
            return AppResources.Unknown;
        }
        
        /*
            Iterate over all known devices and try to find something matching. This can be a standard service id, but also by device name and manufacturer    
        */
        public static bool IdentifyHealthDevice(IList<Guid> serviceIDs, ref IBleDevice device, BleDeviceType requiredDeviceType)
        {
            // With no advertised services, the ref device is set to null and false is returned, so
            // the caller's device variable is gone in that case.
            if (serviceIDs.Any())
            {
                // Convert the service Ids to short-ids
                var shortIDs = serviceIDs.Select(id => BleDeviceHelper.ConvertUuidToShortId(id)).ToList();

                IHealthDevice detectedDevice = null;
                // Because the score starts at 0, a candidate is picked only with a strictly
                // positive score; on a tie, the earlier candidate in HealthDeviceService.Devices
                // is kept.
                int currentScore = 0;

                LogService.Debug($"Check device: {device.DeviceName}, {device.DeviceType}, {device.Model}, {device.ManufacturerName}");

                // Find the device with the best score
                foreach (IHealthDevice healthDevice in HealthDeviceService.Devices.Where(x => x.DeviceType == requiredDeviceType))
                {
                    LogService.Debug($"-- Compare against: {healthDevice.DeviceName}, {healthDevice.DeviceType}, {healthDevice.IsStandardHealthDevice}");

                    // Counts how many of the candidate's measurement services appear among the
                    // advertised short IDs; CalculateScore uses this count only for standard
                    // devices.
                    var servicesMatched = HealthDeviceService.MeasurementServicesForHealthDevice(healthDevice.ID).Where(x => shortIDs.Contains(x)).Count();

                    var score = BleDeviceHelper.CalculateScore(device, healthDevice, servicesMatched);

                    LogService.Debug($"Score:{score}, currentScore:{currentScore}");

                    if (score > currentScore)
                    {
                        detectedDevice = healthDevice;
                        currentScore = score;
                    }
                }

                if (detectedDevice != null)
                {
                    // The winner is attached to the existing device instance; the ref reference
                    // itself is left unchanged on this path.
                    device.SetHealthDevice(detectedDevice);
                }

                return detectedDevice != null;
            }
            else
            {
                device = null;
                return false;
            }
        }

        /// <summary>
        /// Standard devices are scored by services alone, at 10 per match: three matched services
        /// give 30, and none give 0, which can never be selected. Other devices are scored by text
        /// alone. For example, manufacturer exact (50), model mismatched (-5), device name
        /// contained (50) and name exact (100) total 195. Each mismatch subtracts 5, so the sum can
        /// be negative.
        /// </summary>
        public static int CalculateScore(IBleDevice device, IHealthDevice healthDevice, int matchingServiceCount)
        {
            int score = 0;
            if (healthDevice.IsStandardHealthDevice)
            {
                score += (matchingServiceCount * 10);
            }
            else
            {
                score += CompareString("BLE-MANUFACTURER", healthDevice.Manufacturer, device.ManufacturerName, 50, 0);
                score += CompareString("BLE-MODEL", healthDevice.Model, device.Model, 50, 0);
                score += CompareString("BLE-DEVICE-NAME", healthDevice.DeviceName, device.DeviceName, 100, 0);
                score += CompareString("BLE-NAME", healthDevice.DeviceName, device.Name, 100, 0);
            }

            return score;
        }

        /// <summary>
        /// Checks only custom definitions of type MMDC. Returns MMDC for the first one whose name
        /// is a prefix of, or occurs anywhere in, the given name, and None otherwise. Both
        /// comparisons are case-sensitive.
        /// </summary>
        public static BleDeviceType IdentifyHealthDeviceFromName(string name)
        {
            foreach (IHealthDevice healthDevice in HealthDeviceService.CustomDevices.Where(x => x.DeviceType == BleDeviceType.MMDC))
            {
                if (name.StartsWith(healthDevice.DeviceName))
                {
                    return healthDevice.DeviceType;
                }
                else if (healthDevice.DeviceType == BleDeviceType.MMDC && name.Contains(healthDevice.DeviceName))
                {
                    return healthDevice.DeviceType;
                }
            }
            return BleDeviceType.None;
        }

        /// <summary>
        /// Scores one field. An exact match earns fullMatchScore, unless both sides are null or
        /// empty, which earns noneMatchScore. A case-insensitive containment of the stored value in
        /// the advertised value earns half, so 100 becomes 50. Anything else costs 5 points.
        /// </summary>
        private static int CompareString(string compareMode, string deviceValue, string advertismentValue, int fullMatchScore, int noneMatchScore)
        {
            if (deviceValue == advertismentValue)
            {
                //dont check empty strings
                LogService.Debug($"{compareMode} FULL MATCH [{deviceValue}]");
                return string.IsNullOrEmpty(deviceValue) ? noneMatchScore : fullMatchScore;
            }
          
            if (deviceValue != null && advertismentValue != null && advertismentValue.ToLowerInvariant().Contains(deviceValue.ToLowerInvariant()))
            {
                return fullMatchScore / 2;
            }

            return -5;
        }

        /*
         * https://www.bluetooth.com/specifications/specs/gatt/
            Assigned Numbers
            The Bluetooth SIG maintains several databases for assigned numbers that are used with Bluetooth, including GATT profiles, services, characteristics, descriptors, declarations, characteristic formats and units of measurement.

            https://bitbucket.org/bluetooth-SIG/public/src/main/assigned_numbers/uuids/service_uuids.yaml
            https://bitbucket.org/bluetooth-SIG/public/src/main/assigned_numbers/uuids/characteristic_uuids.yaml
            As described in Bluetooth Core Specification - Core V5.3: Vol.3, Part G: Section 5, the 128 - bit UUIDs are the Base UUID of 0x00000000-0000-1000-8000-00805F9B34FB with the 16 bit or 32 bit assigned number of the Bluetooth Defined Service or Characteristic UUIDs included at bit 96 to 127 (32 bit as shown below)
         */

        public static ushort ConvertUuidToShortId(Guid uuid)
        {
            // Guid.ToByteArray stores the first 32-bit field little-endian, so bytes 0 and 1 hold
            // its low 16 bits; a UUID starting 00001234 gives 0x1234.
            var uuidBytes = uuid.ToByteArray();
            return (ushort)(uuidBytes[0] | (uuidBytes[1] << 8));
        }

        public static bool IsServiceForDevice(Guid serviceId, ushort service)
        {
            return ConvertUuidToShortId(serviceId) == service;
        }

        public static Guid CreateUuidForService(Guid baseId, ushort service)
        {
            return MakeUuid(baseId, service);
        }

        public static Guid CreateUuidForService(Guid baseId, GattNativeServiceUuid service)
        {
            return MakeUuid(baseId, (ushort)service);
        }

        public static Guid CreateUuidForCharacteristic(Guid baseId, ushort characteristic)
        {
            return MakeUuid(baseId, characteristic);
        }

        public static Guid CreateUuidForCharacteristic(Guid baseId, GattNativeCharacteristicUuid characteristic)
        {
            return MakeUuid(baseId, (ushort)characteristic);
        }

        /// <summary>
        /// Reverses ConvertUuidToShortId: it copies the base, overwrites the low 16 bits of the
        /// first field and keeps everything else. For example, base 0000ABCD-… with shortid 0x1234
        /// yields 00001234-… with the same remaining groups.
        /// </summary>
        private static Guid MakeUuid(Guid bluetoothbase, ushort shortid)
        {
            var uuidBytes = bluetoothbase.ToByteArray();
            uuidBytes[0] = (byte)shortid;
            uuidBytes[1] = (byte)(shortid >> 8);

            return new Guid(uuidBytes);
        }

        public static async Task<int?> ReadBatteryStatus(IService batteryService, System.Threading.CancellationToken ct)
        {
            // Stays null when the service is null, when the characteristic is not found, or when
            // any step throws.
            int? batteryLevel = null;

            try
            {
                if (batteryService != null)
                {
                    // The characteristic UUID is built from the service's own Id, so it shares
                    // that service's base instead of a fixed one.
                    var characteristic = await batteryService.GetCharacteristicAsync(CreateUuidForCharacteristic(batteryService.Id, GattNativeCharacteristicUuid.BatteryLevel));
                    if (characteristic != null)
                    {
                        var bytes = await characteristic.ReadAsync(ct);
                        // The level is the first byte read, 0 to 255 as an int; an empty reply is
                        // reported as 0, not null.
                        batteryLevel = bytes.Length > 0 ? bytes[0] : 0;
                    }
                    LogService.Debug($"Battery Level? {batteryLevel}");
                }
                else
                {
                    LogService.Error($"No Battery Service! ");
                }
            }
            catch (Exception ex)
            {
                // Any failure, including cancellation through ct, is logged and swallowed, so the
                // caller receives null instead of an exception.
                LogService.Error("ReadBatteryStatus:Exception: " + ex.Message, ex);
            }

            return batteryLevel;
        }
    }
}
