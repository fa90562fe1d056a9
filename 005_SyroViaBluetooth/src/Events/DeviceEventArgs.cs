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

    public DeviceEventArgs(IBleDevice device)
    {
      this.device = device;
    }

    public IBleDevice Device => device;
  }
}
