/*
 * Writes group feature permission records, received as protobuf messages, into the local SQLite
 * database, and deletes them by ID. MapFromProtobuf turns each message into a GroupFeature row.
 * Rows are stored either in bulk inside one transaction or one at a time. The single-row methods
 * log a failure and return false, while the bulk method lets the exception reach the caller.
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
    internal class GroupFeatureRepository : RepositoryBase
    {
        internal Task CreateAllAsync(IEnumerable<XGroupFeature> entities, bool clearTable = true)
        {
            // The whole batch runs in one transaction, so an exception on any row rolls back every
            // row written by this call and propagates to the awaiting caller.
            return Database.GetConnection().RunInTransactionAsync(t =>
            {
                // "OR REPLACE" makes each insert overwrite an existing row with the same key.
                // runInTransaction is false because the surrounding transaction already covers the
                // batch. The Select runs lazily here, inside the transaction.
                t.InsertAll(entities.Select(a => MapFromProtobuf(a)), "OR REPLACE", false);
            });
        }

        internal async Task<bool> CreateAsync(XGroupFeature entity)
        {
            try
            {
                await Database.GetConnection().InsertOrReplaceAsync(MapFromProtobuf(entity)).ConfigureAwait(false);
                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Could not insert or update " + nameof(XGroupFeature) + " with ID " + entity.GroupFeatureID.ToString(), ex);
                return false;
            }
        }

        internal async Task<bool> DeleteAsync(int groupFeatureId)
        {
            try
            {
                // ExecuteAsync's affected-row count is ignored, so an ID with no matching row
                // still returns true.
                await Database.GetConnection().ExecuteAsync("DELETE FROM GroupFeature WHERE GroupFeatureId = ?", groupFeatureId).ConfigureAwait(false);
                return true;
            }
            catch (Exception ex)
            {
                LogService.Error($"Could not delete {nameof(GroupFeature)} with ID {groupFeatureId}", ex);
                return false;
            }
        }

        /// <summary>
        /// Copies each message field to the matching column one for one, including the five
        /// permission flags.
        /// </summary>
        private GroupFeature MapFromProtobuf(XGroupFeature msg)
        {
            return new GroupFeature
            {
                GroupFeatureId = msg.GroupFeatureID,
                GroupId = msg.GroupID,
                FeatureId = msg.FeatureID,
                View = msg.View,
                Edit = msg.Edit,
                Create = msg.Create,
                Delete = msg.Delete,
                Execute = msg.Execute,            
            };        
        }
    }
}
