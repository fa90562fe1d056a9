// Stands in for Plugin.BLE's plain value types: scan and connection settings, characteristic properties.
using System;

namespace Plugin.BLE.Abstractions
{
    public enum ScanMode
    {
        LowLatency
    }

    [Flags]
    public enum CharacteristicPropertyType
    {
        Read = 0x02,
        Notify = 0x10,
        Indicate = 0x20
    }

    public enum CharacteristicWriteType
    {
        Default
    }

    public struct ConnectParameters
    {
        // The simulated peripherals connect the same way whatever is asked.
        public ConnectParameters(bool autoConnect, bool forceBleTransport)
        {
        }
    }

    public sealed class ScanFilterOptions
    {
    }

    public sealed class AdvertisementRecord
    {
    }
}
