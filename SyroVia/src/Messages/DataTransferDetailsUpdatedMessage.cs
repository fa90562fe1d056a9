/*
 * Carries no payload; the updated details are not part of the message.
 */
namespace SyroVia.Messages
{
    public class DataTransferDetailsUpdatedMessage
    {
        public DataTransferDetailsUpdatedMessage()
        {
        }
    }
}
