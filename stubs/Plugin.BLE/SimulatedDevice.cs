// Stands in for a Bluetooth LE peripheral: a test gives it a name and the services it offers.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;

namespace Plugin.BLE
{
    public sealed class SimulatedDevice : IDevice
    {
        private readonly List<IService> services = new List<IService>();

        public SimulatedDevice(Guid id, string name, int rssi = -60)
        {
            Id = id;
            Name = name;
            Rssi = rssi;
        }

        public Guid Id { get; }

        public string Name { get; }

        public int Rssi { get; }

        public bool IsConnected { get; internal set; }

        public IReadOnlyList<AdvertisementRecord> AdvertisementRecords { get; } = new List<AdvertisementRecord>();

        public SimulatedService AddService(Guid id)
        {
            var service = new SimulatedService(id, this);
            services.Add(service);
            return service;
        }

        /// <summary>
        /// When set, reading the services fails with it, as when the link drops during service discovery.
        /// </summary>
        public Exception ServicesError { get; set; }

        public Task<IReadOnlyList<IService>> GetServicesAsync(CancellationToken cancellationToken = default)
        {
            if (ServicesError != null)
            {
                return Task.FromException<IReadOnlyList<IService>>(ServicesError);
            }

            return Task.FromResult<IReadOnlyList<IService>>(services.ToArray());
        }

        /// <summary>
        /// Drops the link, as when the peripheral is switched off while connected.
        /// </summary>
        public void LoseConnection()
        {
            ((SimulatedAdapter)SimulatedRadio.Current.Adapter).LoseConnection(this);
        }
    }
}
