/*
 * Runs a fixed handshake with a BLE activity tracker, then hands the device's notifications to the
 * caller. It finds service 0xffe0 with write characteristic 0xfff6 and notify characteristic
 * 0xfff7. Each step writes one command, then waits on a semaphore until the notification handler
 * parses the reply and releases it. The async method and the handler share the _Stage field: the
 * method sets it before each write, and the handler reads it to choose a parser or sets it to
 * Error. Past activity readings are kept as JSON in the dictionary repository under the current
 * session record.
 */
using Newtonsoft.Json;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SyroVia.Bluetooth.HealthDevices.Beurer;
using SyroVia.Bluetooth.HealthDevices.Beurer.DetailedData;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementNegotiators
{
    public class BeurerAS95MeasurementNegotiator : IMeasurementNegotiator
    {
        /// <summary>
        /// Chooses which reply format HandleUpdateCharacteristicValue expects for the next
        /// notification. The handler sets Error, and StartMeasurementAsync checks for it after each
        /// wait.
        /// </summary>
        private enum Stage : int
        {
            Connecting,
            RequestingBatteryStatus,
            SettingTime,
            RequestingDetailedData,
            CheckingCurrentActivityData,
            Error = 255
        }

        /// <summary>
        /// Loaded from the repository before the history loop. The handler appends one reading for
        /// each day that completes, and the whole list is saved again afterwards.
        /// </summary>
        private IList<ActivityData> _Activities;
        /// <summary>
        /// Set from the battery reply and returned in the final NegotiationResult; it stays null if
        /// no battery reply parsed.
        /// </summary>
        private int? _BatteryStatus;
        /// <summary>
        /// Replaced for every requested day, so packets from one day's reply never build into
        /// another day's reading.
        /// </summary>
        private GetDetailedDataResponseCommandHandler _GetDetailedDataResponseCommandHandler;
        private Stage _Stage;

        private readonly TimeSpan _DelayInterval = TimeSpan.FromMilliseconds(250);
        private readonly IDictionaryRepository _DictionaryRepository = new DictionaryRepository();
        /// <summary>
        /// Starts at 0 with a maximum of 1, so each WaitAsync blocks until exactly one Release from
        /// the handler. A second Release before that wait consumes the first would throw
        /// SemaphoreFullException.
        /// </summary>
        private readonly SemaphoreSlim _OperationCompleteSemaphore = new SemaphoreSlim(0, 1);

        public async Task<NegotiationResult> StartMeasurementAsync(IReadOnlyList<IService> services, int healthDeviceId, CancellationToken cancellationToken, EventHandler<CharacteristicUpdatedEventArgs> onCharacteristicUpdated)
        {
            // Any missing service or characteristic ends negotiation with an empty result before
            // any handler is attached.
            var service = services.FirstOrDefault(s => BleDeviceHelper.IsServiceForDevice(s.Id, 0xffe0));
            if (service is null) return new NegotiationResult(null);

            var writeCharacteristic = await service.GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(service.Id, 0xfff6));
            var notifyCharacteristic = await service.GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(service.Id, 0xfff7));
            if (writeCharacteristic is null || notifyCharacteristic is null) return new NegotiationResult(null);

            try
            {
                // Subscribing before StartUpdatesAsync means a reply that arrives as soon as
                // updates begin is still seen by the handler.
                notifyCharacteristic.ValueUpdated += HandleUpdateCharacteristicValue;
                await notifyCharacteristic.StartUpdatesAsync();

                //Beurer AS95 needs some time to pair and connect with our app before we can proceed
                await Task.Delay(_DelayInterval, cancellationToken);

                _Stage = Stage.RequestingBatteryStatus;

                LogService.Debug($"Starting battery status sending for Beurer AS95 device: Current stage {_Stage}");

                // The wait happens only when the write reports success. If the write fails, _Stage
                // is unchanged, so the Error check below passes and the next step runs.
                if (await writeCharacteristic.WriteAsync(new GetBatteryStatusCommand(), cancellationToken))
                {
                    await _OperationCompleteSemaphore.WaitAsync(cancellationToken);
                }

                if (_Stage == Stage.Error) return new NegotiationResult(null);
                await Task.Delay(_DelayInterval, cancellationToken);

                _Stage = Stage.SettingTime;

                LogService.Debug($"Starting set time for Beurer AS95 device: Current stage {_Stage}");

                if (await writeCharacteristic.WriteAsync(new SetTimeCommand(DateTime.Now), cancellationToken))
                {
                    await _OperationCompleteSemaphore.WaitAsync(cancellationToken);
                }

                if (_Stage == Stage.Error) return new NegotiationResult(null);
                await Task.Delay(_DelayInterval, cancellationToken);

                // Device history is read only when the session has a current record, because the
                // stored activities are keyed by its RecordIndexId.
                if (!(SessionStateManager.Current.CurrentRecord is null))
                {
                    LogService.Debug($"Reading activity data from device history");

                    var dictionary = await _DictionaryRepository.ReadRecordAsync(SessionStateManager.Current.CurrentRecord.RecordIndexId, nameof(_Activities));

                    LogService.Debug($"Deserializing activity data");

                    // A missing or blank stored value gives an empty list, which makes the history
                    // window fall back to 30 days.
                    _Activities = string.IsNullOrWhiteSpace(dictionary?.Value) ? new List<ActivityData>() : JsonConvert.DeserializeObject<IList<ActivityData>>(dictionary.Value);

                    _Stage = Stage.RequestingDetailedData;

                    LogService.Debug($"Starting detailed data retrieval for Beurer AS95 device: Current stage {_Stage}");

                    var readComplete = false;

                    await Task.Delay(_DelayInterval, cancellationToken);

                    var today = DateTime.Today.ToUniversalTime();
                    var lastUpdate = _Activities.OrderByDescending(a => a.ActivityDate).FirstOrDefault()?.ActivityDate ?? today.AddDays(-30);
                    // Example: if the newest stored activity is 5 days old, daysToRequest is 5 and
                    // the loop asks for days 1 to 4, so the newest stored day is not fetched
                    // again. With no history it is 30, and days 1 to 29 are fetched. When the
                    // difference is 0 or negative, nothing is requested.
                    var daysToRequest = Math.Min((today - lastUpdate).Days, 30);

                    for (var i = 1; i < daysToRequest; i++)
                    {
                        _GetDetailedDataResponseCommandHandler = new GetDetailedDataResponseCommandHandler();

                        LogService.Debug($"Requesting detailed data for {i} days ago");

                        // The handler stamps the reading it builds with this date, so each day
                        // index i maps to today minus i days.
                        _GetDetailedDataResponseCommandHandler.CurrentActivityDate = today.AddDays(-i);

                        if (await writeCharacteristic.WriteAsync(new GetDetailedDataCommand(i), cancellationToken))
                        {
                            await _OperationCompleteSemaphore.WaitAsync(cancellationToken);
                        }

                        await Task.Delay(_DelayInterval, cancellationToken);

                        LogService.Debug($"Detailed data retrieval result: {_Stage}");

                        if (_Stage == Stage.Error) return new NegotiationResult(null);
                        // This is set only after a day passes the Error check. The list is
                        // therefore saved only if at least one loop pass ran and none failed.
                        readComplete = true;
                    }

                    if (readComplete)
                    {
                        var serializedActivities = JsonConvert.SerializeObject(_Activities);

                        await _DictionaryRepository.SaveAsync(SessionStateManager.Current.CurrentRecord.RecordIndexId, Guid.Empty, nameof(_Activities), serializedActivities, Dalrinor.Protobuf.XDataType.String, SessionStateManager.Current.CurrentUserName);
                    }
                }

                // From this point the caller's handler gets notifications and this class's handler
                // stops. Current activity replies are parsed by the caller, not here.
                notifyCharacteristic.ValueUpdated += onCharacteristicUpdated;
                notifyCharacteristic.ValueUpdated -= HandleUpdateCharacteristicValue;

                _Stage = Stage.CheckingCurrentActivityData;

                LogService.Debug($"Starting current activity data retrieval from Beurer AS95 device: Current stage {_Stage}");

                await Task.Delay(_DelayInterval, cancellationToken);

                if (await writeCharacteristic.WriteAsync(new GetCurrentActivityDataCommand(), cancellationToken))
                {
                    // The notify characteristic is returned still updating, so the caller goes on
                    // receiving the current activity data that the last write asked for.
                    return new NegotiationResult(_BatteryStatus, null, new List<ICharacteristic> { notifyCharacteristic });
                }

                return new NegotiationResult(null);
            }
            finally
            {
                // Runs on every exit, including early error returns and cancellation. Removing a
                // handler that was already detached has no effect on a .NET event.
                notifyCharacteristic.ValueUpdated -= HandleUpdateCharacteristicValue;
            }
        }

        /// <summary>
        /// Runs on the notification thread. A reply that parses successfully leaves _Stage as it
        /// was, so the waiting method goes on. A failure sets Error, and the same Release wakes the
        /// waiting method either way.
        /// </summary>
        private void HandleUpdateCharacteristicValue(object sender, CharacteristicUpdatedEventArgs e)
        {
            switch (_Stage)
            {
                case Stage.RequestingBatteryStatus:
                    if (GetBatteryStatusResponseCommand.FromByteArray(e.Characteristic.Value, out GetBatteryStatusResponseCommand getBatteryStatusResponseCommand))
                    {
                        _Stage = getBatteryStatusResponseCommand.Success ? Stage.RequestingBatteryStatus : Stage.Error;
                        _BatteryStatus = getBatteryStatusResponseCommand.BatteryStatus;
                        _OperationCompleteSemaphore.Release();
                        return;
                    }

                    break;
                case Stage.SettingTime:
                    if (SetTimeResponseCommand.FromByteArray(e.Characteristic.Value, out SetTimeResponseCommand setTimeResponseCommand))
                    {
                        _Stage = setTimeResponseCommand.Success ? Stage.SettingTime : Stage.Error;
                        _OperationCompleteSemaphore.Release();
                        return;
                    }

                    break;
                case Stage.RequestingDetailedData:
                    // A detailed-data reply can arrive over several notifications. Each packet
                    // goes to the handler, and the waiting loop is released once the handler
                    // reports a complete reading or a packet fails to parse.
                    _Stage = _GetDetailedDataResponseCommandHandler.Handle(e.Characteristic.Value) ? Stage.RequestingDetailedData : Stage.Error;

                    // Release happens only on error or on a complete reading. Partial packets
                    // return without waking the loop, which keeps waiting for the rest.
                    if (_Stage == Stage.Error)
                    {
                        _OperationCompleteSemaphore.Release();
                    }
                    else if (_GetDetailedDataResponseCommandHandler.IsComplete)
                    {
                        _Activities.Add(_GetDetailedDataResponseCommandHandler.Reading);
                        _OperationCompleteSemaphore.Release();
                    }
                    return;
            }

            // Reached when a reply fails to parse for its stage, or when a notification arrives
            // during a stage with no case above. Both mark Error and release the waiter.
            _Stage = Stage.Error;
            _OperationCompleteSemaphore.Release();
        }

        /// <summary>
        /// False here. HandleIncomingData below parses nothing and always returns null.
        /// </summary>
        public bool IncomingDataHandledByNegotiator => false;

        public int IncomingDataProcessingDelay => 1000;

        public int IncomingDataLoopWait => 3;

        public async Task<HealthDeviceMeasurements> HandleIncomingData(byte[] data)
        {
            await Task.CompletedTask;
            return null;
        }

        /// <summary>
        /// Nothing needs stopping here. The notification subscription that remains belongs to the
        /// caller's handler.
        /// </summary>
        public Task StopMeasurementAsync() => Task.CompletedTask;

        /// <summary>
        /// Ignores the command and returns null without writing to the device.
        /// </summary>
        public async Task<IDeviceCommand> SendData(IReadOnlyList<IService> services, int healthDeviceId, IDeviceCommand command, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            return null;
        }
    }
}
