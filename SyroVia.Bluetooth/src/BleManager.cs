/*
 * Coordinates Bluetooth LE work for health devices through one shared instance. It scans for
 * advertising devices and reads a device's standard information and battery services to identify
 * its type. It also does one-off battery reads and command sends, and runs long measurement
 * sessions. A session connects on a background task, subscribes to or polls the characteristics
 * its negotiation returns, and queues raw packets under a lock. The processing loop then parses
 * them into an accumulated measurement set that subscribers receive through events. One
 * cancellation source field, cancelled and replaced whenever a session or interrogation starts,
 * governs all loops and token-bound reads. InitialiseScannerAsync must succeed before scanning,
 * connecting or interrogating, because those calls throw otherwise.
 */
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using SyroVia.Bluetooth.Events;
using SyroVia.Bluetooth.HealthDevices;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.PlatformServices;
using Xamarin.Forms;

using System;
using System.Diagnostics;
using System.Linq;
using Guid = System.Guid;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Threading;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

namespace SyroVia.Bluetooth
{
    /// <summary>
    /// BLE device manager singleton class
    /// </summary>
    internal sealed class BleManager
    {
        /// <summary>
        /// Single shared instance created by Instance(); padlock only guards its creation.
        /// </summary>
        private static BleManager instance = null;
        private static readonly object padlock = new object();
        /// <summary>
        /// One entry per supported device type, filled once by InitialiseScannerAsync in a fixed
        /// type order, with a BleDevice.None placeholder for types not stored; UpdateKnownDevice
        /// swaps entries and SaveKnownDevicesAsync persists them.
        /// </summary>
        private readonly ObservableCollection<BleDevice> knownDevices = new ObservableCollection<BleDevice>();
        /// <summary>
        /// Named devices seen by the current scan, one per Id; cleared at each scan start and
        /// during initialisation.
        /// </summary>
        private readonly ObservableCollection<IBleDevice> bleDevices = new ObservableCollection<IBleDevice>();
        /// <summary>
        /// Guards incomingData and receivedMeasurements, which notification handlers, polling tasks
        /// and the processing loop reach from different threads.
        /// </summary>
        private readonly object accessLock = new object();
        private readonly IConfigurationRepository configurationRepository;
        /// <summary>
        /// Shared cancellation source for the current session or interrogation; cancelling it ends
        /// the session loops and polling, and interrupts any pending call that was given its token.
        /// </summary>
        private CancellationTokenSource cts;
        /// <summary>
        /// True while the session device is linked; set by a successful connect or the adapter's
        /// connected event, and cleared on disconnect or lost connection, which ends the processing
        /// and polling loops.
        /// </summary>
        private bool deviceWasConnected;
        private IBleDevice connectedBleDevice;
        private IKeyValuePairProvider connectedBleDeviceParameters;
        /// <summary>
        /// Measurements merged from all packets of the current session; created only in
        /// InitialiseScannerAsync's reset step and merely cleared afterwards.
        /// </summary>
        private HealthDeviceMeasurements receivedMeasurements;
        /// <summary>
        /// Queue of raw packets, each paired with the Id of the service whose characteristic
        /// produced it; for devices not handled by a negotiator, that service Id selects the
        /// parser.
        /// </summary>
        private List<Tuple<byte[],Guid>> incomingData;
        private IDevice connectedPluginDevice;
        /// <summary>
        /// Battery level for the session, taken from negotiation or the battery service; when
        /// known, it is added to each parsed packet as BatteryLevel.
        /// </summary>
        private int? batteryStatus;
        /// <summary>
        /// Counts consecutive processing passes that found no queued packet; reset whenever a
        /// packet arrives or the negotiator is prompted.
        /// </summary>
        private int incomingDataTimer;
        /// <summary>
        /// Copied from the WaitForLastMeasurement flag of the most recently parsed packet; while
        /// true, live measurement events are held back and only the disconnect flush reports the
        /// set.
        /// </summary>
        private bool receivedMeasurementsContainsLastMeasurement;
        private bool isScannerInitialised;
        private bool isMeasurementInProgress;
        /// <summary>
        /// Last state set through SetScanningState; measurement sessions also move it between
        /// Active, Updated and Idle, not only scans.
        /// </summary>
        private DeviceManagerState scanningState;
        private EventHandler<EventArgs> scanningStartedEvent;
        private EventHandler<EventArgs> scanningFinishedEvent;
        private EventHandler<EventArgs> measurementFinishedEvent;
        private EventHandler<DeviceEventArgs> deviceDiscoveredEvent;
        private EventHandler<MeasurementEventArgs> deviceMeasurementReceivedEvent;
        private EventHandler<DeviceEventArgs> deviceConnectedEvent;
        private EventHandler<DeviceEventArgs> deviceDisconnectedEvent;
        private EventHandler<DeviceEventArgs> deviceIdentifiedEvent;
        private EventHandler<DeviceEventArgs> deviceConnectFailEvent;
        private EventHandler<EventArgs> bluetoothStateChangedEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        private BleManager()
        {
            this.configurationRepository = new ConfigurationRepository();
            SetScanningState(DeviceManagerState.Idle);
            // Forwards each adapter state change as an argument-less event with this manager as
            // sender; the subscription lasts for the life of the instance.
            CrossBluetoothLE.Current.StateChanged += (s, e) => bluetoothStateChangedEvent?.Invoke(this, EventArgs.Empty);
            MessagingCenter.Send<DeviceManagerStateMessage>(new DeviceManagerStateMessage("BLE manager created", DeviceManagerState.Idle), DiagnosticChannels.DEVICEMANAGER);
        }

        /// <summary>
        /// Returns instance of BleManager
        /// </summary>
        /// <returns></returns>
        internal static BleManager Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the outer test from each building
            // an instance.
            if (instance == null)
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new BleManager();
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// Collection of known BLE Devices 
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<BleDevice> KnownDevices()
        {
            return knownDevices;
        }

        /// <summary>
        /// Boolean to detect if the Bluetooth adapter is scanning for devices
        /// </summary>
        public bool IsScanning()
        {
            return CrossBluetoothLE.Current.Adapter.IsScanning;
        }

        /// <summary>
        /// Returns the current measurement state of this BLE manager.
        /// </summary>
        /// <returns>True if a measurement is currently in progress, false otherwise</returns>
        public Boolean IsMeasurementInProgress()
        {
            return isMeasurementInProgress;
        }

        private void SetIsMeasurementInProgress(Boolean value)
        {
            isMeasurementInProgress = value;
        }

        /// <summary>
        /// Returns whether BLE scanner is initialised
        /// </summary>
        /// <returns></returns>
        public Boolean IsScannerInitialised()
        {
            return isScannerInitialised;
        }

        private void SetIsScannerInitialised(Boolean value)
        {
            isScannerInitialised = value;
        }

        /// <summary>
        /// Returns if Bluetooth is supported
        /// </summary>
        /// <returns></returns>
        public bool IsBluetoothSupported() 
        {
            // Cannot use CrossBluetoothLE.Current.State != BluetoothState.Unknown on Android as it is always unknown.
            if (string.Equals(Device.RuntimePlatform, "Android", StringComparison.Ordinal))
            {
                return CrossBluetoothLE.Current.IsAvailable;
            }
            else
            {
                // Here support also needs the radio switched on, so an adapter that is available
                // but switched off reports false.
                return CrossBluetoothLE.Current.IsAvailable && CrossBluetoothLE.Current.State == BluetoothState.On;
            }
        }

        /// <summary>
        /// Collection of discovered BLE Devices after a scan 
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<IBleDevice> BleDevices()
        {
            return bleDevices;
        }

        /// <summary>
        /// Event handler for the scanning-start event of the BLE manager.
        /// </summary>
        public event EventHandler<EventArgs> ScanningStartedEvent
        {
            // Each public event keeps its handlers in a private delegate field, so the manager
            // raises it with a null-conditional Invoke that does nothing when nobody subscribed.
            add { scanningStartedEvent += value; }
            remove { scanningStartedEvent -= value; }
        }

        /// <summary>
        /// Event handler for the scanning-finished event of the BLE manager.
        /// </summary>
        public event EventHandler<EventArgs> ScanningFinishedEvent
        {
            add { scanningFinishedEvent += value; }
            remove { scanningFinishedEvent -= value; }
        }

        /// <summary>
        /// Event handler for the measurement-finished event of the BLE manager.
        /// </summary>
        public event EventHandler<EventArgs> MeasurementFinishedEvent
        {
            add { measurementFinishedEvent += value; }
            remove { measurementFinishedEvent -= value; }
        }

        /// <summary>
        /// Event handler for the device-discovered event of the BLE manager.
        /// </summary>
        public event EventHandler<DeviceEventArgs> DeviceDiscoveredEvent
        {
            add { deviceDiscoveredEvent += value; }
            remove { deviceDiscoveredEvent -= value; }
        }

        /// <summary>
        /// Event handler for the measurement-received event of the BLE manager
        /// </summary>
        public event EventHandler<MeasurementEventArgs> DeviceMeasurementReceivedEvent
        {
            add { deviceMeasurementReceivedEvent += value; }
            remove { deviceMeasurementReceivedEvent -= value; }
        }

        /// <summary>
        /// Event handler for the device-connected event of the BLE manager.
        /// </summary>
        public event EventHandler<DeviceEventArgs> DeviceConnectedEvent
        {
            add { deviceConnectedEvent += value; }
            remove { deviceConnectedEvent -= value; }
        }

        /// <summary>
        /// Event handler for the device-disconnected event of the BLE manager.
        /// </summary>
        public event EventHandler<DeviceEventArgs> DeviceDisconnectedEvent
        {
            add { deviceDisconnectedEvent += value; }
            remove { deviceDisconnectedEvent -= value; }
        }

        /// <summary>
        /// Event handler for the device-identified event of the BLE manager.
        /// </summary>
        public event EventHandler<DeviceEventArgs> DeviceIdentifiedEvent
        {
            add { deviceIdentifiedEvent += value; }
            remove { deviceIdentifiedEvent -= value; }
        }

        /// <summary>
        /// Event handler for the event raised when a measurement session ends without a connection.
        /// </summary>
        public event EventHandler<DeviceEventArgs> DeviceConnectFailEvent
        {
            add { deviceConnectFailEvent += value; }
            remove { deviceConnectFailEvent -= value; }
        }

        /// <summary>
        /// Event handler for the radio being switched on or off.
        /// </summary>
        public event EventHandler<EventArgs> BluetoothStateChangedEvent
        {
            add { bluetoothStateChangedEvent += value; }
            remove { bluetoothStateChangedEvent -= value; }
        }

        /// <summary>
        /// The device of the running measurement session, if it is connected.
        /// </summary>
        public IEnumerable<IBleDevice> ConnectedPeripherals()
        {
            // The field is read once so the null test and the returned array see the same
            // reference even if session cleanup clears the field meanwhile; the result holds at
            // most one device.
            var device = connectedBleDevice;
            return deviceWasConnected && device != null ? new[] { device } : Enumerable.Empty<IBleDevice>();
        }

        public Task<bool> IsConnected()
        {
            // Completes synchronously; true only while a session device is linked.
            return Task.FromResult(ConnectedPeripherals().Any());
        }

        /// <summary>
        /// Bonds are kept by the platform, which offers no call to remove them; nothing to clear.
        /// </summary>
        internal Task ClearBondedDevices()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns the current state of the BLE manager.
        /// </summary>
        public DeviceManagerState ScanningState()
        {
            return scanningState;
        }

        /// <summary>
        /// Sets the current state of the BLE manager.
        /// </summary>
        /// <param name="newState"></param>
        private void SetScanningState(DeviceManagerState newState)
        {
            scanningState = newState;
        }

        /// <summary>
        /// Loads the known devices, checks the permission needed for scanning and initialises the scanner
        /// </summary>
        internal async Task<bool> InitialiseScannerAsync()
        {
            // Known devices load only while the collection is empty, so later calls keep the
            // collection and any replacements made since.
            if (!KnownDevices().Any())
            {
                BleDeviceType[] deviceTypes = { BleDeviceType.ActivityMonitor, BleDeviceType.BloodGlucose, BleDeviceType.BloodPressure,
                    BleDeviceType.HeartRate, BleDeviceType.PeakFlow, BleDeviceType.PulseOximeter, BleDeviceType.Temperature,
                    BleDeviceType.Weight, BleDeviceType.ECG, BleDeviceType.MMDC };
                // The stored list is XML under the HealthDevices key; a missing or blank value
                // yields an empty list, so every type gets a placeholder.
                string knownDevicesXml = await configurationRepository.GetStringAsync(ConfigurationKey.HealthDevices, null);
                BleDeviceList storedDevices;
                if (!string.IsNullOrWhiteSpace(knownDevicesXml))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(BleDeviceList));
                    using (TextReader reader = new StringReader(knownDevicesXml))
                    {
                        storedDevices = (BleDeviceList)serializer.Deserialize(reader);
                    }
                }
                else
                {
                    storedDevices = new BleDeviceList();
                }

                foreach (BleDeviceType deviceType in deviceTypes)
                {
                    // For each of the ten types in order, the first stored device of that type
                    // wins and later duplicates are ignored. For example, stored Weight and ECG
                    // entries fill those two slots and the other eight get placeholders.
                    KnownDevices().Add(storedDevices.FirstOrDefault(p => p.DeviceType == deviceType) ?? BleDevice.None(deviceType));
                }
            }

            // An initialised scanner returns at once, so the reset below runs until initialisation
            // first succeeds; after a refused permission, every call repeats it.
            if (IsScannerInitialised())
            {
                return true;
            }

            // Resets session state and creates the measurement and packet collections that
            // AsyncInterrogate later only clears.
            SetIsMeasurementInProgress(false);
            connectedBleDevice = null;
            connectedPluginDevice = null;
            connectedBleDeviceParameters = null;
            incomingDataTimer = 0;
            lock (accessLock)
            {
                receivedMeasurements = new HealthDeviceMeasurements(false);
                incomingData = new List<Tuple<byte[], Guid>>();
            }
            SetIsScannerInitialised(false);

            LogService.Debug("Checking permission to scan for devices");
            // Scanning is gated on Location access; the service returns per-permission results,
            // and any granted entry counts as success.
            var result = await Xamarin.Forms.DependencyService.Get<IPermissionService>().CheckAccessAsync(Permission.Location);
            // Previous scan results are dropped whether or not permission is granted.
            bleDevices.Clear();
            if (!result.Any(p => p.State))
            {
                LogService.Debug("Permission to scan for devices not granted");
                return false;
            }

            SetIsScannerInitialised(true);
            LogService.Debug("BLE scanner initialised");
            // A brief warm-up scan runs with a 2 second adapter timeout and is stopped after half
            // a second. Another 4 seconds pass before the method reports success. StopScanning
            // returns before the stop completes, and the 4 second wait follows that call.
            StartScanReturnImmediately(TimeSpan.FromSeconds(2));
            await Task.Delay(500);
            StopScanning();
            await Task.Delay(4000);
            return true;
        }

        /// <summary>
        /// Starts scanning for devices
        /// </summary>
        internal bool StartScanReturnImmediately(TimeSpan timeout)
        {
            // Scanning before initialisation throws rather than returning false; false is kept for
            // a missing adapter.
            if (!IsScannerInitialised())
            {
                throw new NotSupportedException(Resources.AppResources.Error_BleManager_Not_Initialised);
            }

            var adapter = CrossBluetoothLE.Current.Adapter;
            if (adapter == null)
            {
                LogService.Error(Resources.AppResources.Error_BleManager_NullReference);
                return false;
            }

            // State, diagnostic message and started event are all issued before the scan begins on
            // a background task.
            SetScanningState(DeviceManagerState.Active);

            MessagingCenter.Send<DeviceManagerStateMessage>(new DeviceManagerStateMessage(
                Resources.AppResources.Message_BleManager_Start_Scanning, DeviceManagerState.Active),
                DiagnosticChannels.DEVICEMANAGER);

            // Fire event to notify subscribing parties that scanning has now started.
            scanningStartedEvent?.Invoke(this, EventArgs.Empty);

            // The scan task is not awaited; the method returns true as soon as the task is queued.
            Task.Run(() => this.AsyncScanAndMonitor(adapter, timeout));
            return true;
        }

        private async Task AsyncScanAndMonitor(IAdapter adapter, TimeSpan timeout)
        {
            // Each scan starts from an empty result list.
            BleDevices().Clear();

            // Handle scan timeout.
            adapter.ScanTimeout = (int)timeout.TotalSeconds * 1000;//set default timeout to the one given in the arguments
            adapter.ScanMode = ScanMode.LowLatency;
            // Both handlers stay subscribed until ScanTimeoutElapsed or StopScanning removes them.
            adapter.ScanTimeoutElapsed += ScanTimeoutElapsed;
            adapter.DeviceDiscovered += DeviceDiscovered;

            // Must execute within MainThread or the Plugin will wildly go off and do scans for devices at odd times!
            await ThreadHelper.RunOnMainThreadAsync<Task>(
                async () => await adapter.StartScanningForDevicesAsync(scanFilterOptions: null));
        }

        /// <summary>
        /// Handles each advertisement during a scan and logs its advertisement records one per
        /// line. Nameless devices are ignored, and a known Id has its name and signal strength
        /// refreshed silently. Only a first sighting creates a BleDevice of type None, switches the
        /// state to Updated and raises the discovered event.
        /// </summary>
        private void DeviceDiscovered(object sender, Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs e)
        {
            var name = e.Device.Name;
            var id = e.Device.Id;
            int rssi = e.Device.Rssi;
            StringBuilder builder = new StringBuilder();
            foreach (var element in e.Device.AdvertisementRecords)
            {
                builder.AppendLine(element.ToString());
            }
            LogService.Debug($"{Resources.AppResources.Debug_BleManager_FoundDevice} {name}, {id}, {builder}");
            // Devices without a name never enter bleDevices, whatever services they advertise.
            if (!String.IsNullOrEmpty(name))
            {
                IBleDevice device = bleDevices.FirstOrDefault(x => x.Id == id);
                if (device != null)
                {
                    device.Name = name;
                    device.Id = id;
                    device.Rssi = rssi;
                }
                else
                {
                    // The type starts as None; StampKnownDeviceType is where a device's type gets
                    // identified.
                    var bleDevice = new BleDevice(id, name, rssi, BleDeviceType.None);
                    bleDevices.Add(bleDevice);

                    DeviceEventArgs eventInfo = new DeviceEventArgs(bleDevice);

                    LogService.Debug($"{Resources.AppResources.Debug_BleManager_NewDevice} {name}");
                    SetScanningState(DeviceManagerState.Updated);
                    MessagingCenter.Send<DeviceManagerStateMessage>(new DeviceManagerStateMessage(
                        $"{Resources.AppResources.Message_BleManager_Discovered} {name}", DeviceManagerState.Updated),
                        DiagnosticChannels.DEVICEMANAGER);

                    // Fire event to notify subscribing parties that a new knownDevice has been detected and discovered.
                    deviceDiscoveredEvent?.Invoke(this, eventInfo);
                }
            }
        }

        /// <summary>
        /// Event handler for the scan timeout raised by the Bluetooth adapter.
        /// </summary>
        private void ScanTimeoutElapsed(object sender, EventArgs e)
        {
            var adapter = CrossBluetoothLE.Current.Adapter;
            // Unsubscribing here pairs with the subscriptions in AsyncScanAndMonitor, so a later
            // scan does not add a second copy of each handler.
            adapter.ScanTimeoutElapsed -= ScanTimeoutElapsed;
            adapter.DeviceDiscovered -= DeviceDiscovered;

            SetScanningState(DeviceManagerState.Idle);

            MessagingCenter.Send<DeviceManagerStateMessage>(new DeviceManagerStateMessage(
                Resources.AppResources.Message_BleManager_Complete_Scanning, DeviceManagerState.Idle),
                DiagnosticChannels.DEVICEMANAGER);

            // Fire event to notify subscribing parties that scanning has now completed.
            scanningFinishedEvent?.Invoke(this, EventArgs.Empty);
            LogService.Debug(Resources.AppResources.Debug_BleManager_Completed_Scanning);
        }

        /// <summary>
        /// Subscribed only while AsyncInterrogate runs. The raised event carries the session's
        /// IBleDevice from connectedBleDevice rather than the plugin device in the arguments, so
        /// subscribers get the same object that was passed to Connect.
        /// </summary>
        private void DeviceConnected(object sender, Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs e)
        {
            deviceWasConnected = true;
            SetScanningState(DeviceManagerState.Active);
            MessagingCenter.Send<DeviceManagerStateMessage>(new DeviceManagerStateMessage(
                $"{Resources.AppResources.Message_BleManager_Device_Connected} {e?.Device?.Name}", DeviceManagerState.Active),
                DiagnosticChannels.DEVICEMANAGER);

            // Fire event to notify subscribing parties that a device has been connected.
            deviceConnectedEvent?.Invoke(this, new DeviceEventArgs(connectedBleDevice, DeviceState.Connected));

            LogService.Debug($"{Resources.AppResources.Debug_BleManager_Device_Connected} {e.Device.Name}, {e.Device.Id}");
        }

        private async void DeviceDisconnected(object sender, Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs e)
        {
            // Clearing the flag first ends the session's processing loop and any polling; in
            // pairing mode it also lets the session loop reconnect.
            deviceWasConnected = false;
            await HandleDisconnectionAsync();
            LogService.Debug($"{Resources.AppResources.Debug_BleManager_Device_Disconnected} {e.Device.Name}, {e.Device.Id}");
        }

        private async void DeviceConnectionLost(object o, Plugin.BLE.Abstractions.EventArgs.DeviceErrorEventArgs deviceErrorEventArgs)
        {
            // A lost link is handled like an orderly disconnect: pending packets are flushed and
            // what was measured is reported.
            deviceWasConnected = false;
            await HandleDisconnectionAsync();
            LogService.Debug($"{Resources.AppResources.Debug_BleManager_Device_Connection_Lost} {deviceErrorEventArgs.Device.Name}, {deviceErrorEventArgs.Device.Id}");
        }

        private async Task HandleDisconnectionAsync()
        {
            // Parses any packets still queued, with no padding delay, before the final report; an
            // empty queue only advances the idle counter.
            await ProcessIncomingDataAsync(0, cts.Token);

            // Unlike the live event in ProcessIncomingDataAsync, this report fires whenever
            // anything was measured, including sets held back by the wait-for-last-measurement
            // flag.
            if (receivedMeasurements != null && receivedMeasurements.Count > 0)
            {
                deviceMeasurementReceivedEvent?.Invoke(this, new MeasurementEventArgs(connectedBleDevice, receivedMeasurements));
                SetScanningState(DeviceManagerState.Updated);
                MessagingCenter.Send<DeviceManagerStateMessage>(new DeviceManagerStateMessage(
                    $"Title_Device_Measurement {connectedBleDevice?.Name}", DeviceManagerState.Updated),
                    DiagnosticChannels.DEVICEMANAGER);
            }

            SetScanningState(DeviceManagerState.Idle);
            MessagingCenter.Send<DeviceManagerStateMessage>(new DeviceManagerStateMessage(
                $"{Resources.AppResources.Message_BleManager_Complete_Measurement} {connectedBleDevice?.Name}", DeviceManagerState.Idle),
                DiagnosticChannels.DEVICEMANAGER);

            // Fire event to notify subscribing parties that a device has been disconnected.
            deviceDisconnectedEvent?.Invoke(this, new DeviceEventArgs(connectedBleDevice));
        }

        internal void StopScanning()
        {
            var adapter = CrossBluetoothLE.Current.Adapter;

            // Nothing happens when the adapter is not scanning, so no finished event is raised in
            // that case.
            if (adapter.IsScanning)
            {
                // The stop runs on a background task and this method returns before it completes;
                // the state change, message and finished event follow only once the adapter has
                // stopped.
                Task.Run(async () =>
                {
                    adapter.ScanTimeoutElapsed -= ScanTimeoutElapsed;
                    adapter.DeviceDiscovered -= DeviceDiscovered;

                    //Must execute within MainThread to prevent issues in the plugin!
                    await ThreadHelper.RunOnMainThreadAsync<Task>(
                        async () => await adapter.StopScanningForDevicesAsync());

                    SetScanningState(DeviceManagerState.Idle);

                    MessagingCenter.Send<DeviceManagerStateMessage>(new DeviceManagerStateMessage(
                        Resources.AppResources.Message_BleManager_Complete_Scanning, DeviceManagerState.Idle),
                        DiagnosticChannels.DEVICEMANAGER);

                    scanningFinishedEvent?.Invoke(this, EventArgs.Empty);
                    LogService.Debug(Resources.AppResources.Debug_BleManager_Ended_Scanning);
                });
            }
        }

        /// <summary>
        /// Connects a give BleDevice to the BleManager
        /// If connected successfully then scan and measure and receive data from the device
        /// BleManager will process the data maintaining an order count and return an array of measurements
        /// when the device is disconnected
        /// </summary>
        /// <param name="bleDevice">The BleDevice to connect to</param>
        internal bool Connect(IBleDevice bleDevice, IKeyValuePairProvider bleDeviceParameters, bool pairing)
        {
            // The return value only says whether a session was started; the connection's outcome
            // arrives later through DeviceConnectedEvent, DeviceConnectFailEvent and
            // MeasurementFinishedEvent.
            if (!IsScannerInitialised())
            {
                throw new NotSupportedException(Resources.AppResources.Error_BleManager_Not_Initialised);
            }

            // Any scan is stopped first, even when the call then returns false because a session
            // is already running.
            StopScanning();

            if (IsMeasurementInProgress())
            {
                return false;
            }

            return ConnectAndMonitor(bleDevice, bleDeviceParameters, pairing);
        }

        /// <summary>
        /// Dis-connects any device currently connected to the BleManager
        /// </summary>
        internal void DisconnectAll()
        {
            // Without initialisation there is no session, so the call does nothing. StopMonitoring
            // only cancels; the session's own cleanup disconnects the device and raises the
            // finishing events.
            if (IsScannerInitialised())
            {
                LogService.Debug(Resources.AppResources.Debug_BleManager_Disconnecting);
                StopMonitoring();
            }
        }

        /// <summary>
        /// Connects to the given device, reads its device information and identifies its health device type.
        /// </summary>
        /// <param name="bleDevice">IBleDevice to interrogate</param>
        /// <param name="healthDeviceType">The expected health device type</param>
        internal async Task StampKnownDeviceType(IBleDevice bleDevice, BleDeviceType healthDeviceType)
        {
            if (!IsScannerInitialised())
            {
                throw new NotSupportedException(Resources.AppResources.Error_BleManager_Not_Initialised);
            }

            try
            {
                // Any running session or interrogation is cancelled before its source is disposed
                // and replaced.
                CancelPendingOperations();
            }
            catch (TaskCanceledException)
            {
            }
            cts?.Dispose();
            cts = new CancellationTokenSource();
            // The 30 second limit starts before connecting, so it covers the connection and every
            // read that takes cts.Token; reads called without a token are not bounded by it.
            cts.CancelAfter(30000); //must be done here to start before anything else

            // DeviceName starts as the advertised name and is replaced only if the GAP device name
            // can be read.
            bleDevice.DeviceName = bleDevice.Name;
         
            // Must execute within MainThread or the BLE service will wildly go off and do in its own timing!
            await ThreadHelper.RunOnMainThreadAsync<Task>(async () => 
            {
                List<Guid> serverSideServiceUuids = new List<Guid>();
                try
                {
                    var adapter = CrossBluetoothLE.Current.Adapter;

                    // A running scan is stopped and awaited directly here, without the state
                    // change and events that StopScanning issues.
                    if (IsScanning())
                    {
                        await adapter.StopScanningForDevicesAsync();
                    }
                    LogService.Debug($"{Resources.AppResources.Debug_BleManager_Scanning_Device} {bleDevice.Name}");

                    IDevice plugInDevice = null;	// Plugin Device from Scan

                    try
                    {
                        // A failed connection is logged and leaves plugInDevice null, so the
                        // service list stays empty and identification below runs with no service
                        // Ids.
                        plugInDevice = await adapter.ConnectToKnownDeviceAsync(bleDevice.Id, new ConnectParameters(false, true), cts.Token);
                    }
                    catch (Plugin.BLE.Abstractions.Exceptions.DeviceConnectionException DCe)
                    {
                        LogService.Error(Resources.AppResources.Error_BleManager_Connecting_Device + DCe.Message, DCe);
                    }
                    catch (Exception ex)
                    {
                        LogService.Error(Resources.AppResources.Error_BleManager_Interrogate + ex.Message, ex);
                    }

                    try
                    {
                        if (plugInDevice != null)
                        {
                            // Device discovery and connection and interrogation on this device are centralized in this section
                            var deviceServices = await plugInDevice.GetServicesAsync();

                            // These service Ids are what identification in the finally block uses;
                            // they stay empty if reading services fails.
                            serverSideServiceUuids = deviceServices.Select(p => p.Id).ToList();

                            LogService.Debug($"{Resources.AppResources.Debug_BleManager_Supported_Services} {serverSideServiceUuids.Count}");
                            foreach (Guid v in serverSideServiceUuids)
                            {
                                LogService.Debug(Resources.AppResources.Debug_BleManager_Device_UUID + v.ToString());
                            }

                            // Each standard service is found by comparing a service's Id with the
                            // UUID that BleDeviceHelper builds from that same Id and the standard
                            // service number; a missing service skips its reads.
                            var genericAccessService = deviceServices
                                .FirstOrDefault(p => p.Id == BleDeviceHelper.CreateUuidForService(p.Id, GattNativeServiceUuid.GenericAccess));
                            if (genericAccessService != null)
                            {
                                var nameCharacteristic = await genericAccessService
                                    .GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(genericAccessService.Id, GattNativeCharacteristicUuid.DeviceName));
                                if (nameCharacteristic != null && nameCharacteristic.CanRead)
                                {
                                    var nameValue = await nameCharacteristic.ReadAsync();
                                    if (nameValue != null)
                                    {
                                        // Trailing zero bytes are trimmed, so a padded value such
                                        // as "Scale\0\0" is stored as "Scale"; the other string
                                        // characteristics are handled the same way.
                                        bleDevice.DeviceName = System.Text.Encoding.UTF8.GetString(nameValue).TrimEnd('\0');
                                    }
                                    LogService.Debug($"{Resources.AppResources.Debug_BleManager_GAP_Name} {bleDevice.DeviceName}");
                                }
                            }

                            var deviceInformationService = deviceServices
                                .FirstOrDefault(p => p.Id == BleDeviceHelper.CreateUuidForService(p.Id, GattNativeServiceUuid.DeviceInformation));
                            if (deviceInformationService != null)
                            {
                                // Each information characteristic is read only when present and
                                // readable; otherwise the existing value on bleDevice stays.
                                var manufacturerNameCharacteristic = await deviceInformationService
                                    .GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(deviceInformationService.Id, GattNativeCharacteristicUuid.ManufacturerNameString));
                                if (manufacturerNameCharacteristic != null && manufacturerNameCharacteristic.CanRead)
                                {
                                    var manufacturerNameValue = await manufacturerNameCharacteristic.ReadAsync();
                                    if (manufacturerNameValue != null)
                                    {
                                        bleDevice.ManufacturerName = System.Text.Encoding.UTF8.GetString(manufacturerNameValue).TrimEnd('\0');
                                    }
                                    LogService.Debug($"{Resources.AppResources.Debug_BleManager_Manufacturer_Name} {bleDevice.ManufacturerName}");
                                }

                                var modelNameCharacteristic = await deviceInformationService
                                    .GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(deviceInformationService.Id, GattNativeCharacteristicUuid.ModelNumberString));
                                if (modelNameCharacteristic != null && modelNameCharacteristic.CanRead)
                                {
                                    var modelNameValue = await modelNameCharacteristic.ReadAsync();
                                    if (modelNameValue != null)
                                    {
                                        bleDevice.Model = System.Text.Encoding.UTF8.GetString(modelNameValue).TrimEnd('\0');
                                    }
                                    LogService.Debug($"{Resources.AppResources.Debug_BleManager_Model_Name} {bleDevice.Model}");
                                }

                                var serialNumberCharacteristic = await deviceInformationService
                                    .GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(deviceInformationService.Id, GattNativeCharacteristicUuid.SerialNumberString));
                                if (serialNumberCharacteristic != null && serialNumberCharacteristic.CanRead)
                                {
                                    var serialNumberValue = await serialNumberCharacteristic.ReadAsync(cts.Token);
                                    if (serialNumberValue != null)
                                    {
                                        bleDevice.Serial = System.Text.Encoding.UTF8.GetString(serialNumberValue).TrimEnd('\0');
                                    }
                                    LogService.Debug($"{Resources.AppResources.Debug_BleManager_Serial_Number} {bleDevice.Serial}");
                                }

                                var systemIDCharacteristic = await deviceInformationService
                                    .GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(deviceInformationService.Id, GattNativeCharacteristicUuid.SystemID));
                                if (systemIDCharacteristic != null && systemIDCharacteristic.CanRead)
                                {
                                    var systemIDValue = await systemIDCharacteristic.ReadAsync(cts.Token);
                                    if (systemIDValue != null)
                                    {
                                        // System ID is kept as dashed hex rather than text; for
                                        // example, bytes 0x01 0xAB become "01-AB".
                                        bleDevice.SystemID = BitConverter.ToString(systemIDValue);
                                    }
                                    LogService.Debug($"{Resources.AppResources.Debug_BleManager_System_ID} {bleDevice.SystemID}");
                                }

                                var hardwareRevisionCharacteristic = await deviceInformationService
                                    .GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(deviceInformationService.Id, GattNativeCharacteristicUuid.HardwareRevisionString));
                                if (hardwareRevisionCharacteristic != null && hardwareRevisionCharacteristic.CanRead)
                                {
                                    var hardwareRevisionValue = await hardwareRevisionCharacteristic.ReadAsync(cts.Token);
                                    if (hardwareRevisionValue != null)
                                    {
                                        bleDevice.HardwareVersion = System.Text.Encoding.UTF8.GetString(hardwareRevisionValue).TrimEnd('\0');
                                    }
                                    LogService.Debug($"{Resources.AppResources.Debug_BleManager_Hardware_Version} {bleDevice.HardwareVersion}");
                                }

                                var firmwareRevisionCharacteristic = await deviceInformationService
                                    .GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(deviceInformationService.Id, GattNativeCharacteristicUuid.FirmwareRevisionString));
                                if (firmwareRevisionCharacteristic != null && firmwareRevisionCharacteristic.CanRead)
                                {
                                    var firmwareRevisionValue = await firmwareRevisionCharacteristic.ReadAsync(cts.Token);
                                    if (firmwareRevisionValue != null)
                                    {
                                        bleDevice.FirmwareVersion = System.Text.Encoding.UTF8.GetString(firmwareRevisionValue).TrimEnd('\0');
                                    }
                                    LogService.Debug($"{Resources.AppResources.Debug_BleManager_Firmware_Version} {bleDevice.FirmwareVersion}");
                                }

                                var softwareRevisionCharacteristic = await deviceInformationService
                                    .GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(deviceInformationService.Id, GattNativeCharacteristicUuid.SoftwareRevisionString));
                                if (softwareRevisionCharacteristic != null && softwareRevisionCharacteristic.CanRead)
                                {
                                    var softwareRevisionValue = await softwareRevisionCharacteristic.ReadAsync(cts.Token);
                                    if (softwareRevisionValue != null)
                                    {
                                        bleDevice.SoftwareVersion = System.Text.Encoding.UTF8.GetString(softwareRevisionValue).TrimEnd('\0');
                                    }
                                    LogService.Debug($"{Resources.AppResources.Debug_BleManager_Software_Version} {bleDevice.SoftwareVersion}");
                                }
                            }

                            var batteryService = deviceServices
                                .FirstOrDefault(p => p.Id == BleDeviceHelper.CreateUuidForService(p.Id, GattNativeServiceUuid.Battery));
                            if (batteryService != null)
                            {
                                var batteryLevelCharacteristic = await batteryService
                                    .GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(batteryService.Id, GattNativeCharacteristicUuid.BatteryLevel));
                                // If the characteristic is missing, awaiting a null task throws.
                                // The outer catch logs it and closes the link, and identification
                                // still runs.
                                var batteryLevelValue = await batteryLevelCharacteristic?.ReadAsync();
                                // The first byte is the level; a null or empty value gives 0.
                                bleDevice.BatteryStatus = batteryLevelValue?.Count() > 0 ? batteryLevelValue[0] : 0;
                                LogService.Debug($"{Resources.AppResources.Debug_BleManager_Battery_Level} {bleDevice.BatteryStatus}");
                            }

                            var currentTimeService = deviceServices
                                .FirstOrDefault(p => p.Id == BleDeviceHelper.CreateUuidForService(p.Id, GattNativeServiceUuid.CurrentTime));
                            if (currentTimeService != null)
                            {
                                var currentTimeCharacteristic = await currentTimeService
                                    .GetCharacteristicAsync(BleDeviceHelper.CreateUuidForCharacteristic(currentTimeService.Id, GattNativeCharacteristicUuid.CurrentTime));
                                var currentTimeValue = await currentTimeCharacteristic?.ReadAsync();
                                // Only a 10-byte value is decoded; any other length leaves
                                // CurrentTime unchanged.
                                if (currentTimeValue.Length == 10)
                                {
                                    // The year is two bytes, low byte first: bytes 0x10 then 0x02
                                    // give 0x0210, that is 528. The next five bytes are month,
                                    // day, hour, minute and second.
                                    var currentTimeYear = currentTimeValue[1] << 8 | currentTimeValue[0];
                                    bleDevice.CurrentTime = new DateTime(currentTimeYear, currentTimeValue[2], currentTimeValue[3],
                                        currentTimeValue[4], currentTimeValue[5], currentTimeValue[6]);

                                    // Index 0 is empty and 1 to 7 run Monday to Sunday, so the day
                                    // byte at offset 7 indexes the array directly.
                                    string[] daysOfWeek = {String.Empty,
                                        Resources.AppResources.DayOfTheWeek_Monday, Resources.AppResources.DayOfTheWeek_Tuesday, Resources.AppResources.DayOfTheWeek_Wednesday,
                                        Resources.AppResources.DayOfTheWeek_Thursday, Resources.AppResources.DayOfTheWeek_Friday, Resources.AppResources.DayOfTheWeek_Saturday,
                                        Resources.AppResources.DayOfTheWeek_Sunday };

                                    LogService.Debug($"{Resources.AppResources.Debug_BleManager_Current_Time}{bleDevice.CurrentTime} {daysOfWeek[currentTimeValue[7]]}");
                                }
                            }

                            // On success the interrogation link is closed here; the catch below
                            // closes it after failures that occur once connected.
                            await adapter.DisconnectDeviceAsync(plugInDevice);
                            LogService.Debug("Device interrogation complete");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogService.Error(Resources.AppResources.Error_BleManager_Scanning_Device + ex.Message, ex);
                        // A failed read or lookup skipped the disconnect above; the link is closed here.
                        if (plugInDevice != null)
                        {
                            await adapter.DisconnectDeviceAsync(plugInDevice);
                        }
                    }
                }
                finally
                {
                    // The device scanning, connection and interrogation is now complete.
                    // Use the retrieved information to attempt to identify the device's type via its Health Service UUID and other attributes.
                    try
                    {
                        try
                        {
                            // bleDevice is passed by reference, so the helper may put a different
                            // object there, and the events below then carry that object.
                            if (BleDeviceHelper.IdentifyHealthDevice(serverSideServiceUuids, ref bleDevice, healthDeviceType))
                            {
                                LogService.Debug($"{Resources.AppResources.Debug_BleManager_Discovery}: {bleDevice.DeviceType}");
                            }
                            else
                            {
                                LogService.Debug(Resources.AppResources.Debug_BleManager_Device_Not_Found);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogService.Error(Resources.AppResources.Error_BleManager_Analysis_Error + ex.Message, ex);
                        }
                    }
                    finally
                    {
                        // Fire event to notify subscribing parties that the device has been identified.
                        deviceIdentifiedEvent?.Invoke(this, new DeviceEventArgs(bleDevice));

                        // The device was read and its link closed; those waiting for that
                        // disconnect hear of it once it is identified.
                        if (serverSideServiceUuids.Any())
                        {
                            deviceDisconnectedEvent?.Invoke(this, new DeviceEventArgs(bleDevice));
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Connects to the given device and reads its battery level.
        /// </summary>
        internal async Task<int?> ReadBatteryStatusAsync(IBleDevice bleDevice)
        {
            // The stopwatch only measures the call for the log line below.
            var batteryTimeout = new Stopwatch();
            batteryTimeout.Start();

            using (var taskCancellationTokenSource = new CancellationTokenSource())
            {
                // Five seconds bounds the connect and service lookup. The same token goes to
                // Task.Run, so an already cancelled token would keep the task from starting and
                // make the await throw.
                taskCancellationTokenSource.CancelAfter(5000);

                return await Task.Run(async () =>
                {
                    // StopScanning returns before the scan has actually stopped.
                    StopScanning();
                    int? batteryLevel = null;
                    try
                    {
                        // Connection failures are logged and leave the result null; once a device
                        // is linked, the finally block closes the link even if reading fails.
                        IDevice pluginDevice = await CrossBluetoothLE.Current.Adapter.ConnectToKnownDeviceAsync(bleDevice.Id, new ConnectParameters(false, true), taskCancellationTokenSource.Token);

                        if (null != pluginDevice)
                        {
                            try
                            {
                                var services = await pluginDevice.GetServicesAsync(taskCancellationTokenSource.Token);
                                // The battery service is passed to the helper exactly as found,
                                // null included.
                                batteryLevel = await BleDeviceHelper.ReadBatteryStatus(
                                    services.FirstOrDefault(p => p.Id == BleDeviceHelper.CreateUuidForService(p.Id, GattNativeServiceUuid.Battery)),
                                    taskCancellationTokenSource.Token);
                            }
                            finally
                            {
                                await CrossBluetoothLE.Current.Adapter.DisconnectDeviceAsync(pluginDevice);
                            }
                        }
                    }
                    catch (Plugin.BLE.Abstractions.Exceptions.DeviceConnectionException DCe)
                    {
                        LogService.Error($"Unable to read battery status: {DCe.Message}", DCe);
                    }
                    catch (Exception ex)
                    {
                        LogService.Error($"Unable to read battery status: {ex.Message}", ex);
                    }
                    LogService.Error($"Battery status stopwatch elapsed in ms: {batteryTimeout.ElapsedMilliseconds}");
                    batteryTimeout.Stop();
                    // Cancellation is only logged; whatever level was read is still returned.
                    if (taskCancellationTokenSource.IsCancellationRequested) { LogService.Error("Battery status task cancelled"); }
                    return batteryLevel;
                }, taskCancellationTokenSource.Token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Replaces the known device of the same device type with the given device.
        /// </summary>
        internal void UpdateKnownDevice(IBleDevice bleDevice)
        {
            // Devices of type None have no slot and are ignored. Otherwise the first slot of that
            // type is overwritten in place, which the observable collection reports as a
            // replacement. Initialisation gives each of the ten listed types a slot, and the cast
            // needs the concrete BleDevice type.
            if (bleDevice.DeviceType != BleDeviceType.None)
            {
                int index = KnownDevices().IndexOf(KnownDevices().FirstOrDefault(p => p.DeviceType == bleDevice.DeviceType));
                KnownDevices()[index] = (BleDevice)bleDevice;
            }
        }

        /// <summary>
        /// Stores the known devices in the configuration.
        /// </summary>
        internal Task SaveKnownDevicesAsync()
        {
            // Writes every slot, placeholders included, as XML under the key
            // InitialiseScannerAsync reads, so a later first initialisation restores them. The
            // string is built before the writer is disposed, and the returned task is the
            // repository save.
            BleDeviceList deviceList = new BleDeviceList();
            deviceList.AddRange(KnownDevices());
            XmlSerializer serializer = new XmlSerializer(typeof(BleDeviceList));
            using (StringWriter textWriter = new StringWriter())
            {
                serializer.Serialize(textWriter, deviceList);
                return configurationRepository.SaveStringAsync(ConfigurationKey.HealthDevices, textWriter.ToString());
            }
        }

        internal bool IsDeviceKnown(string name, BleDeviceType deviceType)
        {
            // No connection is made; the result only says whether the helper maps the name to the
            // given type.
            return BleDeviceHelper.IdentifyHealthDeviceFromName(name) == deviceType;
        }

        /// <summary>
        /// Connects with a 5 second limit, lets the device send the command over its services, and
        /// disconnects in a finally block once linked. On success it returns the device's result;
        /// on any failure the caller's command object comes back with Success false.
        /// </summary>
        internal async Task<IDeviceCommand> SendCommand(IBleDevice bleDevice, IDeviceCommand deviceCommand)
        {
            var repetitionTimeout = new Stopwatch();
            repetitionTimeout.Start();

            using (var taskCancellationTokenSource = new CancellationTokenSource())
            {
                taskCancellationTokenSource.CancelAfter(5000);

                return await Task.Run(async () =>
                {
                    StopScanning();
                    IDeviceCommand result = deviceCommand;
                    // Success is cleared on the caller's own object before anything else, so a
                    // failed send returns it marked unsuccessful.
                    result.Success = false;

                    try
                    {
                        IDevice pluginDevice = await CrossBluetoothLE.Current.Adapter.ConnectToKnownDeviceAsync(bleDevice.Id, new ConnectParameters(false, true), taskCancellationTokenSource.Token);

                        if (null != pluginDevice)
                        {
                            try
                            {
                                // Unlike the battery read, service discovery here is not bounded
                                // by the token; only the connect and the send use it.
                                var services = await pluginDevice.GetServicesAsync();
                                result = await bleDevice.SendDataAsync(services, deviceCommand, taskCancellationTokenSource.Token);
                            }
                            finally
                            {
                                await CrossBluetoothLE.Current.Adapter.DisconnectDeviceAsync(pluginDevice);
                            }
                        }
                    }
                    catch (Plugin.BLE.Abstractions.Exceptions.DeviceConnectionException DCe)
                    {
                        LogService.Error($"{Resources.AppResources.Error_BleManager_Interrogate} {DCe.Message}", DCe);
                    }
                    catch (Exception ex)
                    {
                        LogService.Error($"{Resources.AppResources.Error_BleManager_Interrogate} {ex.Message}", ex);
                    }
                    LogService.Error($"Command communication stopwatch elapsed in ms: {repetitionTimeout.ElapsedMilliseconds}");
                    repetitionTimeout.Stop();
                    if (taskCancellationTokenSource.IsCancellationRequested) { LogService.Error(Resources.AppResources.Error_BleManager_Task_Cancelled); }
                    return result;
                }, taskCancellationTokenSource.Token).ConfigureAwait(false);
            }
        }

        private static void LogDebug(string format, object[] args)
        {
            // The prefix is added to the format string, so argument placeholders keep their
            // positions: ("{0} found", [x]) logs "BleManager: x found".
            LogService.Debug(string.Format("BleManager: " + format, args));
        }

        private bool ConnectAndMonitor(IBleDevice bleDevice, IKeyValuePairProvider bleDeviceParameters, bool pairing)
		{
            // A null device or empty Id returns false before any cancellation, so a running
            // session is left alone.
            if (bleDevice == null || bleDevice.Id == System.Guid.Empty)
            {
                // Not a valid Guid, return false
                return false;
            }

            try
            {
                // The previous source is cancelled before it is disposed and replaced by a fresh
                // one for the new session.
                CancelPendingOperations();
			}
			catch (TaskCanceledException)
			{
			}

            cts?.Dispose();
            cts = new CancellationTokenSource();
            // The session runs on the thread pool and the method returns true at once; the token
            // only keeps the task from starting if it is cancelled before the task is scheduled.
            Task.Run(() => this.AsyncInterrogate(bleDevice, bleDeviceParameters, pairing), cts.Token);

            return true;
        }

        /// <summary>
        /// Reads a non-notifying characteristic repeatedly while the device is linked and the
        /// session is not cancelled, queuing each value as a packet. Each cycle lasts at least
        /// pollingInterval: with 1000 ms and a 300 ms read, the loop waits 700 ms, while a read of
        /// 1000 ms or more starts the next at once. Any exception, including a cancelled wait, is
        /// logged and ends polling.
        /// </summary>
        private void StartPolling(int pollingInterval, ICharacteristic characteristic)
        {
            Task.Run(async () =>
            {
                try
                {
                    // A null cts makes the comparison null rather than false, so it also ends the
                    // loop; the session loops use the same test.
                    while (deviceWasConnected && cts?.Token.IsCancellationRequested == false)
                    {
                        Stopwatch stopwatch = new Stopwatch();
                        stopwatch.Start();
                        // The read uses the session token, so cancelling the session interrupts a
                        // pending read.
                        byte[] value = await characteristic?.ReadAsync(cts.Token);
                        Guid serviceGuid = characteristic.Service.Id;
                        // Queued under the lock so it cannot interleave with a processing pass's
                        // parsing or removal.
                        lock (accessLock)
                        {
                            incomingData.Add(new Tuple<byte[], Guid>(value, serviceGuid));
                        }
                        LogService.Debug($"Polled {connectedBleDevice.Name} {Resources.AppResources.Debug_BleManager_Data} {BitConverter.ToString(value)}");
                        stopwatch.Stop();
                        TimeSpan elapsed = stopwatch.Elapsed;
                        if (elapsed.TotalMilliseconds < pollingInterval)
                        {
                            int remaining = pollingInterval - (int)elapsed.TotalMilliseconds;
                            await Task.Delay(remaining, cts.Token);
                            LogService.Debug($"Polling waited {remaining} ms");
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogService.Error($"Polling failed for {connectedBleDevice.Name} {Resources.AppResources.Debug_BleManager_Data} {ex.Message}", ex);
                }
            });
        }

        /// <summary>
        /// Cancels the session at most once and clears the in-progress flag; session cleanup calls
        /// it for characteristics whose notifications it does not stop.
        /// </summary>
        private void AbortMeasurement()
        {
            if (cts != null && !cts.Token.IsCancellationRequested)
            {
                cts?.Cancel();
            }
            SetIsMeasurementInProgress(false);
        }

        /// <summary>
        /// Cancels without disconnecting; AsyncInterrogate's finally block does the disconnection
        /// and reporting.
        /// </summary>
        private void StopMonitoring()
        {
            LogService.Debug("Stopping device monitoring");
            CancelPendingOperations();
            SetIsMeasurementInProgress(false);
        }

        /// <summary>
        /// Notification handler for measurement characteristics: it queues the current value with
        /// its service Id under the lock and leaves parsing to the processing loop. Any failure,
        /// such as a null characteristic, is logged and that packet is dropped.
        /// </summary>
        private void CharacteristicValueUpdated(object sender, Plugin.BLE.Abstractions.EventArgs.CharacteristicUpdatedEventArgs args)
        {
            try
            {
                byte[] rawMeasurementBytes = args.Characteristic?.Value;
                Guid serviceGuid = args.Characteristic.Service.Id;

                lock (accessLock)
                {
                    incomingData.Add(new Tuple<byte[], Guid>(rawMeasurementBytes, serviceGuid));
                }
                LogService.Debug($"{Resources.AppResources.Debug_BleManager_Received} {connectedBleDevice?.Name} {Resources.AppResources.Debug_BleManager_Data} {BitConverter.ToString(rawMeasurementBytes)}");
            }
            catch (Exception e)
            {
                LogService.Error(Resources.AppResources.Error_BleManager_Characteristic_Change + connectedBleDevice?.Name, e);
            }
        }

        /// <summary>
        /// Does nothing when there is no source or it is already cancelled.
        /// </summary>
        private void CancelPendingOperations()
        {
            if (cts?.IsCancellationRequested == false)
            {
                cts?.Cancel();
            }
        }

        /// <summary>
        /// Performs one processing pass. Under the lock it counts idle passes, prompts a negotiator
        /// after too many, and parses each queued packet into receivedMeasurements. It then removes
        /// the parsed packets, raises the live event if something new arrived, and pads the pass to
        /// processingDelay. Nothing is parsed while no session device is set.
        /// </summary>
        private async Task ProcessIncomingDataAsync(int processingDelay, CancellationToken cancellationToken)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            bool measurementsAdded = false;
            int parsedPackets = 0;

            if (connectedBleDevice != null)
            {
                lock (accessLock)
                {
                    HealthDeviceMeasurements measurements = null;
                    // Idle counting example: with IncomingDataLoopWait 3, the fourth consecutive
                    // empty pass makes the count 4, which exceeds 3, so the negotiator is prompted
                    // and the count resets to 0.
                    if (!incomingData.Any())
                    {
                        incomingDataTimer++;
                    }
                    else
                    {
                        incomingDataTimer = 0;
                    }

                    if (incomingDataTimer > connectedBleDevice.IncomingDataLoopWait)
                    {
                        if (connectedBleDevice.IncomingDataHandledByNegotiator)
                        {
                            // After the idle threshold, a negotiator device is called with null
                            // data. Its task is waited on through Result because await cannot be
                            // used inside a lock statement; for other devices only the counter
                            // resets.
                            measurements = connectedBleDevice.HandleIncomingData(null).Result;
                            receivedMeasurements.Amalgamate(measurements, out bool negotiatorAmalgamated);
                            measurementsAdded |= negotiatorAmalgamated;
                        }
                        incomingDataTimer = 0;
                    }

                    LogService.Debug($"Processing {incomingData.Count} incoming packets, idle count {incomingDataTimer}");
                    // The count is taken now so that only these packets are removed later.
                    parsedPackets = incomingData.Count;
                    foreach (Tuple<byte[], Guid> data in incomingData)
                    {
                        if (connectedBleDevice.IncomingDataHandledByNegotiator)
                        {
                            measurements = connectedBleDevice.HandleIncomingData(data.Item1).Result;
                        }
                        else
                        {
                            // The parser is chosen by the device's health device Id and the
                            // service that sent the packet; a null result becomes an empty set so
                            // the steps below still run.
                            measurements = HealthDeviceService.GattCharacteristicForHealthDevice(connectedBleDevice.HealthDeviceID, data.Item2)
                                .Read(data.Item1, connectedBleDeviceParameters?.Provide()) ?? new HealthDeviceMeasurements(false);
                        }

                        // Overwritten for each packet, so the last packet in the batch decides
                        // whether live events are held back.
                        receivedMeasurementsContainsLastMeasurement = measurements.WaitForLastMeasurement;

                        // Identity fields are added to each packet's set unless the parser
                        // supplied them. Every merged set therefore carries the battery level
                        // (when known), device name, serial, model, manufacturer and system ID.
                        if (batteryStatus.HasValue)
                        {
                            if (measurements.All(m => m.Identifier != "BatteryLevel"))
                            {
                                measurements.Add(new HealthDeviceMeasurement("BatteryLevel", batteryStatus, "%"));
                            }
                        }
                        if (measurements.All(m => m.Identifier != "DeviceName"))
                        {
                            measurements.Add(new HealthDeviceMeasurement("DeviceName", connectedBleDevice.DeviceName, string.Empty));
                        }
                        if (measurements.All(m => m.Identifier != "SerialNumber"))
                        {
                            measurements.Add(new HealthDeviceMeasurement("SerialNumber", connectedBleDevice.Serial, string.Empty));
                        }
                        if (measurements.All(m => m.Identifier != "ModelNumber"))
                        {
                            measurements.Add(new HealthDeviceMeasurement("ModelNumber", connectedBleDevice.Model, string.Empty));
                        }
                        if (measurements.All(m => m.Identifier != "ManufacturerName"))
                        {
                            measurements.Add(new HealthDeviceMeasurement("ManufacturerName", connectedBleDevice.ManufacturerName, string.Empty));
                        }
                        if (measurements.All(m => m.Identifier != "SystemID"))
                        {
                            measurements.Add(new HealthDeviceMeasurement("SystemID", connectedBleDevice.SystemID, string.Empty));
                        }

                        // Amalgamate reports whether anything was added; the flag accumulates over
                        // the batch and the negotiator prompt.
                        receivedMeasurements.Amalgamate(measurements, out bool amalgamated);
                        measurementsAdded |= amalgamated;
                    }
                }

                // Only the packets parsed above are removed, under a separate lock, so packets
                // added between the two locks stay queued for the next pass. The disconnect's pass
                // or a session's reset may have emptied the list meanwhile.
                lock (accessLock)
                {
                    incomingData.RemoveRange(0, Math.Min(parsedPackets, incomingData.Count));
                }

                // The live event fires only when this pass added data, the set is non-empty and
                // the last packet did not ask to wait; it carries the whole accumulated set, not
                // just this pass's packets.
                if (receivedMeasurements != null && receivedMeasurements.Count > 0 && measurementsAdded && !receivedMeasurementsContainsLastMeasurement)
                {
                    deviceMeasurementReceivedEvent?.Invoke(this, new MeasurementEventArgs(connectedBleDevice, receivedMeasurements));
                    SetScanningState(DeviceManagerState.Updated);
                    MessagingCenter.Send<DeviceManagerStateMessage>(new DeviceManagerStateMessage(
                        $"Title_Device_Measurement {connectedBleDevice?.Name}", DeviceManagerState.Updated),
                        DiagnosticChannels.DEVICEMANAGER);
                }
            }

            stopwatch.Stop();
            TimeSpan elapsed = stopwatch.Elapsed;
            // Pads each pass to processingDelay: a 500 ms delay with 120 ms of processing waits
            // 380 ms, and 0, as on disconnect, never waits. The wait uses the given token, so
            // cancellation throws out of the pass.
            if (elapsed.TotalMilliseconds < processingDelay)
            {
                LogService.Debug($"Incoming data processed in {(int)elapsed.TotalMilliseconds} ms");
                int remaining = processingDelay - (int)elapsed.TotalMilliseconds;
                await Task.Delay(remaining, cancellationToken);
                LogService.Debug($"Incoming data processing waited {remaining} ms");
            }
        }

        /// <summary>
        /// Runs one measurement session until cancelled: it connects, negotiates, starts
        /// notifications or polling, and processes packets while linked. Without pairing, one
        /// connection is tried and the session ends once that link is gone or never becomes ready.
        /// With pairing, it keeps reconnecting and retries every second until cancelled. Cleanup
        /// unsubscribes, stops notifications, disconnects, resets state and raises the finishing
        /// events.
        /// </summary>
        private async Task AsyncInterrogate(IBleDevice bleDevice, IKeyValuePairProvider bleDeviceParameters, bool pairing)
        {
            // Session state is reset first; receivedMeasurements and incomingData must already
            // exist from InitialiseScannerAsync, and Connect's initialisation check precedes every
            // session.
            batteryStatus = null;
            SetIsMeasurementInProgress(true);
            connectedBleDevice = bleDevice;
            deviceWasConnected = false;
            bool firstAttempt = true;
            receivedMeasurementsContainsLastMeasurement = false;
            connectedBleDeviceParameters = bleDeviceParameters;
            NegotiationResult negotiationResult = null;
            lock (accessLock)
            {
                receivedMeasurements.Clear();
                incomingData.Clear();
            }

            try
            {
                try
                {
                    // Keep the screen awake while the device is being monitored
                    await ThreadHelper.RunOnMainThreadAsync(() => { Xamarin.Essentials.DeviceDisplay.KeepScreenOn = true; });

                    IService batteryService = null;
                    // Adapter connection events are watched only for this session and are removed
                    // in the finally block.
                    CrossBluetoothLE.Current.Adapter.DeviceConnected += DeviceConnected;
                    CrossBluetoothLE.Current.Adapter.DeviceDisconnected += DeviceDisconnected;
                    CrossBluetoothLE.Current.Adapter.DeviceConnectionLost += DeviceConnectionLost;

                    while (cts?.Token.IsCancellationRequested == false)
                    {
                        // A connection is attempted only while unlinked, and only on the first
                        // pass unless pairing.
                        if (!deviceWasConnected && (firstAttempt || pairing))
                        {
                            try
                            {
                                negotiationResult = null;
                                connectedBleDevice = bleDevice;

                                LogService.Debug($"{Resources.AppResources.Debug_BleManager_Connecting_Device} {bleDevice.Name} ID {bleDevice.Id}");

                                // The connect waits on the session token, so DisconnectAll or a
                                // new session cancels a pending connect.
                                connectedPluginDevice = await CrossBluetoothLE.Current.Adapter.
                                    ConnectToKnownDeviceAsync(bleDevice.Id, new ConnectParameters(false, true), cts.Token);

                                if (connectedPluginDevice != null)
                                {
                                    // The device is marked linked before the adapter's connected
                                    // event may arrive, so the measurement branch below can run in
                                    // the same pass.
                                    deviceWasConnected = true;
                                    await Task.Delay(250);

                                    var deviceServices = await connectedPluginDevice.GetServicesAsync();
                                    batteryService = deviceServices
                                        .FirstOrDefault(p => p.Id == BleDeviceHelper.CreateUuidForService(p.Id, GattNativeServiceUuid.Battery));

                                    // The device's negotiation chooses the measurement
                                    // characteristics, may report a battery level, and receives
                                    // CharacteristicValueUpdated as its packet handler.
                                    negotiationResult = await bleDevice.StartMeasurementAsync(deviceServices, cts.Token, CharacteristicValueUpdated);
                                }
                                else if (!firstAttempt && !pairing)
                                {
                                    cts.Cancel();
                                }
                            }
                            catch (Plugin.BLE.Abstractions.Exceptions.DeviceConnectionException DCe)
                            {
                                LogService.Error($"{Resources.AppResources.Error_BleManager_Interrogate} {DCe?.Message}", DCe);
                            }
                            catch (Exception ex)
                            {
                                LogService.Error($"{Resources.AppResources.Error_BleManager_Interrogate} {ex?.Message}", ex);
                            }
                            // Set even after a failed attempt, so a non-pairing session falls
                            // through to the cancelling branch below.
                            firstAttempt = false;
                        }

                        if (deviceWasConnected && negotiationResult != null && negotiationResult.IsReadyToMeasure && cts?.Token.IsCancellationRequested == false)
                        {
                            // A level supplied by negotiation is used as is; otherwise the battery
                            // service is read if the device has one. With neither, the level stays
                            // null.
                            if (!negotiationResult.BatteryStatus.HasValue && batteryService != null)
                            {
                                await Task.Delay(250);
                                batteryStatus = await BleDeviceHelper.ReadBatteryStatus(batteryService, cts.Token);
                            }
                            else
                            {
                                batteryStatus = negotiationResult.BatteryStatus;
                            }

                            await Task.Delay(250);

                            foreach (var characteristic in negotiationResult.MeasurementCharacteristics)
                            {
                                // Notifying characteristics feed packets through
                                // CharacteristicValueUpdated, and readable ones without
                                // notifications are polled every 1000 ms; characteristics that do
                                // neither are left alone.
                                if (characteristic.IsUsingNotifications())
                                {
                                    characteristic.ValueUpdated += CharacteristicValueUpdated;
                                    await characteristic.StartUpdatesAsync();
                                }
                                else if ((characteristic.Properties & CharacteristicPropertyType.Read) > 0)
                                {
                                    StartPolling(1000, characteristic);
                                }
                            }

                            incomingDataTimer = 0;
                            // Runs until a disconnect clears the flag or the session is cancelled;
                            // each pass is padded to the device's IncomingDataProcessingDelay.
                            while (deviceWasConnected && cts?.Token.IsCancellationRequested == false)
                            {
                                await ProcessIncomingDataAsync(connectedBleDevice.IncomingDataProcessingDelay, cts.Token);
                                LogService.Debug("Incoming data processed");
                            }
                        }
                        else if (pairing && cts?.Token.IsCancellationRequested == false)
                        {
                            // Pairing without a ready device waits a second and retries; a
                            // cancelled wait throws, which the catch below logs before cleanup.
                            await Task.Delay(1000, cts.Token);
                        }
                        else if (!pairing && !firstAttempt)
                        {
                            // Non-pairing sessions end here once the first attempt is over and the
                            // device is unlinked or not ready, for example after a disconnect or a
                            // negotiation that is not ready to measure.
                            cts.Cancel();
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogService.Error($"{Resources.AppResources.Error_BleManager_Device_Acquisition} {ex?.Message}", ex);
                }
            }
            finally
            {
                try
                {
                    LogService.Debug($"Device monitoring ended, cancellation requested: {cts.Token.IsCancellationRequested}");
                    // Handlers are removed first, so adapter events arriving during cleanup no
                    // longer reach this manager.
                    CrossBluetoothLE.Current.Adapter.DeviceConnected -= DeviceConnected;
                    CrossBluetoothLE.Current.Adapter.DeviceDisconnected -= DeviceDisconnected;
                    CrossBluetoothLE.Current.Adapter.DeviceConnectionLost -= DeviceConnectionLost;

                    if (negotiationResult != null)
                    {
                        foreach (var characteristic in negotiationResult.AllCharacteristics)
                        {
                            // Notifications are stopped only when the session became ready to
                            // measure; for any other characteristic the session is cancelled and
                            // marked finished instead, which does nothing further if it is already
                            // cancelled.
                            if (characteristic.IsUsingNotifications() && negotiationResult.IsReadyToMeasure)
                            {
                                // Disabling notifications. Disable, or the BP device crashes (Android)
                                try
                                {
                                    await characteristic.StopUpdatesAsync();
                                }
                                catch (Exception ex)
                                {
                                    LogService.Error(Resources.AppResources.Error_BleManager_Characteristic, ex);
                                }
                                // The handler is removed whether or not stopping succeeded.
                                characteristic.ValueUpdated -= CharacteristicValueUpdated;
                            }
                            else
                            {
                                AbortMeasurement();
                            }
                        }
                    }

                    // The device's own stop runs before the plugin link is closed, and only while
                    // the link is still up; a device that has already disconnected skips both.
                    if (connectedPluginDevice != null && deviceWasConnected)
                    {
                        await bleDevice.StopMeasurementAsync();
                        //be sure plugin device is disconnected as well
                        await CrossBluetoothLE.Current.Adapter.DisconnectDeviceAsync(connectedPluginDevice);
                        LogService.Debug($"Disconnected from: {connectedPluginDevice.Name}");
                    }
                }
                finally
                {
                    // A session that never reached the device is reported as a failed connect.
                    if (connectedPluginDevice == null)
                    {
                        deviceConnectFailEvent?.Invoke(this, new DeviceEventArgs(bleDevice));
                    }

                    SetIsMeasurementInProgress(false);
                    connectedBleDevice = null;
                    connectedPluginDevice = null;
                    batteryStatus = null;
                    // Cleared under the lock the producers use, so a late packet cannot interleave
                    // with the reset.
                    lock (accessLock)
                    {
                        receivedMeasurements.Clear();
                        incomingData.Clear();
                    }

                    // Raised on every session end, after the fail event and the state reset, so
                    // subscribers already see IsMeasurementInProgress as false.
                    measurementFinishedEvent?.Invoke(this, EventArgs.Empty);
                    LogService.Debug(Resources.AppResources.Debug_BleManager_Disconnect_Complete);

                    // The screen stayed on for the whole session, connection attempts included,
                    // and is released only after the finishing events.
                    await ThreadHelper.RunOnMainThreadAsync(() => { Xamarin.Essentials.DeviceDisplay.KeepScreenOn = false; });
                }
            }
        }
    }
}
