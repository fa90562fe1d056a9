/*
 * Runs a measurement session on a connected device. A session starts from the discovered services
 * and a health device id, and the caller can optionally pass a handler for characteristic updates.
 * Incoming bytes go through HandleIncomingData, which has delay and loop-wait settings alongside
 * it, and StopMeasurementAsync ends the session. SendData sends one device command and returns an
 * IDeviceCommand.
 */
using Plugin.BLE.Abstractions.Contracts;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace SyroVia.Bluetooth.HealthDevices
{
    public interface IMeasurementNegotiator
    {
        Task<NegotiationResult> StartMeasurementAsync(IReadOnlyList<IService> services, int healthDeviceId, CancellationToken cancellationToken, EventHandler<Plugin.BLE.Abstractions.EventArgs.CharacteristicUpdatedEventArgs> onCharacteristicUpdated = null);
        bool IncomingDataHandledByNegotiator { get; }
        int IncomingDataProcessingDelay { get; }
        int IncomingDataLoopWait { get; }
        Task<HealthDeviceMeasurements> HandleIncomingData(byte[] data);
        Task StopMeasurementAsync();
        Task<IDeviceCommand> SendData(IReadOnlyList<IService> services, int healthDeviceId, IDeviceCommand command, CancellationToken cancellationToken);
    }
}
