/*
 * Stores and queries user groups in the local SQLite database. Protobuf group messages are mapped
 * to Group rows and upserted either singly or as a batch in one transaction. Deletes run by ID.
 * Reads either load one group by key or list the groups linked to a record index or to a user.
 * Single writes log errors and return false, while bulk writes and reads let exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using SyroVia.Diagnostics;
using SyroVia.Common;
using SQLite;
using SyroVia.Data.Models;
using Xamarin.Essentials;
using Dalrinor.Protobuf;
using System.Linq;

namespace SyroVia.Data.Repositories
{
    internal class GroupRepository : RepositoryBase
    {
        internal Task CreateAllAsync(IEnumerable<XGroup> entities)
        {
            // The batch is atomic: if any row fails, the transaction rolls back and the exception
            // reaches the caller.
            return Database.GetConnection().RunInTransactionAsync(t =>
            {
                // "OR REPLACE" overwrites rows whose key already exists. runInTransaction is false
                // because the enclosing transaction already wraps the loop.
                t.InsertAll(entities.Select(a => MapFromProtobuf(a)), "OR REPLACE", false);
            });
        }

        internal async Task<bool> CreateAsync(XGroup entity)
        {
            try
            {
                await Database.GetConnection().InsertOrReplaceAsync(MapFromProtobuf(entity)).ConfigureAwait(false);
                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Could not insert or update Group with ID " + entity.GroupID.ToString(), ex);
                return false;
            }
        }

        internal async Task<bool> DeleteAsync(int groupId)
        {
            try
            {
                // Group is bracketed because GROUP is an SQL keyword. The row count is ignored, so
                // deleting an ID that doesn't exist still returns true.
                await Database.GetConnection().ExecuteAsync("DELETE FROM [Group] WHERE GroupId = ?", groupId).ConfigureAwait(false);
                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Could not delete Group with ID " + groupId.ToString(), ex);
                return false;
            }
        }

        internal Task<List<Group>> ListForRecordIndexIdAsync(int recordIndexId)
        {
            // The subquery collects the group IDs linked to the record index, and the IN test
            // returns each matching group once even if it is linked more than once.
            return Database.GetConnection().QueryAsync<Group>(@"SELECT * FROM [Group] WHERE GroupId IN (SELECT GroupId FROM RecordIndexGroup WHERE RecordIndexId = ?)", recordIndexId);
        }

        internal Task<List<Group>> ListForUserIdAsync(Guid userId)
        {
            // UNION merges groups reached through UserGroup, UserGroupMembership and
            // UserRecordIndexMembership (matched on MembershipID) and drops duplicate rows, so a
            // group found through two of these tables is listed once. userId is passed three times
            // because each branch has its own placeholder.
            return Database.GetConnection().QueryAsync<Group>("SELECT g.* FROM [Group] g JOIN UserGroup ug ON ug.GroupID = g.GroupID WHERE ug.UserID = ? UNION SELECT g.* FROM [Group] g JOIN UserGroupMembership ugm ON ugm.GroupID = g.GroupID WHERE ugm.UserID = ? UNION SELECT g.* FROM [Group] g JOIN UserRecordIndexMembership urm ON urm.MembershipID = g.GroupID WHERE urm.UserID = ?", userId, userId, userId);
        }

        internal Task<Group> LoadAsync(int groupId)
        {
            // Looks up by the Group primary key; sqlite-net's FindAsync yields null when no row
            // matches.
            return Database.GetConnection().FindAsync<Group>(groupId);
        }
        /// <summary>
        /// LastEditDate is converted from the message's timestamp type, and ParentID is stored as
        /// ParentGroupId. The other fields are copied unchanged.
        /// </summary>
        private Group MapFromProtobuf(XGroup msg)
        {
            return new Group
            {
                GroupId = msg.GroupID,
                Description = msg.Description,
                LastEditBy = msg.LastEditBy,
                LastEditDate = msg.LastEditDate.ToDateTime(),
                IsSecure = msg.IsSecure,
                IsPortal = msg.IsPortal,
                IsTemplate = msg.IsTemplate,
                ParentGroupId = msg.ParentID,
                Values = msg.Values,
            };        
        }
    }
}
