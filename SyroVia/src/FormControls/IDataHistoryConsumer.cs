using System;
using System.Collections.Generic;

namespace SyroVia.FormControls
{
    /// <summary>
    /// Interface to be implemented by controls that persist Forms having Series as Children
    /// </summary>
    internal interface IDataHistoryConsumer
    {
        /// <summary>
        /// Gets a value indicating whether or not we should listen for updates to the data source we are connected to
        /// </summary>
        bool ListenForUpdates { get; }

        /// <summary>
        /// Indicate whether the consumer wants to display the attachment details in lieu of details from the data history
        /// </summary>
        bool UseAttachmentAsDatasource { get; }

        /// <summary>
        /// Provide form Ids for all external forms that are linked to by any items in the datasource
        /// </summary>
        /// <returns>An array of the unique form Ids of the Forms captured for the constituent items of the data source</returns>
        Guid[] GetExternalDataSourcesFormIds(Guid localformid);

        /// <summary>
        /// Provide the consumer with history items to consume.
        /// </summary>
        /// <param name="history">A collection of Series history from the database</param>
        void SetHistoryItems(IEnumerable<Data.Models.FormData> history);

        /// <summary>
        /// Provide the consumer with history items to consume.
        /// </summary>
        /// <param name="history">A collection of Series history from the database</param>
        void SetHistoryItems(IReadOnlyCollection<SeriesHistory> history);

        /// <summary>
        /// Provide the consumer with the knowledge that no records were found
        /// </summary>
        void SetNoHistoryItems();
    }
}
