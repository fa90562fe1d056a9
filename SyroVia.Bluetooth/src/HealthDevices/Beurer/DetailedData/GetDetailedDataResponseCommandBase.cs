/*
 * Shared base for detailed-data replies that carry a day; it stores that date and decodes BCD date
 * bytes.
 */
using System;

namespace SyroVia.Bluetooth.HealthDevices.Beurer.DetailedData
{
  public abstract class GetDetailedDataResponseCommandBase : BeurerReceiveCommandBase
  {
    protected const byte ErrorCodeByte = 0xc3;

    private readonly DateTime activityDateTime;

    protected GetDetailedDataResponseCommandBase(bool success, DateTime activityDateTime) : base(success)
    {
      this.activityDateTime = activityDateTime;
    }

    public DateTime ActivityDate => activityDateTime;

    /// <summary>
    /// Reads the byte's hex digits as decimal: 0x24 gives "24" and so 24. A nibble above 9, as in
    /// 0x1A, makes int.Parse throw FormatException.
    /// </summary>
    protected static int FromBCD(byte value)
    {
      return int.Parse(value.ToString("X"));
    }

    /// <summary>
    /// The result is midnight local time; an impossible month or day, such as BCD 0x13 for the
    /// month, throws ArgumentOutOfRangeException.
    /// </summary>
    protected static DateTime GetActivityDate(byte yearByte, byte monthByte, byte dayByte)
    {
      return new DateTime(2000 + FromBCD(yearByte), FromBCD(monthByte), FromBCD(dayByte), 0, 0, 0,
                          DateTimeKind.Local);
    }
  }
}
