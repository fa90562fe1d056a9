namespace SyroVia.Bluetooth
{
  /// <summary>
  /// Placeholder module whose constructor and initialisation currently do nothing.
  /// </summary>
  public class BluetoothModule
  {
    public BluetoothModule()
    {
    }

    public void Initialise()
    {
    }
  }
}
