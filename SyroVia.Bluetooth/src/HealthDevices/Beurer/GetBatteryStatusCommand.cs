/*
 * Builds the battery-level request, which is the bare command code 0x13 framed by GenerateCommand.
 */
namespace SyroVia.Bluetooth.HealthDevices.Beurer
{
    public class GetBatteryStatusCommand : BeurerWriteCommandBase
    {
        // Methods

        public GetBatteryStatusCommand()
        {
        }

        public override byte[] ToByteArray()
            => GenerateCommand(0x13);
    }
}
