/*
 * Runs a reading session with a device over BLE. Mode and clock commands use a request-and-reply
 * exchange that waits for the answer. Stored measurements are downloaded by a state machine that
 * advances each time the host delivers notification data. StartMeasurementAsync asks for the mode;
 * only mode 1 lets the negotiator drive the download through MeasurementStart,
 * NumberOfMeasurements and ReadData, each step writing the next request without waiting so its
 * reply arrives in a later HandleIncomingData call. StartMeasurementAsync must run first, since it
 * stores the services and token the handlers reuse. The response buffer is shared between the
 * notification callback and the reader and is guarded by a lock.
 */
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SyroVia.Bluetooth.HealthDevices.Mmdc;
using SyroVia.Diagnostics;

namespace SyroVia.Bluetooth.HealthDevices.MeasurementNegotiators
{
    public class MmdcMeasurementNegotiator : IMeasurementNegotiator
    {
        /// <summary>
        /// Bytes gathered from data-characteristic notifications during a request. The list is
        /// replaced at the start of every non-clock request and consumed frame by frame by the
        /// response reader.
        /// </summary>
        private List<byte> incomingData;
        /// <summary>
        /// Guards incomingData, which the notification callback appends to while the response
        /// reader parses and removes frames.
        /// </summary>
        private readonly object incomingDataLock = new object();
        /// <summary>
        /// Current step of the download; HandleIncomingData dispatches on it and the handlers move
        /// it forward.
        /// </summary>
        private State state;

        /// <summary>
        /// Last result produced by HandleIncomingData. It is returned again unchanged whenever the
        /// state has no handler (Start, Finished, Error).
        /// </summary>
        private HealthDeviceMeasurements deviceMeasurements = new HealthDeviceMeasurements(false);
        private IReadOnlyList<IService> services;
        private CancellationToken cancellationToken;
        /// <summary>
        /// Set to true only after the device reported mode 1; it also selects the shorter
        /// processing delay.
        /// </summary>
        private bool incomingDataIsHandled = false;
        private MmdcMeasurements deviceData;
        /// <summary>
        /// Number of consecutive calls that brought no bytes; reset by any non-empty reply and by
        /// GetFinalMeasurements.
        /// </summary>
        private int retry = 0;
        private int numberOfMeasurements = 0;
        /// <summary>
        /// Highest index, taken from the fourth parameter of the count reply; a block of readings
        /// is complete when a stored reading carries this index.
        /// </summary>
        private int indexMax = 0;
        /// <summary>
        /// Largest sub-index seen so far in any reading; it only grows during a session and is
        /// reset in StartMeasurementAsync.
        /// </summary>
        private int subIndexMax = 0;

        /// <summary>
        /// Resets the per-session counters, keeps services and token for the handlers, then issues
        /// GetMode and waits for its reply before choosing which characteristic the caller should
        /// listen on.
        /// </summary>
        public async Task<NegotiationResult> StartMeasurementAsync(IReadOnlyList<IService> services, int healthDeviceId, CancellationToken cancellationToken, EventHandler<CharacteristicUpdatedEventArgs> onCharacteristicUpdated)
        {
            state = State.Start;

            IService service = null;
            ICharacteristic characteristic = null;

            var characteristics = new List<ICharacteristic>();

            incomingDataIsHandled = false;

            this.services = services;
            this.cancellationToken = cancellationToken;

            numberOfMeasurements = 0;
            indexMax = 0;
            subIndexMax = 0;

            // Blocks in the response reader until it finishes or times out; a null or failed
            // result falls through to the second service lookup below.
            IDeviceCommand result = await SendData(services, healthDeviceId, new DeviceCommand(CommandType.GetMode), cancellationToken);

            // The first reply parameter carries the mode, and mode 1 is the only case in which the
            // negotiator takes over incoming data.
            if (result != null && result.Command == CommandType.GetMode && result.Success && Convert.ToInt32(result.Parameters[0].Value) == 1)
            {
                retry = 0;
                incomingDataIsHandled = true;

                // Entering MeasurementStart makes the first HandleIncomingData call send the count
                // request.
                state = State.MeasurementStart;

                // Retrieve Data Service

                service = services.FirstOrDefault(x => x.Id == BleDeviceHelper.CreateUuidForCharacteristic(x.Id, 0xFFFB));

                // Without the service the result carries no characteristic and the state stays at
                // MeasurementStart.
                if (service == null)
                {
                    return new NegotiationResult();
                }

                // The UUID helper builds each id from the matched service's own id and a 16-bit
                // short value, here characteristic 0xFFF3 of the 0xFFFB service.
                characteristic = await service.GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(service.Id, 0xFFF3));
                characteristics.Add(characteristic);

                return new NegotiationResult(characteristics);
            }

            // Retrieve Measurement Service

            service = services.FirstOrDefault(x => x.Id == BleDeviceHelper.CreateUuidForCharacteristic(x.Id, 0xFFFC));

            // In any other mode the state stays Start, so HandleIncomingData never advances and
            // the caller reads characteristic 0xFFF4 of the 0xFFFC service itself.
            if (service == null)
            {
                return new NegotiationResult();
            }

            characteristic = await service.GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(service.Id, 0xFFF4));
            characteristics.Add(characteristic);

            return new NegotiationResult(characteristics);
        }

        public bool IncomingDataHandledByNegotiator
        {
            get
            {
                return incomingDataIsHandled;
            }
        }

        public int IncomingDataProcessingDelay
        {
            get
            {
                return incomingDataIsHandled ? 100 : 1000;
            }
        }

        public int IncomingDataLoopWait
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// Routes each delivered chunk to the handler for the current state and stores the returned
        /// set in deviceMeasurements before returning it.
        /// </summary>
        public async Task<HealthDeviceMeasurements> HandleIncomingData(byte[] data)
        {
            await Task.CompletedTask;

            switch (state)
            {
                case State.MeasurementStart:
                    deviceMeasurements = await HandleStartAsync(data);
                    break;

                case State.NumberOfMeasurements:
                    deviceMeasurements = await HandleNumberOfMeasurementsAsync(data);
                    break;

                case State.ReadData:
                    deviceMeasurements = await HandleMeasurementsAsync(data);
                    break;

                default:
                    break;
            }

            return deviceMeasurements;
        }

        public Task StopMeasurementAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Public entry for commands; it always waits for the reply, unlike the requests the state
        /// handlers send.
        /// </summary>
        public async Task<IDeviceCommand> SendData(IReadOnlyList<IService> services, int healthDeviceId, IDeviceCommand command, CancellationToken cancellationToken)
        {
            return await GetResponseAsync(services, command, true, cancellationToken);
        }


        /// <summary>
        /// Clock commands use a direct write or read on the 0x2A2B service and characteristic.
        /// Every other command is encoded into packets written to 0xFFF2 of the 0xFFFC service, and
        /// its replies arrive as notifications on 0xFFF3. The result starts as a bare command of
        /// the same type and gains Success and parameters only when the exchange works.
        /// </summary>
        private async Task<IDeviceCommand> GetResponseAsync(IReadOnlyList<IService> services, IDeviceCommand command, bool waitForResponse, CancellationToken cancellationToken)
        {
            DeviceCommand result = new DeviceCommand(command.Command);

            if (command.Command == CommandType.SetClock || command.Command == CommandType.GetClock)
            {
                IService service = services.FirstOrDefault(x => x.Id == BleDeviceHelper.CreateUuidForCharacteristic(x.Id, 0x2A2B));

                if (service != null)
                {
                    ICharacteristic characteristic = await service.GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(service.Id, 0x2A2B));

                    if (command.Command == CommandType.SetClock)
                    {
                        // SetClock needs a DateTime as its first parameter; any other value leaves
                        // result without Success set.
                        if (command.Parameters[0].Value is DateTime dateTime)
                        {
                            if (await characteristic?.WriteAsync(MmdcCommandGenerator.GenerateCurrentTimeCommand(dateTime), cancellationToken))
                            {
                                result.Success = true;
                                // The reply echoes the written time, keeping the caller's index
                                // and type.
                                result.Parameters.Add(new DeviceParameter(command.Parameters[0].Index, dateTime, command.Parameters[0].Type));
                            }
                        }
                    }
                    else if (characteristic != null && characteristic.CanRead)
                    {
                        byte[] data = await characteristic?.ReadAsync(cancellationToken);
                        // A null decode leaves the result without Success set.
                        DateTime? responseDateTime = MmdcCommandGenerator.GenerateCurrentTimeResponse(data);
                        if (responseDateTime != null)
                        {
                            result.Success = true;
                            result.Parameters.Add(new DeviceParameter(1, responseDateTime, ParameterType.DateTime));
                        }
                    }
                }
            }
            else
            {
                lock (incomingDataLock)
                {
                    // The buffer is emptied before each request, including ones with
                    // waitForResponse false, so leftover bytes from an earlier reply are not
                    // parsed as the start of this one.
                    incomingData = new List<byte>();
                }

                // Retrieve Bytes

                IService service = services.FirstOrDefault(x => x.Id == BleDeviceHelper.CreateUuidForCharacteristic(x.Id, 0xFFFC));

                if (service != null)
                {
                    ICharacteristic characteristicDataCmd = await service.GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(service.Id, 0xFFF2));
                    ICharacteristic characteristicData = await service.GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(service.Id, 0xFFF3));

                    if (characteristicDataCmd != null && characteristicData != null)
                    {
                        // Set Event Reader

                        if (waitForResponse)
                        {
                            // The handler is attached before any packet is written so an early
                            // reply is not missed. Without waitForResponse nothing is attached
                            // here, and the reply is left to a later HandleIncomingData call.
                            characteristicData.ValueUpdated += OnCharacteristicUpdated;
                            await characteristicData.StartUpdatesAsync();
                        }

                        // A command may be split into several packets, and their count becomes the
                        // number of frames the reader first expects.
                        List<byte[]> encoded = MmdcCommandGenerator.GenerateRequest(command);

                        int itemsSent = 0;

                        foreach (byte[] item in encoded)
                        {
                            // A failed write is only left uncounted; the loop still sends the
                            // remaining packets.
                            if (await characteristicDataCmd.WriteAsync(item.ToArray(), cancellationToken))
                            {
                                itemsSent++;
                            }
                        }

                        // Wait For Response

                        if (itemsSent > 0 && waitForResponse)
                        {
                            // The handler is detached only after the reader returns, so
                            // notifications keep filling the buffer throughout the wait.
                            result = (DeviceCommand)await GetResponseAsync(encoded.Count, cancellationToken);

                            characteristicData.ValueUpdated -= OnCharacteristicUpdated;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Appends each notification under the lock so a frame spread over several notifications is
        /// joined in order. Any exception is logged instead of leaving the handler.
        /// </summary>
        private void OnCharacteristicUpdated(object sender, CharacteristicUpdatedEventArgs e)
        {
            try
            {
                byte[] data = e.Characteristic?.Value;
                Guid characteristicId = e.Characteristic.Service.Id;

                lock (incomingDataLock)
                {
                    incomingData.AddRange(data);
                }

                LogService.Debug("Incoming Data --> " + BitConverter.ToString(data));
            }
            catch (Exception ex)
            {
                LogService.Error("Characteristic Updated Exception", ex);
            }
        }

        /// <summary>
        /// Collects framed replies until the expected count arrives, cancellation is requested, or
        /// the bound is reached. The counter rises only when buffered data is examined, so while
        /// nothing arrives the loop keeps polling every 10 ms, for at most the 5 s that
        /// BleManager.SendCommand gives a command; then no reply is returned.
        /// </summary>
        private async Task<IDeviceCommand> GetResponseAsync(int minimumResponseTimeout, CancellationToken cancellationToken)
        {
            // Stays null until the first frame with a non-zero index is decoded, so a wait that
            // decodes nothing returns null.
            DeviceCommand responseCommand = null;
            var respIdx = 0;
            var waitUntil = DateTime.UtcNow.AddMilliseconds(5000);

            // minimumResponseTimeout is a frame count, not a time. It starts at the packet count
            // and is replaced by the index of each decoded multi-frame reply.
            while (!cancellationToken.IsCancellationRequested && (minimumResponseTimeout > respIdx) && DateTime.UtcNow < waitUntil)
            {
                // The buffer is checked outside the lock; the lock is taken only when there is
                // something to parse.
                if (incomingData.Any())
                {
                    lock (incomingDataLock)
                    {
                        // Counts every examination of a non-empty buffer, including passes where
                        // the frame is still incomplete or the header is not 0xAA.
                        respIdx++;

                        try
                        {
                            byte cmd = incomingData[0];
                            var id = incomingData[1];
                            // A frame is a 0xAA marker, an id byte, a length byte and len payload
                            // bytes, so it spans len + 3 bytes; with len 7, ten bytes must be
                            // buffered.
                            byte len = incomingData[2];

                            // An incomplete frame stays buffered for a later pass, and a buffer
                            // not starting with 0xAA is left as it is.
                            if ((cmd == 0xAA) && (incomingData.Count >= (len + 3)))
                            {
                                byte[] buffer = new byte[len + 3];

                                incomingData.CopyTo(0, buffer, 0, len + 3);
                                // Removing the parsed frame puts the start of the next one at
                                // position 0.
                                incomingData.RemoveRange(0, len + 3);

                                IDeviceCommand response = MmdcCommandGenerator.GenerateResponse(buffer, out int responseIndex, out int responseSubIndex);

                                // Index 0 marks a single-frame reply, which is returned on its
                                // own. A non-zero index makes the reply multi-frame, and its
                                // parameters are merged into the first frame's command.
                                if (responseIndex != 0)
                                {
                                    // With one packet sent the expected count starts at 1. A first
                                    // frame with index 3 raises it to 3, and the reader returns
                                    // once the frame decoded on the third pass also carries index
                                    // 3.
                                    minimumResponseTimeout = responseIndex;

                                    if (responseCommand == null)
                                    {
                                        responseCommand = (DeviceCommand)response;
                                    }
                                    else
                                    {
                                        responseCommand.Parameters.AddRange(response.Parameters);
                                    }

                                    if (responseIndex == respIdx)
                                    {
                                        return responseCommand;
                                    }
                                }
                                else
                                {
                                    return response;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogService.Error("Response Exception --> " + ex.Message, ex);

                            // A buffer shorter than three bytes makes the header reads throw, as
                            // can a bad decode. The buffer is then cleared, dropping any partial
                            // data it held.
                            incomingData.Clear();
                        }
                    }
                }

                // The 10 ms pause runs after every pass, whether or not a frame was parsed.
                await Task.Delay(10);
            }

            return responseCommand;
        }

        /// <summary>
        /// Ignores the triggering bytes. It writes the count request without waiting and moves to
        /// NumberOfMeasurements, so the reply is parsed by the next HandleIncomingData call.
        /// </summary>
        private async Task<HealthDeviceMeasurements> HandleStartAsync(byte[] bytes)
        {
            HealthDeviceMeasurements measurements = new HealthDeviceMeasurements(false);

            measurements.Add("Progress", 10.0, "%");
            measurements.Add("Status", "Requesting Measurements", String.Empty);

            await GetResponseAsync(services, new DeviceCommand(CommandType.NumberOfMeasurements), false, cancellationToken);

            state = State.NumberOfMeasurements;

            return measurements;
        }

        private async Task<HealthDeviceMeasurements> HandleNumberOfMeasurementsAsync(byte[] bytes)
        {
            HealthDeviceMeasurements measurements = new HealthDeviceMeasurements(false);

            if (bytes != null && bytes.Length > 0)
            {
                int responseIndex;
                int responseSubIndex;

                IDeviceCommand response = MmdcCommandGenerator.GenerateResponse(bytes, out responseIndex, out responseSubIndex);

                if (response.Success)
                {
                    deviceData = new MmdcMeasurements();
                    // The count reply's parameters, in order, are the start time (converted to
                    // local time), the interval, the total number of readings and the highest
                    // index.
                    deviceData.StartDateTime = ((DateTime)response.Parameters[0].Value).ToLocalTime();
                    deviceData.Interval = Convert.ToInt32(response.Parameters[1].Value);

                    numberOfMeasurements = Convert.ToInt32(response.Parameters[2].Value);
                    indexMax = Convert.ToInt32(response.Parameters[3].Value);

                    LogService.Info($"Start Date/Time: {deviceData.StartDateTime}  - Interval: {deviceData.Interval}  - Number of Measurements: {numberOfMeasurements}  - Max Sub Index: {indexMax}");

                    // ReadData is set before the first read request so that its reply reaches
                    // HandleMeasurementsAsync.
                    state = State.ReadData;
                    retry = 0;

                    if (numberOfMeasurements > 0)
                    {
                        measurements.Add("Progress", 20.0, "%");
                        List<IDeviceParameter> parameters = new List<IDeviceParameter>();
                        parameters.Add(new DeviceParameter(1, 1, ParameterType.UInt16));
                        // The read starts at reading 1 and, like the other handler requests, does
                        // not wait for the reply.
                        await GetResponseAsync(services, new DeviceCommand(CommandType.ReadMeasurements, parameters), false, cancellationToken);
                    }
                    else
                    {
                        // With no stored readings the session ends at once with an empty data set.
                        measurements.AddRange(GetFinalMeasurements());
                    }
                }
                else
                {
                    LogService.Error("Error Reading Number of Measurements");

                    // Error has no handler, so later calls return this last result unchanged.
                    state = State.Error;
                }
            }
            else
            {
                // On the fourth consecutive empty chunk the flow goes back to MeasurementStart,
                // whose handler sends the count request again.
                retry++;

                if (retry > 3)
                {
                    LogService.Error("Retry Exceeded: Sending Start Command");

                    state = State.MeasurementStart;
                    retry = 0;
                }
            }

            return measurements;
        }

        /// <summary>
        /// The first reply parameter holds how many readings the device has sent so far. Every
        /// parameter with a non-zero index is a reading and is stored.
        /// </summary>
        private async Task<HealthDeviceMeasurements> HandleMeasurementsAsync(byte[] bytes)
        {
            HealthDeviceMeasurements measurements = new HealthDeviceMeasurements(false);

            int responseIndex = 0;
            int responseSubIndex = 0;

            if (bytes != null && bytes.Length > 0)
            {
                retry = 0;

                IDeviceCommand response = MmdcCommandGenerator.GenerateResponse(bytes, out _, out _);

                if (response.Success)
                {
                    var measurementsRetrieved = Convert.ToInt32(response.Parameters[0].Value);

                    foreach (var parameter in response.Parameters)
                    {
                        if (parameter.Index != 0)
                        {
                            responseIndex = parameter.Index;
                            responseSubIndex = parameter.SubIndex;

                            LogService.Info($"Add Measurement --> {parameter.Index} - {parameter.SubIndex}");

                            deviceData.Measurements.Add(parameter);
                            subIndexMax = Math.Max(subIndexMax, parameter.SubIndex);
                        }
                    }

                    // A block ends when the last stored reading reaches indexMax and the largest
                    // sub-index seen. Only then is the next block requested; otherwise the method
                    // returns no values and waits for more chunks.
                    if ((responseIndex == indexMax) && (responseSubIndex == subIndexMax))
                    {
                        if (measurementsRetrieved == numberOfMeasurements)
                        {
                            measurements.AddRange(GetFinalMeasurements());
                        }
                        else
                        {
                            // Progress maps the download onto the range from 20 to 100 percent; 10
                            // of 50 readings gives 20 + 80 × 0.2 = 36.
                            measurements.Add("Progress", Math.Round(20.0 + (80.0 * ((double)measurementsRetrieved / (double)numberOfMeasurements)), 0), "%");

                            LogService.Info($"Progress: {measurementsRetrieved}/{numberOfMeasurements}");

                            measurements.Add("Status", $"Loading Measurement {measurementsRetrieved}/{numberOfMeasurements}", String.Empty);

                            List<IDeviceParameter> parameters = new List<IDeviceParameter>();
                            // The next request starts just after the readings already received;
                            // after 10 it asks from 11.
                            parameters.Add(new DeviceParameter(1, measurementsRetrieved + 1, ParameterType.UInt16));
                            await GetResponseAsync(services, new DeviceCommand(CommandType.ReadMeasurements, parameters), false, cancellationToken);
                        }
                    }
                }
                else
                {
                    LogService.Error("Error Reading Data");
                    state = State.Error;
                }
            }
            else
            {
                // After the fourth consecutive empty chunk the session ends with the readings
                // gathered so far instead of retrying.
                retry++;

                if (retry > 3)
                {
                    LogService.Error("Retry Exceeded/Incomplete Measurements");

                    measurements.AddRange(GetFinalMeasurements());

                }
            }

            return measurements;
        }

        /// <summary>
        /// Builds the closing set: 100 percent progress, Complete status, the collected readings
        /// serialized under DATA and their count under DEBUG. It also moves to Finished so that
        /// later calls request nothing more.
        /// </summary>
        private HealthDeviceMeasurements GetFinalMeasurements()
        {
            HealthDeviceMeasurements measurements = new HealthDeviceMeasurements(false)
            {
                { "Progress", 100.0, "%" },
                { "Status", "Complete", string.Empty }
            };

            LogService.Info("Measurements: " + numberOfMeasurements);

            measurements.Add("DATA", deviceData.ToJsonString(), string.Empty);
            measurements.Add("DEBUG", $"Data Points: {deviceData.Measurements.Count}", string.Empty);

            state = State.Finished;
            retry = 0;

            return measurements;
        }

        /// <summary>
        /// Only MeasurementStart, NumberOfMeasurements and ReadData have handlers in
        /// HandleIncomingData; in Start, Finished and Error that method returns its last result
        /// unchanged.
        /// </summary>
        private enum State
        {
            Start = 0,
            MeasurementStart = 1,
            NumberOfMeasurements = 2,
            ReadData = 3,
            Finished = 4,
            Error = 255
        }
    }
}
