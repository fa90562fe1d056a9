/*
 * Converts user-group contract objects into UserGroup rows, stores and deletes them, and answers
 * per-user and per-group queries against the shared connection. Single-row methods and queries
 * catch and log exceptions; bulk loading does not, so its failures come back through the returned
 * task. On failure the list queries return an empty array, while ReadRemovedRecordsAsync returns
 * null, so callers must handle both.
 */
namespace SyroVia.Data.Repositories
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    using Common;
    using Models;
    using Diagnostics;
    using System.Collections.Generic;

    using Dalrinor.Protobuf;

    internal class UserGroupRepository : RepositoryBase
    {
        public UserGroupRepository() { }

        /// <summary>
        /// Unlike the record-type bulk load, existing rows are kept; every item is inserted within
        /// one transaction.
        /// </summary>
        internal Task CreateAllAsync(
            System.Collections.Generic.IEnumerable<XUserGroup> userGroups) =>
            Database.GetConnection().RunInTransactionAsync(connection =>
            {
                foreach (XUserGroup d in userGroups)
                {
                    // convert to repo model
                    var userGroup = FromContract(d);
                    connection.Insert(userGroup);
                }
            });

        internal async Task<bool> CreateAsync(XUserGroup userGroup)
        {
            try
            {
                await Database.GetConnection().InsertAsync(FromContract(userGroup))
                    .ConfigureAwait(false);

                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Error adding user group" + userGroup.UserGroupID.ToString(), ex);

                return false;
            }
        }

        internal async Task<bool> DeleteAsync(int id)
        {
            
            try
            {
                await Database.GetConnection()
                    .ExecuteAsync("DELETE FROM UserGroup WHERE UserGroupId = ?", id)
                    .ConfigureAwait(false);

                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Error removing user group: " + id.ToString(), ex);

                return false;
            }
        }

        /// <summary>
        /// UserID is converted with ToGuid; the group and user-group ids are copied unchanged.
        /// </summary>
        private UserGroup FromContract(XUserGroup userGroup)
        {
            Guid userId = userGroup.UserID.ToGuid();

            return new UserGroup
            {
                UserGroupId = userGroup.UserGroupID,
                UserId = userId,
                GroupId = userGroup.GroupID
            };
        }

        internal async Task<IEnumerable<UserGroup>> ListForUserAsync(Guid userId)
        {
            try
            {
                return await Database.GetConnection().Table<UserGroup>()
                    .Where(u => u.UserId == userId).ToArrayAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                LogService.Error($" Error listing Users for id: {userId}", ex);

                // Failure yields an empty sequence, the same as a user with no groups; only the
                // log entry tells them apart.
                return Array.Empty<UserGroup>();
            }
        }

        internal async Task<IEnumerable<RecordIndex>> ReadRemovedRecordsAsync(int groupId)
        {
            try
            {
                // Selects index rows whose record type has a form in the given group but no form
                // in any other group. Example: with groupId 3, a record type with forms in groups
                // 3 and 4 is left out, while one with forms only in group 3 is returned. An index
                // row comes back once per matching form in the group, since the query has no
                // DISTINCT.
                var result = await Database.GetConnection()
                    .QueryAsync<RecordIndex>("SELECT ri.* " +
                                              "FROM RecordIndex ri " +
                                              "INNER JOIN Form f " +
                                              "ON ri.RecordTypeId = f.RecordTypeId " +
                                              "WHERE f.GroupId = ? " +
                                              "AND ri.RecordIndexId NOT IN (" +
                                              "SELECT RecordIndexId " +
                                              "FROM RecordIndex ri " +
                                              "INNER JOIN Form f " +
                                              "ON ri.RecordTypeId = f.RecordTypeId " +
                                              "WHERE f.GroupId <> ?)", groupId, groupId)
                                              .ConfigureAwait(false);

                return result;
            }
            catch (Exception e)
            {
                LogService.Error($" Error trying to read removed records for {groupId}", e);

                // Null, not an empty sequence, signals a failed read.
                return null;
            }
        }

        internal async Task<IEnumerable<Group>> ListGroupsForUserAsync(Guid userId)
        {
            try
            {
                // Group is bracketed because GROUP is an SQL keyword; the subquery picks every
                // group the user belongs to through UserGroup.
                return await Database.GetConnection().QueryAsync<Group>(
                    "SELECT * FROM [Group] WHERE GroupId IN " +
                    "(SELECT GroupId FROM UserGroup WHERE UserId = ?)", userId)
                    .ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                LogService.Error($" Error listing groups for user: {userId}", ex);

                return Array.Empty<Group>();
            }
        }
    }
}
