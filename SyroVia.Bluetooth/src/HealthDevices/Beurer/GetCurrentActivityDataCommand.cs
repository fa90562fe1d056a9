/*
 * Builds the request for the current activity totals, which is the bare command code 0x48 framed
 * by GenerateCommand.
 */
namespace SyroVia.Bluetooth.HealthDevices.Beurer
{
    public class GetCurrentActivityDataCommand : BeurerWriteCommandBase
    {
        // Methods

        public GetCurrentActivityDataCommand()
        {
        }

        public override byte[] ToByteArray()
            => GenerateCommand(0x48);
    }
}
