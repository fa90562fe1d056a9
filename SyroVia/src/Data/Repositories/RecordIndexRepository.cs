/*
 * Keeps the local SQLite table of record index rows in step with index data from the server and
 * answers lookups on it. Server-side XRecordIndex items go through one converter, with a
 * RecordLoadedState, into RecordIndex rows for insert or update; other methods read rows by local
 * key, server id, temp id, code or organization. Several helpers catch exceptions, log them, and
 * return 0, false or null in place of throwing, so callers must check those values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

using SQLite;
using Dalrinor.Protobuf;
using SyroVia.Data.Converters;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;

namespace SyroVia.Data.Repositories {
    internal class RecordIndexRepository : RepositoryBase, IRecordIndexRepository {
        /// <summary>
        /// One converter instance is shared by the bulk insert, the single insert and the
        /// server-driven update, so all three map fields in the same way.
        /// </summary>
        private readonly XRecordIndexToRecordIndexConverter _converter = new XRecordIndexToRecordIndexConverter();

        public RecordIndexRepository() : base() { }

        internal Task CreateAllAsync(IEnumerable<XRecordIndex> recordIndexes, RecordLoadedState loadedState) {
            var conn = Database.GetConnection();
            // All rows go in within one transaction, so a failure on any row leaves none of the
            // batch stored.
            return conn.RunInTransactionAsync((transaction) => {
                transaction.InsertAll(recordIndexes.Select(e => _converter.Convert(e, loadedState)));
            });
        }

        /// <summary>
        /// Returns the count that InsertAsync reports, or 0 when the insert throws, so 0 marks
        /// failure here.
        /// </summary>
        internal async Task<int> CreateAsync(RecordIndex item) {
            try {
                return await Database.GetConnection().InsertAsync(item).ConfigureAwait(false);
            }
            catch (Exception e) {

                LogService.Error("Create Record:" + item.RecordIndexId, e);
                return 0;
            }
        }

        /// <summary>
        /// The int is the new row's local primary key, which the download stores the record's
        /// form data under and announces in its import message.
        /// </summary>
        internal async Task<int> CreateAsync(XRecordIndex recordIndex, RecordLoadedState loadedState) {
            var model = _converter.Convert(recordIndex, loadedState);
            await Database.GetConnection().InsertAsync(model).ConfigureAwait(false);
            return model.RecordIndexId;
        }

        internal Task DeleteAsync(int record) {
            return Database.GetConnection().DeleteAsync<RecordIndex>(record);
        }

        internal Task<int> CountAsync() {
            return Database.GetConnection().Table<RecordIndex>().CountAsync();
        }

        public Task<RecordIndex> LoadAsync(int id) {
            return Database.GetConnection().FindAsync<RecordIndex>(id);
        }

        internal Task<RecordIndex> LoadAsync(string code) {
            return Database.GetConnection().Table<RecordIndex>().FirstOrDefaultAsync(r => r.IdNumber == code);
        }

        /// <summary>
        /// With orgId 0 and exactly one row in the table, that row is returned whatever its server
        /// id. In every other case, including orgId 0 with two rows, the lookup matches
        /// ServerRecordIndexId against orgId.
        /// </summary>
        internal async Task<RecordIndex> LoadCurrentAsync(int orgId) {
            var conn = Database.GetConnection();
            if (orgId == 0) {
                var records = await conn.Table<RecordIndex>().CountAsync().ConfigureAwait(false);
                if (records == 1) {
                    return await conn.Table<RecordIndex>().FirstOrDefaultAsync().ConfigureAwait(false);
                }
            }

            return await conn.Table<RecordIndex>().FirstOrDefaultAsync(r => r.ServerRecordIndexId == orgId).ConfigureAwait(false);
        }

        public Task<RecordIndex> LoadByServerIdAsync(int serverId) {
            return Database.GetConnection().Table<RecordIndex>().Where(r => r.ServerRecordIndexId == serverId).FirstOrDefaultAsync();
        }

        /// <summary>
        /// The same Guid is tested against three columns. UNION drops rows repeated across the
        /// three parts, and with no ORDER BY the query does not fix which row FirstOrDefault picks;
        /// it gives null when nothing matches.
        /// </summary>
        internal async Task<RecordIndex> LoadFirstAsync(Guid orgId) {
            var query = await Database.GetConnection().QueryAsync<RecordIndex>(
                "select * from RecordIndex where organizationId = ? UNION select * FROM RecordIndex where organizationTempId = ? UNION select * FROM RecordIndex where TempRecordIndexId = ? ",
                orgId, orgId, orgId).ConfigureAwait(false);

            return query.FirstOrDefault();
        }

        public async Task<RecordIndex[]> ListAsync(Guid orgId) {
            var query = await Database.GetConnection().QueryAsync<RecordIndex>(
                "select * from RecordIndex where organizationId = ? UNION select * FROM RecordIndex where organizationTempId = ? UNION select * FROM RecordIndex where TempRecordIndexId = ? ",
                orgId, orgId, orgId).ConfigureAwait(false);

            return query.ToArray();
        }

        /// <summary>
        /// An empty people list adds no filter; ids 3 and 7 give " and ri.RecordIndexId in (3,7)".
        /// Rows joined to a Record dated on or after the index's LastAccessDate are merged with
        /// organization matches and with every row whose loaded_state is not 100.
        /// </summary>
        public Task<List<RecordIndex>> ListAsync(Guid orgId, IEnumerable<int> people, ColumnSort column = null) {
            var peopleWhere = String.Empty;
            if (people.Any())
                peopleWhere = " and ri.RecordIndexId in (" + string.Join(",", people) + ")";

            var sortOrder = "order by ri.LastAccessDate DESC, ri.full_name";

            // A supplied column replaces the default sort and is written into the SQL through its
            // string form.
            if (column != null)
                sortOrder = $"ORDER BY {column}";

            // The three arguments fill the three ? placeholders in order, and the closing ORDER BY
            // sorts the whole UNION result.
            return Database.GetConnection().QueryAsync<RecordIndex>(
                $@"SELECT DISTINCT ri.* 
                        from RecordIndex ri
                        inner join Record r on (r.RecordIndexId = ri.RecordIndexId OR r.TempRecordIndexId = ri.TempRecordIndexId) and r.EntryDate >= ri.LastAccessDate 
                        where r.OrganizationId = ? 
                        {peopleWhere}
                        UNION select * from RecordIndex where organizationId = ? UNION select * from RecordIndex where organizationTempId = ? UNION select * from RecordIndex where loaded_state != 100
                        {sortOrder}",
                orgId, orgId, orgId);
        }

        /// <summary>
        /// Returns at most num rows, or null when the query throws.
        /// </summary>
        internal async Task<IList<RecordIndex>> ListMostRecentAsync(Guid orgId, int num) {
            try {
                LogService.Debug($"Listing most recent record indexes: {orgId} {num}");
                var query = await Database.GetConnection().QueryAsync<RecordIndex>(
                    "select * from RecordIndex where organizationId = ? UNION select * FROM RecordIndex where organizationTempId = ? UNION select * FROM RecordIndex where TempRecordIndexId = ? ORDER BY LastAccessDate DESC",
                    orgId, orgId, orgId).ConfigureAwait(false);

                // Rows come newest first by last access date.
                return query.Take(num).ToList();
            }
            catch (Exception e) {
                LogService.Error($"Failed listing most recent record indexes: {orgId} {num}", e);
                return null;
            }
        }

        internal async Task<bool> UpdateAsync(XRecordIndex recordIndex, RecordLoadedState loadedState = RecordLoadedState.Full) {

            try {
                LogService.Debug($"Record index UPDATE: {recordIndex.RecordID}");
                // When the temp id does not parse, tempId stays Guid.Empty, so the match then
                // rests on the server id alone.
                Guid.TryParse(recordIndex.TempRecordID, out var tempId);
                var conn = Database.GetConnection();
                // A row matches by server id or, when the temp id parsed, by temp id; the first
                // match is the one updated.
                var current = await conn.Table<RecordIndex>().Where(r => r.ServerRecordIndexId == recordIndex.RecordID || (tempId != Guid.Empty && r.TempRecordIndexId == tempId)).FirstOrDefaultAsync().ConfigureAwait(false);
                var updatedRecordIndex = _converter.Convert(recordIndex, loadedState);
                // The incoming row carries the existing local key, so UpdateAsync rewrites that
                // row. The local LastAccessDate is also kept, because the server data does not
                // supply it. If no row matched, current is null, this line throws, and the method
                // logs and returns false.
                updatedRecordIndex.RecordIndexId = current.RecordIndexId;
                updatedRecordIndex.LastAccessDate = current.LastAccessDate;
                // A stored edit newer than the incoming one wins. If the server sends an edit date
                // a day older than the stored one, the stored date and editor stay, while the
                // other fields still take the server values.
                if (updatedRecordIndex.LastEditDate < current.LastEditDate) {
                    updatedRecordIndex.LastEditDate = current.LastEditDate;
                    updatedRecordIndex.LastEditBy = current.LastEditBy;
                }
                await conn.UpdateAsync(updatedRecordIndex).ConfigureAwait(false);
                return true;
            }
            catch (Exception e) {
                LogService.Error($"Record index UPDATE Failed: {recordIndex.RecordID}", e);
                return false;
            }
        }

        /// <summary>
        /// Writes the row under its RecordIndexId as given, with no merge of stored fields.
        /// </summary>
        internal async Task<bool> UpdateAsync(RecordIndex recordIndex) {

            try {
                LogService.Debug($"Record index UPDATE: {recordIndex.RecordIndexId}");
                await Database.GetConnection().UpdateAsync(recordIndex).ConfigureAwait(false);
                return true;
            }
            catch (Exception e) {
                LogService.Error($"Record index UPDATE Failed: {recordIndex.RecordIndexId}", e);
                return false;
            }
        }

        /// <summary>
        /// Runs the same query as LoadByServerIdAsync, but logs failures and returns null in place
        /// of a faulted task.
        /// </summary>
        internal async Task<RecordIndex> ReadByServerIdAsync(int serverId) {
            try {
                LogService.Debug($"Reading record index: {serverId}");
                return await Database.GetConnection().Table<RecordIndex>().Where(r => r.ServerRecordIndexId == serverId).FirstOrDefaultAsync().ConfigureAwait(false);
            }
            catch (Exception e) {

                LogService.Error($"Failed Reading record index: {serverId}", e);
                return null;
            }
        }

        /// <summary>
        /// Returns the first row with this temp id, or null when none matches or the query throws.
        /// </summary>
        internal async Task<RecordIndex> ReadByTempIdAsync(Guid tempId) {
            try {
                LogService.Debug($"Reading record index: {tempId}");
                return await Database.GetConnection().Table<RecordIndex>().Where(r => r.TempRecordIndexId == tempId).FirstOrDefaultAsync().ConfigureAwait(false);
            }
            catch (Exception e) {

                LogService.Error($"Failed Reading record index: {tempId}", e);
                return null;
            }
        }
    }
}
