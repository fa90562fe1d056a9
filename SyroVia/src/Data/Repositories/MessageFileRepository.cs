using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;

namespace SyroVia.Data.Repositories
{
    /// <summary>
    /// Repository for saving, updating and deleting MessageFile records.
    /// </summary>
    internal class MessageFileRepository : RepositoryBase
    {
        #region Constructors
        /// <summary>
        /// Creates a new repository for handling MessageFile records.
        /// </summary>
        public MessageFileRepository() : base() { }

        private const string SQL_DELETE_MESSAGE_FILE = "DELETE FROM MessageFile WHERE MessageFileId = ?";
        private const string ERR_DELETING_MESSAGE_FILE = "Error deleting message file {0}";
        private const string ERR_RETRIEVING_MESSAGE_FILES = "Error retrieving message files for message {0}";
        private const string ERR_SAVING_MESSAGE_FILE = "Error saving message file";
        #endregion // Constructors

        /// <summary>
        /// Deletes the specified record in the database.
        /// </summary>
        /// <param name="messageFileId">The unique ID of the record to delete.</param>
        /// <returns>True if successful; false if an error occurred.</returns>
        internal async Task<bool> DeleteAsync(int messageFileId)
        {
            try
            {
                // The ID is passed as a bound query argument rather than built into the SQL text.
                await Database.GetConnection().ExecuteAsync(SQL_DELETE_MESSAGE_FILE, messageFileId);
                // Returns true even when no row had this ID, because the affected row count is not
                // checked.
                return true;
            }
            catch (Exception e)
            {
                LogService.Error(string.Format(ERR_DELETING_MESSAGE_FILE, messageFileId), e);
                return false;
            }
        } // End of DeleteAsync

        /// <summary>
        /// Gets the list of records for the specified message.
        /// </summary>
        /// <param name="messageId">The unique ID of the Message record.</param>
        /// <returns>An IEnumerable instance containing zero or more records if successful; an empty IEnumerable instance if an error occurred.</returns>
        internal async Task<IEnumerable<MessageFile>> ListMessageFileAsync(int messageId)
        {
            try
            {
                // Results are sorted ascending by MessageFileId.
                return await Database.GetConnection().Table<MessageFile>().Where(m => m.MessageId == messageId).OrderBy(m => m.MessageFileId).ToListAsync();
            }
            catch (Exception e)
            {
                LogService.Error(string.Format(ERR_RETRIEVING_MESSAGE_FILES, messageId), e);
                // An empty array lets callers enumerate the result without checking for null.
                return new MessageFile[0];
            }
        } // End of ListMessageFileAsync

        /// <summary>
        /// Saves the specified record to the database.
        /// </summary>
        /// <param name="record">The record to save.</param>
        /// <returns>True if successful; false if an error occurred.</returns>
        internal async Task<bool> SaveAsync(MessageFile record)
        {
            // The record must not be null. This line runs outside the try block, so a null record
            // throws instead of returning false.
            LogService.Debug("Saving MessageFile record with ID " + record.MessageFileId.ToString());
            try
            {
                // Insert always adds a new row. If the key already exists, the insert fails and
                // the method returns false.
                await Database.GetConnection().InsertAsync(record);
                return true;
            }
            catch (Exception e)
            {
                LogService.Error(ERR_SAVING_MESSAGE_FILE, e);
            }
            // This line is reached only after the catch has logged the error.
            return false;
        } // End of SaveAsync
    }
}
