/*
 * A command that can encode itself as a byte array for writing to a device.
 */
namespace SyroVia.Bluetooth.HealthDevices
{
    public interface IWriteCommand
    {
        byte[] ToByteArray();
    }
}
