/*
 * Adds helpers for GattCharacteristic and for Plugin.BLE characteristics.
 */
using System;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;

namespace SyroVia.Bluetooth.HealthDevices
{
    public static class GattCharacteristicExtension
    {
        /// <summary>
        /// Passes the service GUID and this characteristic's short id to BleDeviceHelper to form
        /// the characteristic's GUID.
        /// </summary>
        public static Guid CreateIdentifierFromService(this GattCharacteristic self, Guid serviceIdentifier)
            => BleDeviceHelper.CreateUuidForCharacteristic(serviceIdentifier, self.CharacteristicUuid);

        /// <summary>
        /// Returns true when either the Indicate or the Notify property flag is set.
        /// </summary>
        public static bool IsUsingNotifications(this ICharacteristic self)
            => (self.Properties & CharacteristicPropertyType.Indicate) > 0 ||
               (self.Properties & CharacteristicPropertyType.Notify) > 0;
    }
}
