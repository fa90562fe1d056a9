using System.Threading.Tasks;

namespace SyroVia.Bluetooth
{
    /// <summary>
    /// Opens the MMDC device list, from which a device's options are shown.
    /// </summary>
    public class MmdcDeviceService : IMmdcDeviceService
    {
        public Task ShowDeviceSettingsAsync()
        {
            return NavigationService.Current.ShowAsync<Views.MmdcDevicesView>(null, true);
        }
    }
}
