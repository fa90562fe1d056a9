/*
 * Event data that pairs a BLE device with the HealthDeviceMeasurements it reported; both are fixed
 * at construction and are read-only afterwards.
 */
using System;
using SyroVia.Bluetooth.HealthDevices;

namespace SyroVia.Bluetooth.Events
{
  public class MeasurementEventArgs : EventArgs
  {
    public static readonly MeasurementEventArgs Empty;

    private readonly IBleDevice device;

    private readonly HealthDeviceMeasurements measurements;

    public MeasurementEventArgs(IBleDevice device, HealthDeviceMeasurements measurements)
    {
      this.device = device;
      this.measurements = measurements;
    }

    public IBleDevice Device => device;

    public HealthDeviceMeasurements Measurements => measurements;
  }
}
