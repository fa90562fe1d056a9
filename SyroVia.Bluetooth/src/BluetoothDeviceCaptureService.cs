using System;
using System.Collections.Generic;
using System.Linq;
using SyroVia.Bluetooth.Events;
using SyroVia.Bluetooth.HealthDevices;

namespace SyroVia.Bluetooth
{
    public partial class BluetoothDeviceCaptureService
    {
        /// <summary>
        /// A target registered under "Ble" plus a measurement's identifier (for example
        /// "BleBT_TEMP") gets that measurement's value. The capture target, unless it got a value
        /// that way, gets the summary of all measurements.
        /// </summary>
        private void CaptureMeasurement(MeasurementEventArgs e)
        {
            var measurements = e?.Measurements;
            if (measurements == null)
            {
                return;
            }

            var served = new List<IExternalDeviceCaptureTarget>();
            foreach (var entry in _captureTargets)
            {
                var measurement = measurements.FirstOrDefault(m =>
                    string.Equals("Ble" + m.Identifier, entry.Key, StringComparison.OrdinalIgnoreCase));
                if (measurement != null)
                {
                    foreach (var target in entry.Value)
                    {
                        target.OnMeasurementTaken(measurement.Value);
                        served.Add(target);
                    }
                }
            }

            if (_captureTarget != null && !served.Contains(_captureTarget))
            {
                _captureTarget.OnMeasurementTaken(measurements.Summary);
            }
        }

        /// <summary>
        /// Progress of an automated capture is not handed to the capture target: its interface
        /// takes readings only, and its controls keep what they get as their value. DebugEvent
        /// logs the progress.
        /// </summary>
        private void UpdateMeasurements(HealthDeviceMeasurements measurements)
        {
        }
    }
}
