/*
 * Prepares a Microdot blood glucose meter through its override GATT service. It finds that
 * service, gets its write and notify characteristics, attaches the caller's handler and starts
 * notifications, then writes a test-unit request and, 500 ms later, the current local time. A
 * missing service or characteristic, or a failed write, returns an empty NegotiationResult. On
 * success, only the notify characteristic is returned. No state is kept, so the other members
 * complete immediately.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

using Xamarin.Forms;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Xamarin.Forms.Internals;
using SyroVia.Bluetooth.HealthDevices.Microdot;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementNegotiators
	{
	public class MicrodotMaxBloodGlucoseMeasurementNegotiator : IMeasurementNegotiator
		{
		public MicrodotMaxBloodGlucoseMeasurementNegotiator ()
			{
			}

		public async Task<NegotiationResult> StartMeasurementAsync (IReadOnlyList<IService> services, int healthDeviceId, CancellationToken cancellationToken, EventHandler<CharacteristicUpdatedEventArgs> onCharacteristicUpdated)
			{
			// We will always use the override ICharacteristic for the Microdot.  Find the service and characteristic.
			var service = services.FirstOrDefault(x => x.Id.AsString().ToUpper().Contains (HealthDeviceServices.Microdot.OverrideService));
			// The match is a substring test on the upper-cased id string, so OverrideService only
			// matches if it is written in upper case.
			if (service is null)
				return new NegotiationResult ();

			var writeCharacteristic = await service.GetCharacteristicAsync(Guid.Parse (HealthDeviceServices.Microdot.OverrideCharacteristicWrite));
			var notifyCharacteristic = await service.GetCharacteristicAsync(Guid.Parse (HealthDeviceServices.Microdot.OverrideCharacteristicNotify));
			if (writeCharacteristic is null || notifyCharacteristic is null)
				return new NegotiationResult ();

			// Subscribing and starting updates before the writes lets notifications prompted by
			// those commands reach the handler.
			notifyCharacteristic.ValueUpdated += onCharacteristicUpdated;
			await notifyCharacteristic.StartUpdatesAsync ();

			// Set some values on the meter
			if (!await writeCharacteristic.WriteAsync (new RequestDeviceTestUnitCommand ().ToByteArray(), cancellationToken))
				return new NegotiationResult ();

			// If the token is cancelled during this pause, Task.Delay throws TaskCanceledException
			// instead of returning an empty result.
			await Task.Delay (500, cancellationToken);

			// DateTime.Now gives the device's local time, not UTC.
			if (!await writeCharacteristic.WriteAsync (new SetTimestampCommand (DateTime.Now).ToByteArray(), cancellationToken))
				return new NegotiationResult ();

			return new NegotiationResult (characteristics: new List<ICharacteristic> { notifyCharacteristic });
  			}
		
		/// <summary>
		/// False, with HandleIncomingData returning null, means notification bytes are not parsed
		/// into measurements here.
		/// </summary>
		public bool IncomingDataHandledByNegotiator => false;
		public int IncomingDataProcessingDelay => 1000;
		public int IncomingDataLoopWait => 3;

		public async Task<HealthDeviceMeasurements> HandleIncomingData (byte[] data)
			{
			await Task.CompletedTask;
			return null;
			}

  		public Task StopMeasurementAsync ()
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
