/*
 * Carries the device that an event concerns, and optionally its state, to event handlers through
 * read-only properties.
 */
using System;

namespace SyroVia.Bluetooth.Events
{
  /// <summary>
  /// Raised for events that concern one device.
  /// </summary>
  public class DeviceEventArgs : EventArgs
  {
    public static readonly DeviceEventArgs Empty;

    private readonly IBleDevice device;

    private readonly DeviceState state;

    /// <summary>
    /// State keeps the default value of DeviceState when this constructor is used.
    /// </summary>
    public DeviceEventArgs(IBleDevice device)
    {
      this.device = device;
    }

    public DeviceEventArgs(IBleDevice device, DeviceState state)
    {
      this.device = device;
      this.state = state;
    }

    public IBleDevice Device => device;

    public DeviceState State => state;
  }
}
