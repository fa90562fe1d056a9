using Xamarin.Forms;

namespace SyroVia.Bluetooth
{
  /// <summary>
  /// Registers the Bluetooth services with the DependencyService; the app calls Initialise once
  /// at start.
  /// </summary>
  public class BluetoothModule
  {
    public BluetoothModule()
    {
    }

    public void Initialise()
    {
      DependencyService.Register<IExternalDeviceCaptureService, BluetoothDeviceCaptureService>();
      DependencyService.Register<IMmdcDeviceService, MmdcDeviceService>();
    }
  }
}
