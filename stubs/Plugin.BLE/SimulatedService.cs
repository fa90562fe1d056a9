// Stands in for a GATT service of a simulated peripheral.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;

namespace Plugin.BLE
{
    public sealed class SimulatedService : IService
    {
        private readonly List<SimulatedCharacteristic> characteristics = new List<SimulatedCharacteristic>();

        internal SimulatedService(Guid id, SimulatedDevice device)
        {
            Id = id;
            Device = device;
        }

        public Guid Id { get; }

        public SimulatedDevice Device { get; }

        public SimulatedCharacteristic AddCharacteristic(Guid id, CharacteristicPropertyType properties, byte[] value = null)
        {
            var characteristic = new SimulatedCharacteristic(id, properties, this) { Value = value };
            characteristics.Add(characteristic);
            return characteristic;
        }

        public Task<ICharacteristic> GetCharacteristicAsync(Guid id)
        {
            return Task.FromResult<ICharacteristic>(characteristics.FirstOrDefault(c => c.Id == id));
        }
    }
}
