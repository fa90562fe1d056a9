using System;
using System.Collections.Generic;

namespace SyroVia.Comms
{
    /// <summary>
    /// Provides a facade to AppSettings for translating the pending server record
    /// identifier list to a notification for the user to view the record, as it
    /// has been received.
    /// </summary>
    internal static class RecordNotifier
    {
        /// <summary>
        /// Loaded lazily from AppSettings on first use by any method. Every access goes through
        /// s_padlock.
        /// </summary>
        private static IDictionary<int, Guid?> s_pendingIndexIds;
        private static readonly object s_padlock = new object();

        /// <summary>
        /// Adding an id that is already pending is ignored and keeps its first token. The token may
        /// be null.
        /// </summary>
        internal static void AddPendingServerRecordIndexId(int indexRecordId, Guid? indexToken)
        {
            lock (s_padlock)
            {
                if (s_pendingIndexIds == null)
                {
                    // Get the existing pending record list.
                    s_pendingIndexIds = AppSettings.PendingServerRecordIndexIds;
                }

                // Settings are written only when the list actually changes, so repeat calls cost
                // no storage write.
                if (!s_pendingIndexIds.ContainsKey(indexRecordId))
                {
                    // Add the record if it does not already exist.
                    s_pendingIndexIds.Add(indexRecordId, indexToken);
                    // The whole dictionary is stored back after each change to keep AppSettings
                    // and memory in step.
                    AppSettings.PendingServerRecordIndexIds = s_pendingIndexIds;
                }
            }
        }

        /// <summary>
        /// Removing an id that is not pending does nothing and writes nothing.
        /// </summary>
        internal static void RemovePendingServerRecordIndexId(int indexRecordId)
        {
            lock (s_padlock)
            {
                if (s_pendingIndexIds == null)
                {
                    // Get the existing pending record list.
                    s_pendingIndexIds = AppSettings.PendingServerRecordIndexIds;
                }

                if (s_pendingIndexIds.ContainsKey(indexRecordId))
                {
                    // Remove the record if prior seen.
                    s_pendingIndexIds.Remove(indexRecordId);
                    AppSettings.PendingServerRecordIndexIds = s_pendingIndexIds;
                }
            }
        }

        /// <summary>
        /// True only while the id is still pending. indexToken comes back null when the id is
        /// absent and may also be null when it is present.
        /// </summary>
        internal static bool ShouldNotifyUser(int indexRecordId, out Guid? indexToken)
        {
            lock (s_padlock)
            {
                if (s_pendingIndexIds == null)
                {
                    // Get the existing pending record list.
                    s_pendingIndexIds = AppSettings.PendingServerRecordIndexIds;
                }

                return s_pendingIndexIds.TryGetValue(indexRecordId, out indexToken);
            }
        }

        /// <summary>
        /// An already empty list causes no settings write.
        /// </summary>
        internal static void EmptyPendingList()
        {
            lock (s_padlock)
            {
                if (s_pendingIndexIds == null)
                {
                    // Get the existing pending record list.
                    s_pendingIndexIds = AppSettings.PendingServerRecordIndexIds;
                }

                if (s_pendingIndexIds.Count > 0)
                {
                    s_pendingIndexIds.Clear();
                    AppSettings.PendingServerRecordIndexIds = s_pendingIndexIds;
                }
            }
        }
    }
}
