using System;
using System.Globalization;
using System.Linq;
using PeakFlowSmartOneSDK;
using SyroVia.Bluetooth.HealthDevices;
using SyroVia.Bluetooth.HealthDevices.MeasurementConverters;
using Xunit;

namespace SyroVia.Tests
{
    public class BluetoothTests
    {
        private static byte[] Bytes(string hex)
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

        [Fact]
        public void PeakFlowConverterReportsThePredictionOfTheSdk()
        {
            // A 0xD1 result: FVC 400, PEF 500, FEV1 345; byte 17 is the low byte of the sum.
            byte[] data = { 0xAA, 0xD1, 0, 0, 0, 0x01, 0x90, 0x01, 0xF4, 0x01, 0x59, 0x00, 0x96, 0x00, 0x20, 0, 0, 0 };
            data[17] = (byte)data.Take(17).Sum(b => b);
            // Without patient details the converter asks the SDK with its defaults.
            var expected = Parser.parseData(data, null, 165, 61, "Male", "Others");

            var measurements = new PeakFlowMeterConverter().Convert(data, null);

            Assert.Equal(expected.targetpef_cls, ValueOf(measurements, HealthID.PEAK_FLOWTARGET));
            Assert.Equal(expected.targetFEV1_cl, ValueOf(measurements, HealthID.PEAK_FLOWTARGETFEV1));
            Assert.Equal(string.Empty, ValueOf(measurements, HealthID.ERRORS));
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
}
