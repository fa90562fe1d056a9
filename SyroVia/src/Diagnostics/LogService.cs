/*
 * Static logging front end used across the app. Log drops messages below the current level and
 * appends a formatted line to an in-memory queue capped at MAXLOGQUEUESIZE. It passes the raw
 * message to the platform logger once InitialisePlatformLogging has supplied one, and also writes
 * to the database when IsLoggingToDatabase is true. GetLogAsync reads back from the database
 * first, then the platform logger, and falls back to the queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SyroVia.Diagnostics
{
    public static class LogService
    {
        #region "Properties"

        public static bool IsLoggingToDatabase
        {
            // Backed by a readonly field initialised to false, so the database branches run only
            // if that initialiser changes.
            get => IsLoggingToDatabaseEnabled;
        }

        #endregion

        #region "Methods"

        internal static void InitialisePlatformLogging(ILogger logger)
        {
            s_platformLogger = logger;
        }

        public static void Debug(string message)
        {
            Log(message, LogLevel.Debug, null);
        }

        public static void Debug(string message, Exception ex)
        {
            Log(message, LogLevel.Debug, ex);
        }

        public static void Error(string message)
        {
            Log(message, LogLevel.Error, null);
        }

        public static void Error(string message, Exception ex)
        {
            Log(message, LogLevel.Error, ex);
        }

        public static void Info(string message)
        {
            Log(message, LogLevel.Info, null);
        }

        public static void Info(string message, Exception ex)
        {
            Log(message, LogLevel.Info, ex);
        }

        public static void SetLogLevel(LogLevel logLevel)
        {
            s_LogLevel = logLevel;
        }

        /// <summary>
        /// A failure while reading is itself logged through Log, which enqueues it first. If Error
        /// passes the level filter, the queue snapshot returned afterwards already holds that error
        /// entry.
        /// </summary>
        public static async Task<IEnumerable<string>> GetLogAsync()
        {
            try
            {
                if (IsLoggingToDatabase)
                {
                    // Covers the 24 hours in UTC up to now.
                    DateTime d = DateTime.UtcNow;
                    LogEntry[] te = await DatabaseLogger.ListLogAsync(d.AddDays(-1), d);
                    return te.Select(logentry => $"Log date: {logentry.Timestamp}, {logentry.LogLevel.ToString().ToUpperInvariant()}: {logentry.Message}");
                }
                else if(s_platformLogger?.CanProvideLog == true)
                {
                    return await s_platformLogger.GetLogAsync(MAXLOGQUEUESIZE);
                }
            }
            catch(Exception ex)
            {
                LogService.Log(Constants.LogServiceCategoryName, LogLevel.Error, ex);
            }

            return s_logQueue.ToArray();
        }

        private static void Log(string message, LogLevel level, Exception ex)
        {
            // Compares LogLevel values by their underlying order, so only levels at or above the
            // threshold set by SetLogLevel are recorded.
            if (s_LogLevel <= level)
            {
                // Removing the oldest line before adding keeps the queue at no more than 1000
                // entries: the 1001st message evicts the first.
                if (s_logQueue.Count >= MAXLOGQUEUESIZE)
                {
                    s_logQueue.Dequeue();
                }

                // With no exception the line still ends with a trailing comma and space.
                string strLogEntry = $"Log date: {DateTime.UtcNow}, {level.ToString().ToUpperInvariant()}: {message}, {(ex != null ? ex.ToString() : string.Empty)}";
                s_logQueue.Enqueue(strLogEntry);
                if (s_platformLogger != null)
                {
                    s_platformLogger.Log(message, level, ex);
                }

                if (IsLoggingToDatabase)
                {
                    DatabaseLogger.LogAsync(strLogEntry, level);
                }
            }
        }
        #endregion

        #region "Member Variables"

        private const int MAXLOGQUEUESIZE = 1000;
        private static ILogger s_platformLogger;
        private static LogLevel s_LogLevel = LogLevel.Debug;
        private static readonly Queue<string> s_logQueue = new Queue<string>(MAXLOGQUEUESIZE);
        private static readonly bool IsLoggingToDatabaseEnabled = false;

        #endregion
    }
}
