namespace SyroVia
{
    /// <summary>
    /// MessagingCenter channels. Each value is the one name both sender and subscriber use, because a
    /// message sent on any other name is dropped without notice.
    /// </summary>
    internal static class MessageNames
    {
        internal const string DataCollectorStateMessage = "DCMessage";
        internal const string CommsControlMessage = "Force";
        internal const string CommsRequestIndividualRecordMessage = "CommsRequestRecordsMessage";
        internal const string CommsRequestFormMessage = "CommsRequestFormMessage";
        internal const string CommsRequestFormVersionMessage = "CommsRequestFormVersionMessage";
        internal const string PacketDecodeMessage = "Decoder";
        internal const string CommsRequestImportMessage = "ItemImportedMessage";
        internal const string FileImportedMessage = "FileImportedMessage";
        internal const string CommsRequestSyncProgressMessage = "CommsRequestSyncProgressMessage";
        internal const string KeyPress = "KeyPress";
    }
}
