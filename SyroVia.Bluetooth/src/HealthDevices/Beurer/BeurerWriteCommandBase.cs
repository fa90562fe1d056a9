/*
 * Base for outgoing Beurer commands; each subclass builds its frame in ToByteArray.
 */
namespace SyroVia.Bluetooth.HealthDevices.Beurer
{
  public abstract class BeurerWriteCommandBase : BeurerCommandBase, IWriteCommand
  {
    public abstract byte[] ToByteArray();
  }
}
