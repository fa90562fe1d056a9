/*
 * Describes a discovered Bluetooth LE device: its scan identity and signal strength, device
 * information strings, battery level and the health device it is linked to. The measurement,
 * incoming-data and command members mirror IMeasurementNegotiator but have no health device id
 * parameter. HealthDeviceID is exposed as a read-only property instead.
 */
using Plugin.BLE.Abstractions.Contracts;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SyroVia.Bluetooth.HealthDevices;

namespace SyroVia.Bluetooth
{
    public interface IBleDevice
    {
        Guid Id { get; set; }
        string Name { get; set; }
        BleDeviceType DeviceType { get; }
        int Rssi { get; set; }
        string DeviceName { get; set; }
        string Model { get; set; }
        string Serial { get; set; }
        string ManufacturerName { get; set; }
        string SystemID { get; set; }
        string HardwareVersion { get; set; }
        string FirmwareVersion { get; set; }
        string SoftwareVersion { get; set; }
        DateTime CurrentTime { get; set; }
        string DeviceDescription { get; }
        int HealthDeviceID { get; }
        /// <summary>
        /// Being nullable lets "no value" stay distinct from a battery level of zero.
        /// BatteryStatusString gives the text form.
        /// </summary>
        int? BatteryStatus { get; set; }

        string IdString { get; }
        string BatteryStatusString { get; }

        Task<NegotiationResult> StartMeasurementAsync(IReadOnlyList<IService> services, CancellationToken cancellationToken, EventHandler<Plugin.BLE.Abstractions.EventArgs.CharacteristicUpdatedEventArgs> onCharacteristicUpdated = null);
        Task StopMeasurementAsync();

        bool IncomingDataHandledByNegotiator { get; }
        int IncomingDataProcessingDelay { get; }
        int IncomingDataLoopWait { get; }
        Task<HealthDeviceMeasurements> HandleIncomingData(byte[] data);

        /// <summary>
        /// Sets the linked health device. The interface offers no getter for it, only derived
        /// read-only members such as HealthDeviceID.
        /// </summary>
        void SetHealthDevice(IHealthDevice device);

        Task<IDeviceCommand> SendDataAsync(IReadOnlyList<IService> services, IDeviceCommand command, CancellationToken cancellationToken);
    }
}
