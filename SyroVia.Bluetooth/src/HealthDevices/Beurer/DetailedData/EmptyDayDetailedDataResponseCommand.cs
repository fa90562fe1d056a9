using System;

namespace SyroVia.Bluetooth.HealthDevices.Beurer.DetailedData
{
  /// <summary>
  /// Sent by the device after the request for data collection if no data was present for the day.
  /// </summary>
  public class EmptyDayDetailedDataResponseCommand : GetDetailedDataResponseCommandBase
  {
    private EmptyDayDetailedDataResponseCommand(bool success, DateTime date) : base(success, date)
    {
    }

    /// <summary>
    /// An empty-day reply is recognised only when byte 1 is 255; it carries no date, so
    /// DateTime.MinValue is used.
    /// </summary>
    public static bool FromByteArray(byte[] data, out EmptyDayDetailedDataResponseCommand command)
    {
      if (!IsValidMessage(data, 0x43, 0xc3))
      {
        command = null;
        return false;
      }

      if (data[1] == 255)
      {
        command = new EmptyDayDetailedDataResponseCommand(true, DateTime.MinValue);
        return true;
      }

      command = null;
      return false;
    }
  }
}
