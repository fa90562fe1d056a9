/*
 * Stores log entries in a local SQLite database file and reads them back by time range. Both calls
 * go through GetDatabaseAsync, which opens one shared connection on first use and makes sure the
 * LogEntry table exists before returning it.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using SQLite;
using Xamarin.Forms;
using SyroVia.IO;

namespace SyroVia.Diagnostics
{
    internal class DatabaseLogger
    {
        #region "Constructors"

        public DatabaseLogger() { }

        #endregion

        #region "Methods"
        private static string GetDatabaseFilePath()
        {
            // A new IFileSystemService instance is fetched on each call, and only its storage
            // directory is used.
            return System.IO.Path.Combine(DependencyService.Get<IFileSystemService>(DependencyFetchTarget.NewInstance).GetStorageDirectory(),
                                          Constants.LogDbSqlite);
        }

        private static async Task<SQLiteAsyncConnection> GetDatabaseAsync()
        {
            // The connection is created once and kept in s_database for all later calls.
            if (s_database == null)
            {
                s_database = new SQLiteAsyncConnection(GetDatabaseFilePath());
            }

            // Runs on every call, not just the first, so the table is ensured before each insert
            // or query.
            await s_database?.CreateTableAsync<LogEntry>();

            return s_database;
        }

        internal static async Task LogAsync(string entry, LogLevel level)
        {
            await (await GetDatabaseAsync()).InsertAsync(new LogEntry
            {
                LogLevel = level,
                Message = entry,
                Timestamp = DateTime.UtcNow
            });
        }

        /// <summary>
        /// Both bounds are inclusive and are compared against the UTC timestamps that LogAsync
        /// writes. Results come back oldest first.
        /// </summary>
        internal static async Task<LogEntry[]> ListLogAsync(DateTime fromDateTime, DateTime toDateTime)
        {
            return await (await GetDatabaseAsync()).Table<LogEntry>()
                .Where(log => log.Timestamp >= fromDateTime && log.Timestamp <= toDateTime)
                .OrderBy(log => log.Timestamp)
                .ToArrayAsync();
        }
        #endregion

        #region "Member Variables"
        private static SQLiteAsyncConnection s_database;
        #endregion
    }
}
