// Stands in for Plugin.BLE's adapter: scans, connects and disconnects the simulated peripherals in range.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;

namespace Plugin.BLE
{
    public sealed class SimulatedAdapter : IAdapter
    {
        private readonly SimulatedRadio radio;
        private CancellationTokenSource scanCancellation;

        internal SimulatedAdapter(SimulatedRadio radio)
        {
            this.radio = radio;
        }

        public bool IsScanning { get; private set; }

        public int ScanTimeout { get; set; } = 10000;

        public ScanMode ScanMode { get; set; }

        public event EventHandler<DeviceEventArgs> DeviceDiscovered;
        public event EventHandler<DeviceEventArgs> DeviceConnected;
        public event EventHandler<DeviceEventArgs> DeviceDisconnected;
        public event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;
        public event EventHandler ScanTimeoutElapsed;

        /// <summary>
        /// Reports every peripheral in range once, then waits out the scan timeout unless the scan is stopped.
        /// With the radio off nothing is found.
        /// </summary>
        public async Task StartScanningForDevicesAsync(ScanFilterOptions scanFilterOptions = null, Func<IDevice, bool> deviceFilter = null,
            bool allowDuplicatesKey = false, CancellationToken cancellationToken = default)
        {
            if (IsScanning)
            {
                return;
            }

            scanCancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            IsScanning = true;
            if (radio.IsOn)
            {
                // scanFilterOptions, allowDuplicatesKey and ScanMode are ignored here; only
                // deviceFilter narrows which peripherals are reported.
                foreach (var device in radio.Peripherals.ToList().Where(d => deviceFilter == null || deviceFilter(d)))
                {
                    DeviceDiscovered?.Invoke(this, new DeviceEventArgs(device));
                }
            }

            try
            {
                await Task.Delay(ScanTimeout, scanCancellation.Token);
                IsScanning = false;
                ScanTimeoutElapsed?.Invoke(this, System.EventArgs.Empty);
            }
            catch (TaskCanceledException)
            {
                IsScanning = false;
            }
        }

        public Task StopScanningForDevicesAsync()
        {
            scanCancellation?.Cancel();
            IsScanning = false;
            return Task.CompletedTask;
        }

        public Task<IDevice> ConnectToKnownDeviceAsync(Guid deviceGuid, ConnectParameters connectParameters = default,
            CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var device = radio.IsOn ? radio.Peripherals.FirstOrDefault(d => d.Id == deviceGuid) : null;
            if (device == null)
            {
                throw new DeviceConnectionException($"Could not connect to {deviceGuid}");
            }

            device.IsConnected = true;
            DeviceConnected?.Invoke(this, new DeviceEventArgs(device));
            return Task.FromResult<IDevice>(device);
        }

        public Task DisconnectDeviceAsync(IDevice device)
        {
            // Only a connected SimulatedDevice is changed; any other IDevice is passed over
            // without an event, whereas Plugin.BLE disconnects any device it has connected.
            if (device is SimulatedDevice simulated && simulated.IsConnected)
            {
                simulated.IsConnected = false;
                DeviceDisconnected?.Invoke(this, new DeviceEventArgs(device));
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The link to a connected peripheral drops, as when it is switched off or goes out of range.
        /// </summary>
        internal void LoseConnection(SimulatedDevice device)
        {
            if (device.IsConnected)
            {
                device.IsConnected = false;
                DeviceConnectionLost?.Invoke(this, new DeviceErrorEventArgs(device));
            }
        }
    }
}
