using System.Linq;

namespace SyroVia.Bluetooth.HealthDevices.Beurer
{
  /// <summary>
  /// Base for messages received from the device, recording whether parsing succeeded.
  /// </summary>
  public abstract class BeurerReceiveCommandBase : BeurerCommandBase
  {
    private readonly bool success;

    protected BeurerReceiveCommandBase(bool success)
    {
      this.success = success;
    }

    public bool Success => success;

    /// <summary>
    /// A reply is 16 bytes: the success or error header, 14 bytes of content and the checksum of
    /// the first 15.
    /// </summary>
    protected static bool IsValidMessage(byte[] data, byte successHeader, byte errorHeader)
    {
      return data != null && data.Length == 16 &&
             (data[0] == successHeader || data[0] == errorHeader) &&
             CalculateChecksum(data.Take(15)) == data[15];
    }
  }
}
