/*
 * Message with no data beyond a public constant that holds its own type name.
 */
namespace SyroVia.Messages
{
    public class CommsForceMessage
    {
        public const string CommsForceMessageEventName = "CommsForceMessage";

        public CommsForceMessage()
        {
        }
    }
}
