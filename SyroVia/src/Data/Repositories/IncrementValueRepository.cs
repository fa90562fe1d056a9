/*
 * Persists increment value records from protobuf messages into the local SQLite database and
 * deletes them by ID. MapFromProtobuf converts each message to an IncrementValue row. The rows are
 * then either upserted together in one transaction, which throws on failure, or inserted singly,
 * where errors are logged and returned as false.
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
    internal class IncrementValueRepository : RepositoryBase
    {
        internal async Task CreateAllAsync(IEnumerable<XIncrementValue> entities)
        {
            // One transaction covers the batch, so any failing row rolls back all rows from this
            // call and the exception propagates.
            await Database.GetConnection().RunInTransactionAsync(t =>
            {
                // "OR REPLACE" lets a batch overwrite rows that share a key. runInTransaction is
                // false because the outer transaction already wraps the inserts.
                t.InsertAll(entities.Select(a => MapFromProtobuf(a)), "OR REPLACE", false);
            });
        }

        internal async Task<bool> CreateAsync(XIncrementValue entity)
        {
            try
            {
                // A plain insert without OR REPLACE, so a constraint conflict throws here; it is
                // caught, logged and returned as false.
                await Database.GetConnection().InsertAsync(MapFromProtobuf(entity));
                return true;
            }
            catch (Exception ex)
            {
                LogService.Error($"Could not insert or update {nameof(XIncrementValue)} with ID {entity.IncrementValueID}", ex);
                return false;
            }
        }

        internal async Task<bool> DeleteAsync(int incrementValueId)
        {
            try
            {
                // The returned row count isn't checked, so an ID with no match still returns true.
                await Database.GetConnection().ExecuteAsync("DELETE FROM IncrementValue WHERE IncrementValueId = ?", incrementValueId);
                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Could not delete IncrementValue with ID " + incrementValueId.ToString(), ex);
                return false;
            }
        }

        /// <summary>
        /// TrackID is converted with ToGuid, so TrackId is stored as a Guid. IncrementId, Reference
        /// and Value are copied unchanged.
        /// </summary>
        private IncrementValue MapFromProtobuf(XIncrementValue msg)
        {
            return new IncrementValue
            {
                IncrementValueId = msg.IncrementValueID,
                IncrementId = msg.IncrementID,
                TrackId = msg.TrackID.ToGuid(),
                Reference = msg.Reference,
                Value = msg.Value,            
            };        
        }
    }
}
