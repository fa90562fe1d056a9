/*
 * Persists increment records from protobuf messages into the local SQLite database and removes
 * them by ID. Each message becomes an Increment row through MapFromProtobuf. The bulk path upserts
 * all rows in one transaction and throws on failure. The single-row paths catch errors, log them
 * and return false.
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
    internal class IncrementRepository : RepositoryBase
    {
        internal async Task CreateAllAsync(IEnumerable<XIncrement> entities)
        {
            // Running the batch in one transaction means a failure on any row rolls back the whole
            // batch and rethrows to the caller.
            await Database.GetConnection().RunInTransactionAsync(t =>
            {
                // "OR REPLACE" overwrites rows with the same key, and runInTransaction is false
                // because the outer transaction is already open.
                t.InsertAll(entities.Select(a => MapFromProtobuf(a)), "OR REPLACE", false);
            });
        }

        internal async Task<bool> CreateAsync(XIncrement entity)
        {
            try
            {
                // This is a plain insert, unlike the bulk path's OR REPLACE, so a row that breaks
                // a table constraint throws here and is reported as false.
                await Database.GetConnection().InsertAsync(MapFromProtobuf(entity));
                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Could not insert or update " + nameof(XIncrement) + " with ID " + entity.IncrementID.ToString(), ex);
                return false;
            }
        }

        internal async Task<bool> DeleteAsync(int incrementId)
        {
            try
            {
                // The affected-row count is discarded, so a nonexistent ID still returns true.
                await Database.GetConnection().ExecuteAsync("DELETE FROM Increment WHERE IncrementId = ?", incrementId);
                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Could not delete Increment with ID " + incrementId.ToString(), ex);
                return false;
            }
        }

        /// <summary>
        /// FormID goes through ToGuid, so FormId is held as a Guid, while ControlId and Seed are
        /// copied as is.
        /// </summary>
        private Increment MapFromProtobuf(XIncrement msg)
        {
            return new Increment
            {
                IncrementId = msg.IncrementID,
                FormId = msg.FormID.ToGuid(),
                ControlId = msg.ControlID,
                Seed = msg.Seed,            
            };        
        }
    }
}
