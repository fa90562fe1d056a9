/*
 * One sleep sample: a raw byte value and the time it applies to, appended to
 * ActivityData.SleepData from sleep messages.
 */
using System;

namespace SyroVia.Bluetooth.HealthDevices.Beurer.DetailedData
{
  public class SleepDataReading
  {
    private DateTime timestamp;

    private byte value;

    public DateTime Timestamp
    {
      get => timestamp;
      set => timestamp = value;
    }

    public byte Value
    {
      get => value;
      set => this.value = value;
    }
  }
}
