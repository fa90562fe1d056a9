using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Dalrinor.Protobuf;
using PeakFlowSmartOneSDK;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using SyroVia.Bluetooth;
using SyroVia.Bluetooth.HealthDevices;
using SyroVia.Bluetooth.HealthDevices.MeasurementConverters;
using SyroVia.Bluetooth.HealthDevices.MeasurementNegotiators;
using SyroVia.Bluetooth.ViewModels;
using SyroVia.Data;
using SyroVia.FormControls;
using SyroVia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace SyroVia.Tests
{
    public class BluetoothTests
    {
        internal static byte[] Bytes(string hex)
            => hex.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(b => byte.Parse(b, NumberStyles.HexNumber)).ToArray();

        private static object ValueOf(HealthDeviceMeasurements measurements, string identifier)
            => measurements.First(m => m.Identifier == identifier).Value;

        // Characteristic values as the devices send them: SFLOAT 120/80/93 mmHg; SpO2 97 % at 72 bpm
        // (SFLOAT); FLOAT 366e-1 °C; 14000 x 0.005 kg and 6000 x 0.01 lb; Nonin 0x05 frame with 72 bpm
        // and 16 breaths; Beurer AS95 0x48 frame with 10000 steps and its checksum.
        [Theory]
        [InlineData(typeof(BloodPressureMeasurementConverter), "00 78 00 50 00 5D 00", HealthID.BP_SYSTOLIC, 120.0)]
        [InlineData(typeof(SpO2SpotMeasurementConverter), "00 61 00 48 00", HealthID.PULSE_OXY, 97.0)]
        [InlineData(typeof(SpO2ContinuousMeasurementConverter), "00 61 00 48 00", HealthID.PULSE_RATE, 72.0)]
        [InlineData(typeof(GattTemperatureMeasurementConverter), "00 6E 01 00 FF", HealthID.TEMPERATURE, 36.6)]
        [InlineData(typeof(GattWeightMeasurementConverter), "00 B0 36 00 00", HealthID.WEIGHT, 70.0)]
        [InlineData(typeof(GattWeightMeasurementConverter), "01 70 17 00 00", HealthID.WEIGHT, 27.216)]
        [InlineData(typeof(NoninRespirationRateMeasurementConverter), "05 00 48 01 10", HealthID.RESP_RATE, 16.0)]
        [InlineData(typeof(BeurerAS95ActivityMonitorMeasurementConverter), "48 00 27 10 00 00 00 00 01 F4 00 03 E8 00 3C 9B", HealthID.STEP_COUNT, 10000.0)]
        public void ConverterTurnsCharacteristicBytesIntoItsMeasurement(Type converter, string hex, string identifier, double expected)
        {
            var measurements = ((IMeasurementConverter)Activator.CreateInstance(converter)).Convert(Bytes(hex), null);

            Assert.Equal(expected, Convert.ToDouble(ValueOf(measurements, identifier)), 2);
        }

        // SFLOAT 2047 x 10^-1 mmHg; SpO2 with measurement and device status; Koogeek 36.58 °C with
        // no timestamp or type; flags and 14000 x 0.005 kg alone; a Creative Medical measuring
        // frame (type 1, 30 s, systolic 120 mmHg, normal).
        [Theory]
        [InlineData(typeof(BloodPressureMeasurementConverter), "00 FF F7 50 00 5D 00", HealthID.BP_SYSTOLIC, 204.7)]
        [InlineData(typeof(SpO2ContinuousMeasurementConverter), "0C 61 00 48 00 00 00 00 00 00", HealthID.PULSE_RATE, 72.0)]
        [InlineData(typeof(KoogeekTemperatureMeasurementConverter), "00 4A 0E 00 00", HealthID.TEMPERATURE, 36.58)]
        [InlineData(typeof(GattWeightMeasurementConverter), "00 B0 36", HealthID.WEIGHT, 70.0)]
        [InlineData(typeof(CreativeMedicalBloodPressureMeasurementConverter), "AA 55 53 07 01 01 1E 00 78 01", HealthID.BP_SYSTOLIC, 120.0)]
        public void ConverterReadsEveryValidLayoutOfItsCharacteristic(Type converter, string hex, string identifier, double expected)
            => ConverterTurnsCharacteristicBytesIntoItsMeasurement(converter, hex, identifier, expected);

        [Fact]
        public void BloodPressureWithItsTime_IsSummarised_AndALaterUntimedReadingKeepsItsValues()
        {
            // 120/80/93 mmHg taken 17 May 2024 09:30, then 130/85/100 mmHg with no time.
            var timed = new BloodPressureMeasurementConverter().Convert(Bytes("02 78 00 50 00 5D 00 E8 07 05 11 09 1E 00"), null);
            Assert.Contains(new DateTime(2024, 5, 17, 9, 30, 0).ToString(), timed.Summary);

            var beurer = new BeurerBloodPressureMeasurementConverter();
            beurer.Convert(Bytes("02 78 00 50 00 5D 00 E8 07 05 11 09 1E 00"), null);
            Assert.Equal(130f, ValueOf(beurer.Convert(Bytes("00 82 00 55 00 64 00"), null), HealthID.BP_SYSTOLIC));
        }

        // An oximeter frame (98 %, 72 bpm) after the tail of another frame, or after an empty one.
        [Theory]
        [InlineData("00 55 AA 55 0F 08 01 62 48 00 00 01 1F 00")]
        [InlineData("AA 55 0F 00 AA 55 0F 08 01 62 48 00 00 01 1F 00")]
        public void CreativeMedicalOximeterFindsItsFrameInTheNotifiedBytes(string hex)
        {
            var measurements = new CreativeMedicalSpO2MeasurementConverter().Convert(Bytes(hex), null);

            Assert.Equal((98, 72), ((int)ValueOf(measurements, HealthID.PULSE_OXY), (int)ValueOf(measurements, HealthID.PULSE_RATE)));
        }

        [Fact]
        public void ActivityMonitorSleepReadingsStartAtTheirQuarterHour_AndMmdcReadsItsLastOneByteRegister()
        {
            // Sleep on 17 May 2024, slot 4 (01:00), eight readings 2 minutes apart; byte 15 is the sum.
            var sleep = Bytes("43 F0 24 05 17 04 FF 01 02 03 04 05 06 07 08 00");
            sleep[15] = (byte)sleep.Take(15).Sum(b => b);
            Assert.True(SyroVia.Bluetooth.HealthDevices.Beurer.DetailedData.SleepDetailedDataResponseCommand.FromByteArray(sleep, false, out var command));
            Assert.Equal(new DateTime(2024, 5, 17, 1, 0, 0), command.Values.First().Timestamp);

            // An MMDC configuration reply: register 1 = 300 (2 bytes), register 2 = 5 (1 byte).
            var reply = MmdcCommandGenerator.GenerateResponse(Bytes("AA 04 0B 01 01 01 07 02 2C 01 02 06 01 05"), out _, out _);
            Assert.Equal(new object[] { (ushort)300, (byte)5 }, reply.Parameters.Select(p => p.Value));
        }

        [Fact]
        public void PeakFlowConverterReportsTheBlowAndThePredictionOfTheSdk()
        {
            // A 0xD1 result: FVC 452, FEV1 371, PEF 598; byte 17 is the low byte of the sum.
            byte[] data = { 0xAA, 0xD1, 0, 0, 0, 0x01, 0xC4, 0x01, 0x73, 0x02, 0x56, 0x00, 0x96, 0x00, 0x20, 0, 0, 0 };
            data[17] = (byte)data.Take(17).Sum(b => b);
            // Without patient details the converter asks the SDK with its defaults.
            var expected = Parser.parseData(data, null, 165, 61, "Male", "Others");

            var measurements = new PeakFlowMeterConverter().Convert(data, null);

            Assert.Equal(expected.targetpef_cls, ValueOf(measurements, HealthID.PEAK_FLOWTARGET));
            Assert.Equal(expected.targetFEV1_cl, ValueOf(measurements, HealthID.PEAK_FLOWTARGETFEV1));
            // The blow is among the kept ones: 60 % of its PEF (598 cL/s) and its FEV1 in litres.
            Assert.Contains(358, new[] { HealthID.PEAK_FLOWMIN, HealthID.PEAK_FLOWMIDDLE, HealthID.PEAK_FLOWMAX }.Select(id => ValueOf(measurements, id)));
            Assert.Contains(3.71f, new[] { HealthID.PEAK_FLOWFEV1MIN, HealthID.PEAK_FLOWFEV1MIDDLE, HealthID.PEAK_FLOWFEV1MAX }.Select(id => ValueOf(measurements, id)));
            Assert.Equal(string.Empty, ValueOf(measurements, HealthID.ERRORS));
        }

        [Fact]
        public async Task MmdcThatNeverAnswersTheModeRequest_IsReadThroughItsMeasurementService()
        {
            // The command characteristic takes the mode request; no reply ever comes.
            var mmdc = new SimulatedDevice(Guid.NewGuid(), "MMDC 7").AddService(BluetoothJobTests.Uuid(0xFFFC));
            mmdc.AddCharacteristic(BluetoothJobTests.Uuid(0xFFF2), default);
            mmdc.AddCharacteristic(BluetoothJobTests.Uuid(0xFFF3), CharacteristicPropertyType.Notify);
            var measurement = mmdc.AddCharacteristic(BluetoothJobTests.Uuid(0xFFF4), CharacteristicPropertyType.Notify);

            var result = await new MmdcMeasurementNegotiator()
                .StartMeasurementAsync(new[] { mmdc }, HealthDeviceService.L2S2_MMDC, default, null).WaitAsync(TimeSpan.FromSeconds(15));

            Assert.Same(measurement, Assert.Single(result.MeasurementCharacteristics));
        }

        // A standard device is known by its measurement service; a vendor one by its strings
        // (the MMDC by its model); no service read means nothing is identified.
        [Theory]
        [InlineData(BleDeviceType.Temperature, (ushort)0x1809, null, HealthDeviceService.STANDARD_HEALTH_THERMOMETER)]
        [InlineData(BleDeviceType.Weight, (ushort)0x181D, null, HealthDeviceService.STANDARD_WEIGHT)]
        [InlineData(BleDeviceType.Temperature, (ushort)0x2A1C, null, 0)]
        [InlineData(BleDeviceType.MMDC, (ushort)0xFFFC, "MMDC_Protocol_V2.0", HealthDeviceService.L2S2_MMDC)]
        [InlineData(BleDeviceType.MMDC, (ushort)0xFFFC, "Other", 0)]
        [InlineData(BleDeviceType.Temperature, (ushort)0, null, 0)]
        public void DeviceIsIdentifiedByItsServicesOrStrings(BleDeviceType type, ushort service, string model, int expected)
        {
            var services = service == 0 ? new Guid[0] : new[] { BleDeviceHelper.CreateUuidForService(Guid.Parse(NativeServiceUuid.L2S2MmdcService), service) };
            IBleDevice device = new BleDevice(Guid.NewGuid(), "Device", -60, BleDeviceType.None) { Model = model };

            var identified = BleDeviceHelper.IdentifyHealthDevice(services, ref device, type);

            Assert.Equal(expected != 0, identified);
            Assert.Equal(expected, device?.HealthDeviceID ?? 0);
        }

        [Fact]
        public void BeurerEcgAndBrokenActivityFramesGiveNoMeasurement()
        {
            // The ECG converter reads nothing; an activity frame with a wrong checksum is an error.
            Assert.Null(new BeurerME90EcgMeasurementConverter().Convert(Bytes("01 02 03"), null));

            var measurements = new BeurerAS95ActivityMonitorMeasurementConverter()
                .Convert(Bytes("48 00 27 10 00 00 00 00 01 F4 00 03 E8 00 3C 9C"), null);

            Assert.Equal(HealthID.ERRORS, Assert.Single(measurements).Identifier);
        }
    }

    /// <summary>
    /// The Bluetooth screens from the program's start, signed in against the comms server
    /// replacement, with simulated devices in range of the stand-in radio. Their services and
    /// characteristics are those 005 looks for.
    /// </summary>
    [Collection(nameof(CommsServerFixture))]
    public sealed class BluetoothJobTests : IClassFixture<BluetoothJobTests.Phone>, IDisposable
    {
        static readonly Guid Base = Guid.Parse(NativeServiceUuid.L2S2MmdcService);
        readonly ConcurrentQueue<string> alerts = new ConcurrentQueue<string>();
        readonly Phone phone;

        public BluetoothJobTests(CommsServerFixture server, Phone phone)
        {
            this.phone = phone;
        }

        /// <summary>The app, started and signed in once for these tests.</summary>
        public sealed class Phone : IDisposable
        {
            public StartedApp App;

            public void Dispose() => App?.Dispose();
        }

        StartedApp app => phone.App;

        public void Dispose()
        {
            SimulatedRadio.Current.Peripherals.Clear();
            SimulatedRadio.Current.State = BluetoothState.On;
            FormsAppCompatActivity.AnswerAlert = alert => true;
        }

        /// <summary>Activation by code, then the PIN, as a user does; alerts are noted and accepted.</summary>
        async Task SignInAsync()
        {
            if (phone.App == null)
            {
                phone.App = new StartedApp();
                await app.RunAsync(() => ((WelcomeViewModel)app.FirstView.BindingContext).ActivateCommand.Execute(null));
                // The code is typed again after a failed activation, as its message asks.
                PinViewModel activation = null;
                for (int attempt = 0; attempt < 3 && SessionStateManager.Current.SessionState != SessionState.WaitingForPin; attempt++)
                {
                    activation = await Until(() => Screen<PinViewModel>());
                    await TypeAsync(CommsServerFixture.ActivationCode);
                    await Until(() => SessionStateManager.Current.SessionState == SessionState.WaitingForPin || activation.ErrorMessage != null);
                }

                // The PIN is typed again while the PIN view still asks for it.
                for (int attempt = 0; ; attempt++)
                {
                    await Until(() => Screen<PinViewModel>() is PinViewModel p && p != activation && p.AllowPinEntry);
                    await TypeAsync(CommsServerFixture.Pin);
                    try
                    {
                        await Until(() => SessionStateManager.Current.DataState == DataState.Ready, attempt < 2 ? 15 : 60);
                        break;
                    }
                    catch (TimeoutException) when (attempt < 2 && Screen<PinViewModel>() != null)
                    {
                    }
                }
            }

            FormsAppCompatActivity.AnswerAlert = alert =>
            {
                alerts.Enqueue(alert.Title + ": " + alert.Message);
                return true;
            };
        }

        async Task TypeAsync(string keys)
        {
            var pin = await Until(() => Screen<PinViewModel>());
            await app.RunAsync(() =>
            {
                foreach (char key in keys)
                {
                    pin.KeyPressCommand.Execute(key.ToString());
                }
            });
        }

        internal static Guid Uuid(ushort id) => BleDeviceHelper.CreateUuidForService(Base, id);

        static async Task<T> Until<T>(Func<T> probe, int seconds = 20)
        {
            for (var end = DateTime.UtcNow.AddSeconds(seconds); DateTime.UtcNow < end; await Task.Delay(50))
            {
                var value = probe();
                if (value != null && !(value is bool done && !done))
                {
                    return value;
                }
            }
            throw new TimeoutException();
        }

        Task<string> Alert(string text) => Until(() => alerts.FirstOrDefault(a => a.Contains(text)));

        T Screen<T>() where T : class => (NavigationService.Current.CurrentView as Page)?.BindingContext as T;

        /// <summary>A health thermometer: the SIG service and measurement characteristic, notifying.</summary>
        static SimulatedCharacteristic AddThermometer(Guid id)
        {
            var device = new SimulatedDevice(id, "Thermometer");
            var measurement = device.AddService(Uuid((ushort)GattNativeServiceUuid.HealthThermometer))
                .AddCharacteristic(Uuid((ushort)GattNativeCharacteristicUuid.TemperatureMeasurement), CharacteristicPropertyType.Indicate);
            SimulatedRadio.Current.Peripherals.Add(device);
            return measurement;
        }

        /// <summary>
        /// As a form's capture-settings button does: the device screen for the control's type, where
        /// the user picks the device found by the scan and confirms.
        /// </summary>
        async Task<BluetoothDeviceViewModel> ChooseDeviceAsync(IExternalDeviceCaptureService capture, Guid id)
        {
            var shown = await app.RunAsync(() =>
            {
                capture.StopCapture(clearTargets: false);
                return capture.ShowDeviceCaptureSettingsAsync();
            });
            var screen = await Until(() => Screen<BluetoothDeviceViewModel>());
            var found = await ScanForAsync(screen, id);
            await app.RunAsync(() => screen.SelectDeviceCommand.Execute(found));
            await Alert(string.Format(SyroVia.Localisation.AppResources.DeviceUpdated, "Thermometer"));
            await app.RunAsync(() => screen.DoneCommand.Execute(null));
            await shown.WaitAsync(TimeSpan.FromSeconds(10));
            return screen;
        }

        /// <summary>
        /// A number control of a form that takes the thermometer's temperature, with that
        /// thermometer chosen on the device screen, and capture started again as the form does.
        /// </summary>
        async Task<(IExternalDeviceCaptureService, ConcurrentQueue<object>, NumericTextControl, Task, SimulatedCharacteristic)> CaptureFromNewThermometerAsync()
        {
            await SignInAsync();
            var id = Guid.NewGuid();
            var measurement = AddThermometer(id);
            var capture = DependencyService.Get<IExternalDeviceCaptureService>(DependencyFetchTarget.NewInstance);
            // What the control tells its form, as a value typed in would be.
            var values = new ConcurrentQueue<object>();
            var control = await app.RunAsync(() => new NumericTextControl(XDataType.Float, 1, (c, state, value) => values.Enqueue(value)));
            capture.RegisterCaptureTarget("Ble" + HealthID.TEMPERATURE, XBluetooth.Temperature, control);

            var screen = await ChooseDeviceAsync(capture, id);
            Assert.Equal((id, BleDeviceType.Temperature), (screen.SelectedDevice.Id, screen.SelectedDevice.DeviceType));

            var run = await app.RunAsync(() => capture.StartAutomatedCaptureAsync(null));
            return (capture, values, control, run, measurement);
        }

        async Task StopAsync(IExternalDeviceCaptureService capture, Task run)
        {
            await app.RunAsync(() => capture.StopCapture(clearTargets: true));
            await run.WaitAsync(TimeSpan.FromSeconds(10));
        }

        /// <summary>
        /// The device as the list shows it; the user scans again (the scan button stops, then
        /// starts a scan) when it is not there.
        /// </summary>
        async Task<IBleDevice> ScanForAsync(BluetoothDeviceViewModel screen, Guid id, bool again = false)
        {
            for (int scan = 0; ; scan++)
            {
                if (again)
                {
                    await app.RunAsync(() => screen.ScanCommand.Execute(null));
                    await Until(() => !screen.ScanAvailable);
                    await Task.Delay(1500);
                    await app.RunAsync(() => screen.ScanCommand.Execute(null));
                }

                try
                {
                    return await Until(() => screen.AvailableDevices.FirstOrDefault(d => d.Id == id), 5);
                }
                catch (TimeoutException) when (scan < 3)
                {
                    again = true;
                }
            }
        }

        [Fact]
        public async Task ScanFindsTheDevice_AndChoosingItMakesItTheCaptureDeviceOfTheControl()
        {
            var (capture, _, _, run, measurement) = await CaptureFromNewThermometerAsync();

            // Capture connects to the chosen device and asks it for its measurements.
            await Until(() => measurement.IsUpdating);
            await StopAsync(capture, run);
        }

        [Fact]
        public async Task ADeviceWhoseBatteryLevelIsMissing_IsIdentified_AndItsLinkClosed()
        {
            await SignInAsync();
            var id = Guid.NewGuid();
            AddThermometer(id);
            // Its battery service has no level characteristic, so reading the level fails.
            var device = SimulatedRadio.Current.Peripherals.Single(d => d.Id == id);
            device.AddService(Uuid((ushort)GattNativeServiceUuid.Battery));
            var capture = DependencyService.Get<IExternalDeviceCaptureService>(DependencyFetchTarget.NewInstance);
            var control = await app.RunAsync(() => new NumericTextControl(XDataType.Float, 1, (c, state, value) => { }));
            capture.RegisterCaptureTarget("Ble" + HealthID.TEMPERATURE, XBluetooth.Temperature, control);

            var screen = await ChooseDeviceAsync(capture, id);

            Assert.Equal((id, BleDeviceType.Temperature), (screen.SelectedDevice.Id, screen.SelectedDevice.DeviceType));
            Assert.False(device.IsConnected);
        }

        [Fact]
        public async Task TheDeviceScreen_RefreshesItsListOnTheMainThread()
        {
            await SignInAsync();
            var changes = new ConcurrentQueue<(string Change, bool OnMainThread)>();
            // The screen as NavigationService.ShowAsync makes it: the view, then its arguments, on the main thread.
            var view = await app.RunAsync(() => new SyroVia.Bluetooth.Views.BluetoothDeviceView());
            var screen = (BluetoothDeviceViewModel)view.BindingContext;
            // What the refresh changes: whether a scan can run, then the list (unless a scan runs).
            screen.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(screen.ScanAvailable))
                {
                    changes.Enqueue((e.PropertyName, app.System.MainThread.IsMainThread));
                }
            };
            screen.AvailableDevices.CollectionChanged += (s, e) => changes.Enqueue((e.Action.ToString(), app.System.MainThread.IsMainThread));
            try
            {
                await await app.RunAsync(() => view.SetArgumentsAsync(new Dictionary<string, object> { ["BluetoothDeviceType"] = BleDeviceType.Temperature }));

                await Until(() => changes.Any(c => c.Change == nameof(screen.ScanAvailable)));
                await app.RunAsync(() => { });
                Assert.All(changes, c => Assert.True(c.OnMainThread, c.Change + " changed off the main thread"));
            }
            finally
            {
                await app.RunAsync(() => view.Dispose());
            }
        }

        [Fact]
        public async Task AMeasurementNotifiedByTheDevice_BecomesTheControlsValue()
        {
            var (capture, values, control, run, measurement) = await CaptureFromNewThermometerAsync();
            await Until(() => measurement.IsUpdating);

            // 36.6 °C as an IEEE-11073 FLOAT, read by the standard temperature converter.
            measurement.Notify(BluetoothTests.Bytes("00 6E 01 00 FF"));

            var reading = (string)await Until(() => values.LastOrDefault());
            Assert.Equal(36.6m, decimal.Parse(reading));

            // Still connected, capture tells its progress every second; the reading stays.
            await Task.Delay(2500);
            Assert.True(measurement.IsUpdating);
            Assert.Equal((reading, reading), ((string)values.Last(), await app.RunAsync(() => control.Text)));
            await StopAsync(capture, run);
        }

        [Fact]
        public async Task ADeviceChosenInTheSettings_ShowsTheMeasurementTakenOnItsDetailsScreen()
        {
            await SignInAsync();
            var id = Guid.NewGuid();
            var measurement = AddThermometer(id);
            // From the settings page: the temperature device screen, the device chosen, then its details.
            var shown = await app.RunAsync(() => DependencyService.Get<IExternalDeviceCaptureService>().ShowCaptureSettingsAsync());
            var list = await Until(() => Screen<BluetoothDevicesViewModel>());
            var temperature = await Until(() => list.HealthDevices.FirstOrDefault(d => d.DeviceType == BleDeviceType.Temperature));
            await app.RunAsync(() => list.ViewDeviceCommand.Execute(temperature));
            var screen = await Until(() => Screen<BluetoothDeviceViewModel>());
            var found = await ScanForAsync(screen, id);
            await app.RunAsync(() => screen.SelectDeviceCommand.Execute(found));
            await Alert(string.Format(SyroVia.Localisation.AppResources.DeviceUpdated, "Thermometer"));
            // The screen is no longer busy once the chosen device is identified.
            await Until(() => !screen.IsBusy);
            await app.RunAsync(() => screen.ViewDeviceDetailsCommand.Execute(screen.SelectedDevice));
            var details = await Until(() => Screen<BluetoothDeviceDetailsViewModel>());

            // The battery asked for while the device's services cannot be read: no level, and the link is closed.
            var device = SimulatedRadio.Current.Peripherals.Single(d => d.Id == id);
            device.ServicesError = new InvalidOperationException("Service discovery failed");
            alerts.Clear();
            await app.RunAsync(() => details.BatteryStatusCommand.Execute(null));
            await Alert(string.Format(SyroVia.Localisation.AppResources.CurrentBatteryStatus, "Thermometer", SyroVia.Localisation.AppResources.Unavailable));
            Assert.False(device.IsConnected);
            device.ServicesError = null;

            // 36.6 °C, notified once the user starts measuring.
            await app.RunAsync(() => details.MeasureCommand.Execute(null));
            await Until(() => measurement.IsUpdating);
            measurement.Notify(BluetoothTests.Bytes("00 6E 01 00 FF"));

            Assert.Contains("36.6", await Until(() => string.IsNullOrEmpty(details.DeviceMeasurement) ? null : details.DeviceMeasurement));
            await app.RunAsync(() => details.DoneCommand.Execute(null));
            await app.RunAsync(() => screen.DoneCommand.Execute(null));
            await app.RunAsync(() => list.DoneCommand.Execute(null));
            await shown.WaitAsync(TimeSpan.FromSeconds(10));
        }

        [Fact]
        public async Task WithBluetoothOff_TheScanListsNoDevice_UntilTheRadioIsOn()
        {
            await SignInAsync();
            SimulatedRadio.Current.State = BluetoothState.Off;
            var id = Guid.NewGuid();
            AddThermometer(id);

            // The settings page's capture button: the list of device types, then the temperature one.
            var capture = DependencyService.Get<IExternalDeviceCaptureService>();
            var shown = await app.RunAsync(() => capture.ShowCaptureSettingsAsync());
            var list = await Until(() => Screen<BluetoothDevicesViewModel>());
            var temperature = await Until(() => list.HealthDevices.FirstOrDefault(d => d.DeviceType == BleDeviceType.Temperature));
            await app.RunAsync(() => list.ViewDeviceCommand.Execute(temperature));
            var screen = await Until(() => Screen<BluetoothDeviceViewModel>());
            await Until(() => screen.ScanInProgress && screen.ScanAvailable);
            await Task.Delay(1000);

            // As the code does with no radio: the scan runs and finds nothing, with no message.
            Assert.DoesNotContain(screen.AvailableDevices, d => d.Id == id);
            Assert.Null(screen.PermissionsMessage);

            SimulatedRadio.Current.State = BluetoothState.On;
            await ScanForAsync(screen, id, again: true);
            await app.RunAsync(() => screen.DoneCommand.Execute(null));
            await app.RunAsync(() => list.DoneCommand.Execute(null));
            await shown.WaitAsync(TimeSpan.FromSeconds(10));
        }

        /// <summary>
        /// An MMDC: its model string, the command, reply and measurement characteristics and the
        /// clock, where 005 looks for them. It answers the 0xAA frames it is sent as the negotiator
        /// reads them: mode 2/0/30, configuration register 1 = 300, outputs 1 and 2, 5 stored readings.
        /// </summary>
        static (Dictionary<byte, byte[]>, SimulatedCharacteristic) AddMmdc(Guid id)
        {
            var device = new SimulatedDevice(id, "MMDC 7");
            device.AddService(Uuid((ushort)GattNativeServiceUuid.DeviceInformation)).AddCharacteristic(
                Uuid((ushort)GattNativeCharacteristicUuid.ModelNumberString), CharacteristicPropertyType.Read, System.Text.Encoding.UTF8.GetBytes("MMDC_Protocol_V2.0"));
            var mmdc = device.AddService(Uuid(0xFFFC));
            var command = mmdc.AddCharacteristic(Uuid(0xFFF2), default);
            var reply = mmdc.AddCharacteristic(Uuid(0xFFF3), CharacteristicPropertyType.Notify);
            mmdc.AddCharacteristic(Uuid(0xFFF4), CharacteristicPropertyType.Notify);
            var clock = device.AddService(Uuid(0x2A2B)).AddCharacteristic(Uuid(0x2A2B),
                CharacteristicPropertyType.Read, new byte[] { 0xE8, 0x07, 5, 17, 9, 30, 0, 5, 0, 1 });
            clock.OnWrite = value => clock.Value = value;

            // The last frame of each kind the device was sent, and what it answers to a read.
            var sent = new Dictionary<byte, byte[]>();
            var state = new Dictionary<byte, byte[]>
            {
                [0x02] = new byte[] { 0xAA, 0x02, 3, 2, 0, 30 },
                [0x04] = new byte[] { 0xAA, 0x04, 7, 1, 1, 1, 7, 2, 0x2C, 0x01 },
                [0x06] = new byte[] { 0xAA, 0x06, 8, 1, 1, 1, 1, 1, 2, 1, 1 },
            };
            command.OnWrite = frame =>
            {
                sent[frame[1]] = frame;
                byte[] answer = frame[1] switch
                {
                    0x01 => state[0x02] = new byte[] { 0xAA, 0x02, 3, frame[3], frame[4], frame[5] },
                    0x03 => state[0x04] = new byte[] { 0xAA, 0x04, 7, 1, 1 }.Concat(frame.Skip(3)).ToArray(),
                    0x07 => new byte[] { 0xAA, 0x07, 11, 124, 5, 17, 9, 30, 0, 5, 0, 5, 0, 0 },
                    0x09 => new byte[] { 0xAA, 0x09, 2, 5, 0 },
                    0x02 or 0x04 or 0x06 => state[frame[1]],
                    _ => frame,
                };
                reply.Notify(answer);
            };
            SimulatedRadio.Current.Peripherals.Add(device);
            return (sent, clock);
        }

        async Task<T> OpenAsync<T>(MmdcOptionsViewModel options, Func<MmdcOptionsViewModel, System.Windows.Input.ICommand> command, string readAlert)
            where T : class
        {
            await Until(() => options.AreButtonsEnabled);
            alerts.Clear();
            await app.RunAsync(() => command(options).Execute(null));
            var dialog = await Until(() => Screen<T>());
            await Alert(readAlert);
            return dialog;
        }

        async Task WriteAsync(MmdcViewModelBase dialog, System.Windows.Input.ICommand write, string writeAlert)
        {
            alerts.Clear();
            await app.RunAsync(() => write.Execute(null));
            await Alert(writeAlert);
            await Until(() => dialog.AreButtonsEnabled);
            await app.RunAsync(() => dialog.DoneCommand.Execute(null));
        }

        [Fact]
        public async Task MmdcOptions_ReadAndWriteTheDevicesClockModeIoAndConfiguration_AndClearItsMeasurements()
        {
            await SignInAsync();
            var id = Guid.NewGuid();
            var (state, clock) = AddMmdc(id);
            string Read(string title, string what) => title + ": " + string.Format(SyroVia.Localisation.AppResources.MmdcRead, what);
            string Written(string title, string what) => title + ": " + string.Format(SyroVia.Localisation.AppResources.MmdcWrite, what);

            // A form's MMDC settings button: the scan lists the device; choosing it identifies it.
            var shown = await app.RunAsync(() => DependencyService.Get<IMmdcDeviceService>().ShowDeviceSettingsAsync());
            var devices = await Until(() => Screen<MmdcDevicesViewModel>());
            // The list is filled on the main thread, and read there.
            var found = await Until(() => app.RunAsync(() => devices.AvailableDevices.FirstOrDefault(d => d.Id == id)).Result);
            await app.RunAsync(() => devices.SelectDeviceCommand.Execute(found));
            var options = await Until(() => Screen<MmdcOptionsViewModel>());
            Assert.Equal(("MMDC 7", BleDeviceType.MMDC), (options.SelectedDevice.Name, options.SelectedDevice.DeviceType));

            var clockDialog = await OpenAsync<MmdcClockViewModel>(options, o => o.ClockCommand, Read(SyroVia.Localisation.AppResources.MmdcClock, SyroVia.Localisation.AppResources.Clock));
            Assert.Equal(new DateTime(2024, 5, 17, 9, 30, 0), clockDialog.Date + clockDialog.Time);
            await WriteAsync(clockDialog, clockDialog.SynchroniseCommand, Written(SyroVia.Localisation.AppResources.MmdcClock, SyroVia.Localisation.AppResources.Clock));
            Assert.InRange(MmdcCommandGenerator.GenerateCurrentTimeResponse(clock.Value).Value, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow);

            // A clock write that the device fails is reported as failed, and the link is closed all the same.
            var device = SimulatedRadio.Current.Peripherals.Single(d => d.Id == id);
            clock.OnWrite = value => throw new InvalidOperationException("The write was not acknowledged");
            clockDialog = await OpenAsync<MmdcClockViewModel>(options, o => o.ClockCommand, Read(SyroVia.Localisation.AppResources.MmdcClock, SyroVia.Localisation.AppResources.Clock));
            await WriteAsync(clockDialog, clockDialog.SynchroniseCommand,
                SyroVia.Localisation.AppResources.MmdcClock + ": " + string.Format(SyroVia.Localisation.AppResources.MmdcWriteFailed, SyroVia.Localisation.AppResources.Clock));
            Assert.False(device.IsConnected);
            clock.OnWrite = value => clock.Value = value;

            var mode = await OpenAsync<MmdcModeViewModel>(options, o => o.ModeCommand, Read(SyroVia.Localisation.AppResources.MmdcMode, SyroVia.Localisation.AppResources.Mode));
            Assert.Equal((2, 0, 30), (mode.CurrentMode.Key, mode.DefaultMode.Key, mode.Timeout));
            // The mode view's picker shows what was read.
            var picker = await app.RunAsync(() => Descendants((Element)NavigationService.Current.CurrentView).OfType<Picker>().First(p => p.Title == "Current mode"));
            Assert.Equal(mode.CurrentMode, await app.RunAsync(() => picker.SelectedItem));
            mode.CurrentMode = mode.Modes[4];
            await WriteAsync(mode, mode.WriteValuesCommand, Written(SyroVia.Localisation.AppResources.MmdcMode, SyroVia.Localisation.AppResources.Mode));
            Assert.Equal(new byte[] { 4, 0, 30 }, state[0x01].Skip(3).Take(3));

            var io = await OpenAsync<MmdcIoViewModel>(options, o => o.IoCommand, Read(SyroVia.Localisation.AppResources.MmdcIo, SyroVia.Localisation.AppResources.IO));
            Assert.Equal(new[] { (1, true), (2, true) }, io.OutputValues.Select(v => (v.ID, v.Value)));
            io.OutputValues[1].Value = false;
            await WriteAsync(io, io.WriteValuesCommand, Written(SyroVia.Localisation.AppResources.MmdcIo, SyroVia.Localisation.AppResources.IO));
            Assert.Equal(new byte[] { 1, 6, 1, 2, 6, 0 }, state[0x05].Skip(3).Take(6));

            var configuration = await OpenAsync<MmdcConfigurationViewModel>(options, o => o.ConfigurationCommand, Read(SyroVia.Localisation.AppResources.MmdcConfiguration, SyroVia.Localisation.AppResources.Configuration));
            Assert.Equal("300", Assert.Single(configuration.ConfigurationValues).Value);
            configuration.ConfigurationValues[0].Value = "600";
            await WriteAsync(configuration, configuration.WriteValuesCommand, Written(SyroVia.Localisation.AppResources.MmdcConfiguration, SyroVia.Localisation.AppResources.Configuration));
            Assert.Equal(new byte[] { 1, 7, 2, 0x58, 0x02 }, state[0x03].Skip(3).Take(5));

            // Clear measurements asks first, then deletes the readings the device counts.
            await Until(() => options.AreButtonsEnabled);
            alerts.Clear();
            await app.RunAsync(() => options.ClearMeasurementsCommand.Execute(null));
            await Alert(SyroVia.Localisation.AppResources.ClearMeasurementsWarning);
            await Alert(SyroVia.Localisation.AppResources.DeviceCleared);
            Assert.Equal(new byte[] { 0xAA, 0x09, 4, 1, 0, 5, 0 }, state[0x09]);

            await app.RunAsync(() => options.DoneCommand.Execute(null));
            await Until(() => Screen<MmdcDevicesViewModel>());
            await app.RunAsync(() => devices.DoneCommand.Execute(null));
            await shown.WaitAsync(TimeSpan.FromSeconds(10));
        }

        static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(child => new[] { child }.Concat(Descendants(child)));
    }
}
