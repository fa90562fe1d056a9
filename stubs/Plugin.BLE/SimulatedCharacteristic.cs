// Stands in for a GATT characteristic of a simulated peripheral: reads give its value, writes are recorded, a test makes it notify.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE
{
    public sealed class SimulatedCharacteristic : ICharacteristic
    {
        private readonly SimulatedService service;

        internal SimulatedCharacteristic(Guid id, CharacteristicPropertyType properties, SimulatedService service)
        {
            Id = id;
            Properties = properties;
            this.service = service;
        }

        public Guid Id { get; }

        public byte[] Value { get; set; }

        public CharacteristicPropertyType Properties { get; }

        public bool CanRead => (Properties & CharacteristicPropertyType.Read) > 0;

        public IService Service => service;

        public bool IsUpdating { get; private set; }

        /// <summary>
        /// Every value written to the characteristic, in order.
        /// </summary>
        public List<byte[]> Writes { get; } = new List<byte[]>();

        /// <summary>
        /// What the peripheral does with a written value, e.g. notify a reply on another characteristic.
        /// </summary>
        public Action<byte[]> OnWrite { get; set; }

        public event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

        public Task<byte[]> ReadAsync(CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return Task.FromResult(Value);
        }

        public Task<bool> WriteAsync(byte[] data, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            lock (Writes)
            {
                Writes.Add(data);
            }
            OnWrite?.Invoke(data);
            return Task.FromResult(true);
        }

        public Task StartUpdatesAsync(CancellationToken cancellationToken = default)
        {
            IsUpdating = true;
            return Task.CompletedTask;
        }

        public Task StopUpdatesAsync(CancellationToken cancellationToken = default)
        {
            IsUpdating = false;
            return Task.CompletedTask;
        }

        /// <summary>
        /// The peripheral notifies a new value; it reaches the app only once updates were started.
        /// </summary>
        public void Notify(byte[] value)
        {
            Value = value;
            if (IsUpdating)
            {
                ValueUpdated?.Invoke(this, new CharacteristicUpdatedEventArgs(this));
            }
        }
    }
}
