/*
 * Holds a Bluetooth device's identity, signal strength and device-information fields, and forwards
 * measurement work to an IMeasurementNegotiator. The negotiator is either passed in through
 * SetHealthDevice or found lazily in HealthDeviceService.Devices by HealthDeviceID. Computed
 * members carry XmlIgnore, so serialization writes only the stored values. A device restored from
 * XML therefore gets its negotiator back from the id alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using SyroVia.Bluetooth.HealthDevices;

namespace SyroVia.Bluetooth
{
    /// <summary>
    /// A discovered or known Bluetooth device. Known devices are stored as XML, so the type and
    /// health device id have public setters; the negotiator is looked up again from the id.
    /// </summary>
    public class BleDevice : IBleDevice
    {
        /// <summary>
        /// This field is private, so XmlSerializer skips it. It stays null until SetHealthDevice
        /// runs or a lookup by HealthDeviceID succeeds.
        /// </summary>
        private IMeasurementNegotiator negotiator;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild stored devices.
        /// </summary>
        public BleDevice()
        {
        }

        public BleDevice(Guid id, string name, int rssi, BleDeviceType type)
        {
            Id = id;
            Name = name;
            Rssi = rssi;
            DeviceType = type;
        }

        /// <summary>
        /// The empty-id placeholder that holds the known-device slot of a type.
        /// </summary>
        public static BleDevice None(BleDeviceType type)
        {
            return new BleDevice(Guid.Empty, string.Empty, 0, type);
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public BleDeviceType DeviceType { get; set; }
        public int Rssi { get; set; }
        public string DeviceName { get; set; }
        public string Model { get; set; }
        public string Serial { get; set; }
        public string ManufacturerName { get; set; }
        public string SystemID { get; set; }
        public string HardwareVersion { get; set; }
        public string FirmwareVersion { get; set; }
        public string SoftwareVersion { get; set; }
        public DateTime CurrentTime { get; set; }
        public int HealthDeviceID { get; set; }
        public int? BatteryStatus { get; set; }

        [XmlIgnore]
        public string DeviceDescription => BleDeviceHelper.BleDeviceTypeName(DeviceType);

        [XmlIgnore]
        public string IdString => Id.ToString();

        /// <summary>
        /// For example, 85 gives "85 %", and null gives an empty string.
        /// </summary>
        [XmlIgnore]
        public string BatteryStatusString => BatteryStatus.HasValue ? $"{BatteryStatus} %" : string.Empty;

        /// <summary>
        /// With no negotiator these give false, 0 and 0.
        /// </summary>
        [XmlIgnore]
        public bool IncomingDataHandledByNegotiator => Negotiator?.IncomingDataHandledByNegotiator == true;

        [XmlIgnore]
        public int IncomingDataProcessingDelay => Negotiator?.IncomingDataProcessingDelay ?? 0;

        [XmlIgnore]
        public int IncomingDataLoopWait => Negotiator?.IncomingDataLoopWait ?? 0;

        /// <summary>
        /// Because of ??=, a failed lookup stores null and is tried again on the next access. If
        /// several devices share an ID, the first one wins.
        /// </summary>
        private IMeasurementNegotiator Negotiator
            => negotiator ??= HealthDeviceService.Devices.FirstOrDefault(d => d.ID == HealthDeviceID)?.MeasurementNegotiator;

        /// <summary>
        /// This sets the negotiator directly, so the lookup by ID is skipped from then on.
        /// </summary>
        public void SetHealthDevice(IHealthDevice device)
        {
            DeviceType = device.DeviceType;
            HealthDeviceID = device.ID;
            negotiator = device.MeasurementNegotiator;
        }

        /// <summary>
        /// Precondition: Negotiator must resolve, because this method, HandleIncomingData and
        /// SendDataAsync call it without a null check.
        /// </summary>
        public Task<NegotiationResult> StartMeasurementAsync(IReadOnlyList<IService> services, CancellationToken cancellationToken,
            EventHandler<CharacteristicUpdatedEventArgs> onCharacteristicUpdated = null)
            => Negotiator.StartMeasurementAsync(services, HealthDeviceID, cancellationToken, onCharacteristicUpdated);

        /// <summary>
        /// With no negotiator this returns a completed task, so stopping needs no prior setup.
        /// </summary>
        public Task StopMeasurementAsync()
            => Negotiator?.StopMeasurementAsync() ?? Task.CompletedTask;

        public Task<HealthDeviceMeasurements> HandleIncomingData(byte[] data)
            => Negotiator.HandleIncomingData(data);

        public Task<IDeviceCommand> SendDataAsync(IReadOnlyList<IService> services, IDeviceCommand command, CancellationToken cancellationToken)
            => Negotiator.SendData(services, HealthDeviceID, command, cancellationToken);
    }
}
