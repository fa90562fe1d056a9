namespace SyroVia.Messages
{
    /// <summary>
    /// Provides various types of synchronisation behaviour that may be used to determine how/why an outgoing item should
    /// be sent.
    /// </summary>
    public enum SyncType
    {
        /// <summary>
        /// Import is 0, so an unset SyncType reads as Import. The values run from 0 to 8.
        /// </summary>
        Import = 0,
        Export = 1,
        SendMessage = 2,
        SendAppointment = 3,
        SendDeletedAppointment = 4,
        DataSourceNotReady = 5,
        SyncOutlookToDalrinor = 6,
        SyncDalrinorToOutlook = 7,
        ImportItem = 8
    }
}
