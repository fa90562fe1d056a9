/*
 * Row type for the SQLite log table; the database assigns LogEntryId on insert because it is an
 * auto-increment primary key.
 */
using System;
using SQLite;

namespace SyroVia.Diagnostics
{
    public class LogEntry
    {
        #region "Properties"

        [PrimaryKey]
        [AutoIncrement]
        public int LogEntryId { get; set; }

        public DateTime Timestamp { get; set; }

        public string Message { get; set; }

        public LogLevel LogLevel { get; set; }

        #endregion
    }
}
