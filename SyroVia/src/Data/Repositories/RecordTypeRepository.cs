/*
 * Converts record-type contract objects into RecordType rows and stores, loads or deletes them
 * through the shared database connection. FromContract is the single conversion used by both
 * insert paths. Single inserts and deletes log any exception and return false; bulk loading and
 * loading by id let exceptions surface through the returned task.
 */
namespace SyroVia.Data.Repositories
{
    using System;
    using Common;
    using Models;
    using Diagnostics;
    using System.Threading.Tasks;

    using Dalrinor.Protobuf;

    public class RecordTypeRepository : RepositoryBase
    {
        public RecordTypeRepository() { }

        internal Task CreateAllAsync(
            System.Collections.Generic.IEnumerable<XRecordType> records,
            bool @override = true) =>
            Database.GetConnection().RunInTransactionAsync(connection =>
            {
                if (@override)
                {
                    connection.DeleteAll<RecordType>();
                }
                
                foreach (XRecordType d in records)
                {
                    // convert to repo model
                    var record = FromContract(d);

                    connection.Insert(record);
                }
            });

        internal async Task<bool> CreateAsync(XRecordType record)
        {
            try
            {
                // InsertOrReplace lets an existing row be replaced rather than the insert failing
                // on a duplicate key.
                await Database.GetConnection().InsertOrReplaceAsync(FromContract(record))
                    .ConfigureAwait(false);

                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Error trying to insert record type: " + record.RecordTypeID, ex);

                return false;
            }
        }

        public Task<RecordType> LoadAsync(int recordTypeId) => Database
            .GetConnection()
            .FindAsync<RecordType>(recordTypeId);

        internal async Task<bool> DeleteAsync(int id)
        {
            try
            {
                await Database.GetConnection()
                    .ExecuteAsync("DELETE FROM RecordType WHERE RecordTypeId = ?", id)
                    .ConfigureAwait(false);

                return true;
            }
            catch (Exception ex)
            {
                LogService.Error($"Error trying to delete record type: {id}", ex);

                return false;
            }
        }

        private static RecordType FromContract(XRecordType record)
        {
            // The device-specific form wins when set; an empty DefaultDeviceFormID falls back to
            // DefaultFormID.
            Guid defaultFormId = record.DefaultDeviceFormID != String.Empty
                ? record.DefaultDeviceFormID.ToGuid()
                : record.DefaultFormID.ToGuid();

            return new RecordType
            {
                RecordTypeId = record.RecordTypeID,
                Description = record.Description,
                KeyFormId = record.KeyFormID.ToGuid(),
                DefaultFormId = defaultFormId,
                ColumnList = record.ColumnList,
                LastEditBy = record.LastEditBy,
                LastEditDate = new DateTime(record.LastEditDate),
            };
        }
    }
}
