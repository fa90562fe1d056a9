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
  }
}
