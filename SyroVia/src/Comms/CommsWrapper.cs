/*
 * Closes the generic CommsWrapper over XCommsServiceClient and passes the display service through.
 */
using SyroVia.PlatformServices;
using Refit;
namespace SyroVia.Comms
{
    public class CommsWrapper : CommsWrapper<XCommsServiceClient> {
        public CommsWrapper(IDisplayService displayService) : base(displayService) { }
    }
}
