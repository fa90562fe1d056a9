/*
 * Stores protobuf form version messages as FormVersion rows in the local database and reads them
 * back. Each write path converts a message through ItemToModel, which keeps the identity and edit
 * columns and packs the message's views, themes, resources and save/load hooks into a serialized
 * Design byte array. Writes go singly through CreateAsync, in one transaction through
 * CreateAllAsyncUpdate, or in chunked transactions through CreateAllAsync; every write uses
 * insert-or-replace, so a repeated id overwrites the stored row. Reads select by form id and
 * optional version and return null when nothing matches, and two helpers list the ids and count
 * the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf;
using Xamarin.Essentials;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;

namespace SyroVia.Data.Repositories
{
    /// <summary>
    /// Each method takes a connection from Database.GetConnection at call time rather than keeping
    /// one in a field.
    /// </summary>
    class FormVersionRepository : RepositoryBase, IFormVersionRepository
    {
        /// <summary>
        /// Create all XFormVersion records
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        internal async Task CreateAllAsync(IEnumerable<Dalrinor.Protobuf.XFormVersion> list)
        {
            var conn = Database.GetConnection();
            await conn.RunInTransactionAsync(connection => { }).ConfigureAwait(false);

            // Models build up here and are written and cleared together, so if a later chunk
            // throws, the chunks already committed stay written and the exception reaches the
            // caller.
            var batch = new List<FormVersion>();
            var remaining = 10;
            foreach (var item in list)
            {
                var model = ItemToModel(item);
                batch.Add(model);
                // The post-decrement lets eleven items through while remaining goes from 10 down
                // to 0, and the twelfth sees -1, so each full flush writes twelve models before
                // remaining is reset to 10.
                if (remaining-- >= 0)
                    continue;

                await conn.RunInTransactionAsync(connection =>
                {
                    foreach (var batchModel in batch)
                    {
                        connection.InsertOrReplace(batchModel);
                    }
                }).ConfigureAwait(false);
                remaining = 10;
                batch.Clear();
            }

            // Writes the tail left when the count is not a multiple of twelve; for example, 30
            // items give two flushes of 12 and then this write of 6, and an empty list writes
            // nothing.
            if (batch.Count != 0)
            {
                await conn.RunInTransactionAsync(connection =>
                {
                    foreach (var batchModel in batch)
                    {
                        connection.InsertOrReplace(batchModel);
                    }
                }).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Converts and writes every item inside a single transaction, so one failing insert leaves
        /// none of the list stored; the task is returned unawaited and any exception surfaces to
        /// the caller.
        /// </summary>
        internal Task CreateAllAsyncUpdate(IEnumerable<Dalrinor.Protobuf.XFormVersion> list, bool updateInTransaction = true)
        {
            return Database.GetConnection().RunInTransactionAsync(connection =>
            {
                foreach (var item in list)
                {
                    var dbModel = ItemToModel(item);
                    connection.InsertOrReplace(dbModel);
                }
            }
            );

        }

        /// <summary>
        /// Create a new XFormVersion record
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        internal async Task<bool> CreateAsync(Dalrinor.Protobuf.XFormVersion item)
        {
            // Logs the id and returns false instead of throwing when either the conversion or the
            // insert fails.
            try
            {
                var dbModel = ItemToModel(item);
                int recs = await Database.GetConnection().InsertOrReplaceAsync(dbModel).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                LogService.Error("SAVE_XFORMVERSION_ERROR: " + item.FormVersionID.ToString(), ex);
                return false;
            }
            return true;
        }

        private FormVersion ItemToModel(Dalrinor.Protobuf.XFormVersion item)
        {
            FormVersion dbModel = new FormVersion()
            {
                FormVersionId = item.FormVersionID,
                FormId = item.FormID.ToGuid(),
                Version = item.Version,
                LastEditBy = item.LastEditBy,
                LastEditDate = item.LastEditDate.ToDateTime()
            };

            // Only the design parts are copied into a new message, so the fields already held in
            // columns are not repeated inside the blob; Design has to be parsed as an XFormVersion
            // to get the views, themes and hooks back.
            var serializeableDesignData = new Dalrinor.Protobuf.XFormVersion();
            serializeableDesignData.Views.AddRange(item.Views);
            serializeableDesignData.Themes.AddRange(item.Themes);
            serializeableDesignData.Resources.AddRange(item.Resources);
            serializeableDesignData.OnSave = item.OnSave;
            serializeableDesignData.BeforeLoad = item.BeforeLoad;
            serializeableDesignData.AfterLoad = item.AfterLoad;

            dbModel.Design = serializeableDesignData.ToByteArray();
            LogService.Debug("BYTE_SIZE[" + item.FormVersionID.ToString() + "]" + dbModel.Design.Length.ToString());
            return dbModel;
        }
        /// <summary>
        /// Delete an existing form version by Id
        /// </summary>
        /// <param name="formVersionId"></param>
        /// <returns></returns>
        internal async Task<bool> DeleteAsync(int formVersionId)
        {
            // Logs the id and returns false if the statement throws.
            try
            {
                await Database.GetConnection().ExecuteAsync("", formVersionId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                LogService.Error("DELETE_FORM_ERROR: " + formVersionId.ToString(), ex);
                return false;
            }
            return true;
        }


        //FormVersion
        internal Task<FormVersion> LoadAsync(int formVersionId)
        {
            // FindAsync looks the row up by the table's primary key and yields null when no row
            // matches.
            var db = (Database.GetConnection());
            return db.FindAsync<FormVersion>(formVersionId);
        }

        /// <summary>
        /// loads current latest version of a given form
        /// LATEST VERSION
        /// </summary>
        /// <param name="formId"></param>
        /// <returns></returns>
        public async Task<FormVersion> LoadFormAsync(Guid formId)
        {
            // Sorting by Version in descending order with LIMIT 1 picks the newest version, and
            // FirstOrDefault turns an empty result into null.
            var result = await Database.GetConnection()
                            .QueryAsync<FormVersion>("SELECT * FROM FormVersion WHERE FormId = ? ORDER BY Version DESC LIMIT 1", formId)
                            .ConfigureAwait(false);

            return result.FirstOrDefault();
        }

        internal async Task<FormVersion> LoadFormAsync(Guid formId, int version)
        {
            // The same query narrowed to one version; the ordering only matters if several rows
            // share that form and version.
            var result = await Database
                                .GetConnection()
                                .QueryAsync<FormVersion>("SELECT * FROM FormVersion WHERE FormId = ? AND Version = ? ORDER BY Version DESC LIMIT 1", formId, version)
                                .ConfigureAwait(false);
            return result.FirstOrDefault();
        }

        internal async Task<FormVersion> LoadAsync(Guid formId, int version)
        {
            // Unlike the LoadFormAsync overloads, this query has no ordering or limit, so if
            // several rows match, it uses whichever one the database returns first.
            var result = await 
                Database
                .GetConnection()
                .QueryAsync<FormVersion>("SELECT * FROM FormVersion WHERE Version = ? and FormId = ? ", version, formId)
                .ConfigureAwait(false);
            return result.FirstOrDefault();
        }

        public async Task<FormVersion> LoadFormAsync(string id)
        {
            // This does the same as the Guid overload above but binds the string id as it is
            // given, returning the newest version or null.
            var result = await
                    Database
                    .GetConnection()
                    .QueryAsync<FormVersion>("SELECT * FROM FormVersion WHERE FormId = ? ORDER BY Version DESC LIMIT 1", id)
                    .ConfigureAwait(false);

            return result.FirstOrDefault();
        }

        internal async Task<FormVersion> LoadFormAsync(string id, int version)
        {
            var result = await Database
                                .GetConnection()
                                .QueryAsync<FormVersion>("SELECT * FROM FormVersion WHERE FormId = ? AND Version = ? ORDER BY Version DESC LIMIT 1", id, version)
                                .ConfigureAwait(false);
            return result.FirstOrDefault();
        }

        /// <summary>
        /// Get a list of all the form version Ids
        /// </summary>
        /// <returns></returns>
        internal async Task<int[]> ListKnownFormVersionIdsAsync()
        {
            // Reads only the id column; the array is empty when the table has no rows.
            var result = await Database.GetConnection().QueryAsync<int>("SELECT FormVersionId FROM FormVersion").ConfigureAwait(false);
            return result.ToArray();
        }

        internal Task<int> CountOfFormVersions()
        {
            // Counts every row, which means every version of every form.
            return Database.GetConnection().Table<FormVersion>().CountAsync();
        }
    }
}
