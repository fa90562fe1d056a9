/*
 * Builds fixed-length Beurer command frames: a header byte, exactly 14 content bytes and a
 * one-byte additive checksum.
 */
using System.Collections.Generic;
using System.Linq;

namespace SyroVia.Bluetooth.HealthDevices.Beurer
{
  /// <summary>
  /// Base class that contains common methods used by Beurer device command implementations.
  /// </summary>
  public abstract class BeurerCommandBase
  {
    protected static byte CalculateChecksum(IEnumerable<byte> commandBytes)
    {
      // The sum is kept as long and cast to byte, which leaves its low 8 bits: 0xFF + 0x02 = 0x101
      // gives 0x01.
      return (byte) commandBytes.Aggregate(0L, (total, b) => total + b);
    }

    protected static byte[] GenerateCommand(byte headerCommand, params byte[] content)
    {
      var bytes = new List<byte>
      {
        headerCommand
      };
      // Shorter content is padded with zeros and content past 14 bytes is dropped, so the frame is
      // always 16 bytes.
      for (var i = 0; i < 14; i++)
      {
        bytes.Add(i < content.Length ? content[i] : (byte) 0);
      }

      bytes.Add(CalculateChecksum(bytes));
      return bytes.ToArray();
    }
  }
}
