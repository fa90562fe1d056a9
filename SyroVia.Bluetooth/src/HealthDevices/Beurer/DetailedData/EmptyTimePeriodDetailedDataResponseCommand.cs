/*
 * Recognises a detailed-data reply that reports a time period with no data and exposes its date
 * and interval, always with Success true.
 */
using System;

namespace SyroVia.Bluetooth.HealthDevices.Beurer.DetailedData
{
  public class EmptyTimePeriodDetailedDataResponseCommand : TimePeriodDetailedDataResponseCommandBase
  {
    private EmptyTimePeriodDetailedDataResponseCommand(bool success, DateTime date, byte interval)
        : base(success, date, interval)
    {
    }

    public static bool FromByteArray(byte[] data, out EmptyTimePeriodDetailedDataResponseCommand command)
    {
      if (!IsValidMessage(data, 0x43, 0xc3))
      {
        command = null;
        return false;
      }

      // Beyond the shared 16-byte checks, byte 1 must be 0xf0 and byte 6 zero; bytes 2 to 4 are
      // the BCD date and byte 5 is the interval.
      if (data[1] != 0xf0 || data[6] != 0x00)
      {
        command = null;
        return false;
      }

      command = new EmptyTimePeriodDetailedDataResponseCommand(true, GetActivityDate(data[2], data[3], data[4]),
                                                              data[5]);
      return true;
    }
  }
}
