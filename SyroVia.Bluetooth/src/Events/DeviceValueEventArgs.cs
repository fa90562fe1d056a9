/*
 * Event data that pairs a BLE device with an untyped value; both are set once at construction and
 * exposed read-only.
 */
using System;

namespace SyroVia.Bluetooth.Events
{
  public class DeviceValueEventArgs : EventArgs
  {
    public static readonly DeviceValueEventArgs Empty;

    private readonly IBleDevice device;

    private readonly object value;

    public DeviceValueEventArgs(IBleDevice device, object value)
    {
      this.device = device;
      this.value = value;
    }

    public IBleDevice Device => device;

    public object Value => value;
  }
}
