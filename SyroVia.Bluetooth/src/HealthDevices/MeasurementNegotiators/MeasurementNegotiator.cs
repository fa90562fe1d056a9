/*
 * Collects, for a given health device id, the GATT characteristic mapped to each discovered
 * service and returns them in a NegotiationResult. It writes nothing to the device and holds no
 * state, so StopMeasurementAsync, HandleIncomingData and SendData complete at once, the last two
 * with null.
 */
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using SyroVia.Bluetooth.HealthDevices.Microdot;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementNegotiators
    {
	public sealed class MeasurementNegotiator : IMeasurementNegotiator
        {
        public MeasurementNegotiator()
            {
            }

        public async Task<NegotiationResult> StartMeasurementAsync(IReadOnlyList<IService> services, int healthDeviceId, CancellationToken cancellationToken, EventHandler<CharacteristicUpdatedEventArgs> onCharacteristicUpdated)
            {
            List<ICharacteristic> characteristics = new();

            // The mapping lookup runs in this filter and again inside the loop, so services with
            // no mapping for this device are skipped; an empty or unmatched list yields a result
            // with no characteristics.
            foreach (IService s in services.Where(x => HealthDeviceService.GattCharacteristicForHealthDevice (healthDeviceId, x.Id) != null))
                {
                // Retrieve the characteristic for the service
                var key = HealthDeviceService.GattCharacteristicForHealthDevice (healthDeviceId, s.Id);
                // A complete mapping is parsed as a full GUID; otherwise the key builds the
                // identifier from this service's own id.
                var ch = key.IsCompleteCharacteristic ? Guid.Parse(key.CharacteristicIdentifier) : key.CreateIdentifierFromService (s.Id);
                var characteristic = await s.GetCharacteristicAsync (ch);
                // A service that lacks the expected characteristic is dropped rather than failing
                // the whole negotiation.
                if (characteristic is not null)
                    characteristics.Add (characteristic);
                }

            return new NegotiationResult (characteristics);
            }

		/// <summary>
		/// False, with HandleIncomingData returning null, means this class turns no raw bytes into
		/// measurements itself.
		/// </summary>
		public bool IncomingDataHandledByNegotiator => false;
		public int IncomingDataProcessingDelay => 1000;
		public int IncomingDataLoopWait => 3;

		public async Task<HealthDeviceMeasurements> HandleIncomingData (byte[] data)
			{
			await Task.CompletedTask;
			return null;
			}

        public Task StopMeasurementAsync()
            {
            return Task.CompletedTask;
            }

        public async Task<IDeviceCommand?> SendData (IReadOnlyList<IService> services, int healthDeviceId, IDeviceCommand? command, CancellationToken cancellationToken)
			{
			await Task.CompletedTask;
			return null;
			}
		}
	}
