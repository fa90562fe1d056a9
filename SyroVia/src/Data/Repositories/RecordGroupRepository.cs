using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dalrinor.Protobuf;
using SyroVia.Common;

namespace SyroVia.Data.Repositories
{
    /// <summary>
    /// Stores and queries the RecordGroup rows that link a local record index to a group. Rows come
    /// either from server XRecordGroup messages or from local ids, and most methods log failures
    /// and return a fallback instead of throwing.
    /// </summary>
    internal class RecordGroupRepository :
        RepositoryBase
    {
        /// <summary>
        /// Maps a server RecordID to the local RecordIndexId, so a batch that names the same server
        /// record many times looks it up or creates it only once. It lives as long as this
        /// repository instance and is never cleared.
        /// </summary>
        readonly SortedList<int, int> _recordIndexLookupList;

        public RecordGroupRepository()
            : base()
        {
            _recordIndexLookupList = new SortedList<int, int>();
        }

        #region Serialization 

        internal async Task CreateAllAsync(
            IEnumerable<XRecordGroup> all, bool
            createRecordIndexIfMissing = true)
        {
            try
            {
                var databaseConnection = Database.GetConnection();

                // Every message is converted before the transaction starts, because conversion is
                // awaited and may itself create RecordIndex rows, while the transaction callback
                // runs synchronously.
                var slot = new List<Models.RecordGroup>();

                foreach (var xRecordGroup in all)
                {
                    slot.Add(
                        await RecordFromXRecordGroup(xRecordGroup));
                }

                await databaseConnection.RunInTransactionAsync(
                    (db) =>
                    {
                        foreach (var rg in slot)
                        {
                            // Update returns the number of rows changed, so zero means no matching
                            // row existed and the row is inserted instead, giving insert-or-update
                            // inside one transaction.
                            if (db.Update(rg) == 0)
                            {
                                db.Insert(rg);
                            }
                        }
                    });
            }
            catch (Exception x)
            {
                // The exception is swallowed here, so the caller cannot tell a failed batch from a
                // successful one; only the log records it.
                Diagnostics.LogService.Error(
                    "Create RecordGroup from Server .. " +
                    all.GetHashCode().ToString(),
                    x);
            }
        }

        internal async Task<bool> CreateAsync(
            int recordIndexId,
            int groupId)
        {
            try
            {
                // Only a missing (groupId, recordIndexId) pair is inserted, so repeating the call
                // adds no duplicate and still returns true.
                if (!await DoesThisRecordGroupExistAsync(
                    groupId,
                    recordIndexId).ConfigureAwait(false))
                {
                    var rg = new Models.RecordGroup
                    {
                        RecordIndexId = recordIndexId,
                        GroupId = groupId,
                        LastEditBy = Variables.User_UserEmail_Key,
                        LastEditDate = DateTime.UtcNow
                    };
                    // Rows created locally have no ServerRecordGroupId and are stamped with the
                    // current user and UTC time.
                    await Database.GetConnection()
                        .InsertAsync(rg).ConfigureAwait(false);
                }

                return true;
            }
            catch (Exception x)
            {
                Diagnostics.LogService.Error(
                    "Create RecordGroup from Client.." +
                    recordIndexId.ToString() + ".." +
                    groupId.ToString(),
                    x);
                return false;
            }
        }

        internal async Task<bool> CreateAsync(
            XRecordGroup serverJob)
        {
            try
            {
                var databaseConnection = Database.GetConnection();

                var recordGroup = await RecordFromXRecordGroup(serverJob);

                // Existence is tested by the GroupId and RecordIndexId pair taken from the
                // converted row, not by the server RecordGroupID.
                if (!await DoesThisRecordGroupExistAsync(
                    recordGroup.GroupId,
                    recordGroup.RecordIndexId).ConfigureAwait(false))
                {
                    await databaseConnection.InsertAsync(recordGroup)
                        .ConfigureAwait(false);
                }
                else
                {
                    await databaseConnection.UpdateAsync(recordGroup)
                        .ConfigureAwait(false);
                }

                return true;
            }
            catch (Exception x)
            {
                Diagnostics.LogService.Error(
                    "Create RecordGroup from Server.." +
                    serverJob.RecordGroupID.ToString(),
                    x);
                return false;
            }
        }

        internal async Task<bool> DeleteAsync(int recordGroupId)
        {
            try
            {
                // Deletes by the local Id column, and returns true even when no row matched.
                await Database.GetConnection()
                    .ExecuteAsync("Delete from RecordGroup Where Id = ?",
                        recordGroupId)
                    .ConfigureAwait(false);

                return true;
            }
            catch (Exception x)
            {
                Diagnostics.LogService.Error(
                    "Delete Job With record group ID .." +
                    recordGroupId.ToString(),
                    x);
                return false;
            }
        }

        internal async Task<bool> DeleteAsync(
            int recordIndexId,
            int groupId)
        {
            try
            {
                // Arguments are bound in the order of the placeholders, groupId first and then
                // recordIndexId, which is the reverse of the parameter order.
                await Database.GetConnection()
                    .ExecuteAsync("Delete from RecordGroup Where GroupId = ? and RecordIndexId = ?",
                        groupId, recordIndexId)
                    .ConfigureAwait(false);

                return true;
            }
            catch (Exception x)
            {
                Diagnostics.LogService.Error(
                    "Delete Job With material id" +
                    recordIndexId.ToString() + " and job ID" +
                    groupId.ToString(),
                    x);
                return false;
            }
        }
        #endregion

        #region Queries 

        #region Load

        internal async Task<IEnumerable<Models.RecordGroup>>
            ReadByGroupIdAsync(int groupId)
        {
            try
            {
                // On failure an empty list is returned, so callers see the same result as a group
                // with no rows.
                return await Database.GetConnection()
                    .Table<Models.RecordGroup>()
                    .Where(rg =>
                        rg.GroupId == groupId)
                    .ToListAsync()
                    .ConfigureAwait(false);
            }
            catch (Exception c)
            {
                Diagnostics.LogService.Error(
                    $"Failed to Load RecordGroup rows By Group {groupId}",
                    c);
                return new List<Models.RecordGroup>();
            }
        }

        internal async Task<IEnumerable<Models.RecordGroup>>
            ReadByRecordIndexIdAsync(int recordIndexId)
        {
            try
            {
                // Like ReadByGroupIdAsync, a failed query logs and yields an empty list rather
                // than throwing.
                return await Database.GetConnection()
                    .Table<Models.RecordGroup>()
                     .Where(rg =>
                        rg.RecordIndexId == recordIndexId)
                    .ToListAsync().ConfigureAwait(false);
            }
            catch (Exception x)
            {
                Diagnostics.LogService.Error(
                    $"Failed to Load RecordGroup rows By RecordIndex " +
                    $"{recordIndexId}",
                    x);
                return new List<Models.RecordGroup>();
            }
        }

        internal async Task<Models.RecordGroup>
            LoadByServerIdAsync(int serverRecordGroupId)
        {
            // Unlike the other readers this has no try/catch, so database errors reach the caller;
            // null is returned when no row has that server id.
            return await Database.GetConnection()
                .Table<Models.RecordGroup>()
                .FirstOrDefaultAsync(r =>
                    r.ServerRecordGroupId == serverRecordGroupId);
        }
        #endregion

        #region Exists

        /// <summary>
        /// Have we processed this record before?
        /// </summary>
        internal async Task<bool> DoesThisRecordGroupExistAsync(
            int groupId,
            int recordIndexId)
        {
            try
            {
                // The SQL binds recordIndexId first and groupId second, the reverse of this
                // method's parameter order.
                var list = await Database.GetConnection()
                    .QueryAsync<Models.RecordGroup>(
                        "Select * from RecordGroup where RecordIndexId = ? and GroupId =?",
                            recordIndexId, groupId)
                    .ConfigureAwait(false);

                return list.Count() != 0;
            }
            catch (Exception c)
            {
                Diagnostics.LogService.Error(string.Format(
                    "Have We Seen RecordGroup {0}", recordIndexId), c);
                // A failed query answers false, so CreateAsync would go on to insert after an
                // error here.
                return false;
            }
        }

        internal async Task<bool> CanWeSeeThisRecordAsync(
            Guid userGuid,
            int recordIndexId)
        {
            try
            {
                // Joins the record's groups to the user's assigned groups; GROUP BY reduces any
                // number of matches to at most one row. Only RecordIndexId is selected, so the
                // returned objects are nearly empty and only their count is used.
                var list = await Database.GetConnection()
                    .QueryAsync<Models.RecordGroup>(
        @"
SELECT rg.RecordIndexId
	FROM RecordGroup rg
    inner JOIN AssignedGroup ag on rg.GroupId = ag.GroupId
    where rg.RecordIndexId = ? 
		and ag.UserGuid = ? 
GROUP BY rg.RecordIndexId ;",
                        recordIndexId, userGuid)
                    .ConfigureAwait(false);

                return list.Count() != 0;
            }
            catch (Exception x)
            {
                Diagnostics.LogService.Error(string.Format(
                    "Have We Seen The Record As RecordGroup {0}", recordIndexId), x);
                return false;
            }
        }
        #endregion

        #endregion


        #region Huge Ugly Helpers 

        /// <summary>
        /// Converts a server message into a RecordGroup row, first resolving the server RecordID to
        /// a local RecordIndexId through the cache, then the database, and creating a placeholder
        /// RecordIndex when neither has it. For example, two messages with RecordID 42 cause one
        /// lookup or insert, and the second message takes its id from the cache.
        /// </summary>
        async Task<Models.RecordGroup> RecordFromXRecordGroup(
            XRecordGroup recordGroup)
        {
            Diagnostics.LogService.Debug(
                "Create RecordGroup From Server value of Record " +
                recordGroup.RecordID);

            // Initialized only because it is an out target; TryGetValue overwrites it either way.
            var recordIndexId = 0;

            if (!_recordIndexLookupList
                .TryGetValue(recordGroup.RecordID, out recordIndexId))
            {
                var recordIndexRepository =
                    new RecordIndexRepository();



                // Cache miss: look up the local RecordIndex by its server id.
                var ri = await recordIndexRepository.ReadByServerIdAsync(
                    recordGroup.RecordID).ConfigureAwait(false);

                if (ri == null)
                {
                    Diagnostics.LogService.Debug("Create a new RecordIndex With Server Value");

                    // A placeholder index is created with Status -1 so the group row has a local
                    // id to point to before the record itself has been loaded.
                    var recordIndex = new Models.RecordIndex()
                    {
                        ServerRecordIndexId = recordGroup.RecordID,
                        Status = -1,
                        LastEditDate = DateTime.UtcNow,
                        LastEditBy = Variables.User_UserEmail_Key
                    };

                    await recordIndexRepository.CreateAsync(
                        recordIndex).ConfigureAwait(false);
                    // The local id is read from the object after CreateAsync has run, so it
                    // depends on the insert having filled in RecordIndexId.
                    recordIndexId = recordIndex.RecordIndexId;
                }
                else recordIndexId = ri.RecordIndexId;

                // Both the found and the created ids are cached, so later messages for this server
                // record skip the database.
                _recordIndexLookupList.Add(
                    recordGroup.RecordID,
                    recordIndexId);
                recordIndexRepository = null;
            }

            // The server's own edit user and date are kept rather than the local user;
            // LastEditDate is converted from the message's timestamp with ToDateTime.
            var rg = new Models.RecordGroup
            {
                ServerRecordGroupId = recordGroup.RecordGroupID,
                RecordIndexId = recordIndexId,
                GroupId = recordGroup.GroupID,
                LastEditBy = recordGroup.LastEditBy,
                LastEditDate =
                    recordGroup.LastEditDate.ToDateTime()
            };

            return rg;
        }

        #endregion
    }
}
