/*
 * Reads MediaFile rows from SQLite and saves them, queuing an XMediaFile packet of type
 * PtMediaLibrary whenever an insert or update through a supplied connection changes a row. Save
 * takes a synchronous SQLiteConnection so CreateAllAsync can run a whole batch in one transaction.
 * Before converting, Save resolves the owning RecordIndex to its server id. The list queries read
 * an explicit column list, and DeleteAsync removes a row without queuing any packet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SQLite;
using Dalrinor.Protobuf;
using SyroVia.Data.Converters;
using SyroVia.Data.Models;

namespace SyroVia.Data.Repositories
{
    internal class MediaFileRepository : RepositoryBase<MediaFile>, IMediaFileRepository
    {
        public Task<MediaFile> LoadByTemporaryIdAsync(Guid temporaryId)
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.Table<MediaFile>().FirstOrDefaultAsync(x => x.TemporaryId == temporaryId);
        }
        public Task<MediaFile> LoadByServerIdAsync(int serverId)
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.Table<MediaFile>().FirstOrDefaultAsync(x => x.ServerId == serverId);
        }
        /// <summary>
        /// FindWithQueryAsync yields the first row with this FileId, or null when none matches.
        /// </summary>
        public Task<MediaFile> LoadByFileIdAsync(string fileId)
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.FindWithQueryAsync<MediaFile>("SELECT * FROM [MediaFile] WHERE [FileId] = ?", fileId);
        }
        /// <summary>
        /// Only NULL counts as unowned here: a file whose OwnerId or OwnerRecordIndexId is -1 is
        /// not listed, unlike the -1 rule for global albums.
        /// </summary>
        public Task<List<MediaFile>> ListGlobalAsync()
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            // Id and OwnerId are in the column list, so the returned objects carry their stored
            // values for them. Saving such an object therefore updates its existing row.
            return db.QueryAsync<MediaFile>("SELECT [Id], [OwnerId], [TemporaryId], [ServerId], [OwnerRecordIndexId], [FileId], " +
                                            "[SortIndex], [AspectRatio], [Duration], [FileSize], [Height], " +
                                            "[Width], [FilePath], [ThumbnailPath], [MediaType], [IsSaved], " +
                                            "[CreatedOn], [EditedOn] FROM [MediaFile] WHERE ([OwnerId] IS NULL) " +
                                            "AND ([OwnerRecordIndexId] IS NULL)");
        }
        /// <summary>
        /// Group and user files share the OwnerId column; this passes the integer group id, while
        /// ListForUserAsync passes a Guid to the same filter.
        /// </summary>
        public Task<List<MediaFile>> ListForGroupAsync(int groupId)
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.QueryAsync<MediaFile>("SELECT [Id], [OwnerId], [TemporaryId], [ServerId], [OwnerRecordIndexId], " +
                                            "[FileId], [SortIndex], [AspectRatio], [Duration], [FileSize], " +
                                            "[Height], [Width], [FilePath], [ThumbnailPath], [MediaType], " +
                                            "[IsSaved], [CreatedOn], [EditedOn] FROM [MediaFile] WHERE " +
                                            "[OwnerId] = ?", groupId);
        }
        public Task<List<MediaFile>> ListForUserAsync(Guid userId)
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.QueryAsync<MediaFile>("SELECT [Id], [OwnerId], [TemporaryId], [ServerId], [OwnerRecordIndexId], " +
                                            "[FileId], [SortIndex], [AspectRatio], [Duration], [FileSize], " +
                                            "[Height], [Width], [FilePath], [ThumbnailPath], [MediaType], " +
                                            "[IsSaved], [CreatedOn], [EditedOn] FROM [MediaFile] WHERE " +
                                            "[OwnerId] = ?", userId);
        }
        /// <summary>
        /// Filters on OwnerRecordIndexId, the local RecordIndex key that Save later resolves to a
        /// server id.
        /// </summary>
        public Task<List<MediaFile>> ListForRecordIndexAsync(int recordIndexId)
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.QueryAsync<MediaFile>("SELECT [Id], [OwnerId], [TemporaryId], [ServerId], [OwnerRecordIndexId], " +
                                            "[FileId], [SortIndex], [AspectRatio], [Duration], [FileSize], " +
                                            "[Height], [Width], [FilePath], [ThumbnailPath], [MediaType], " +
                                            "[IsSaved], [CreatedOn], [EditedOn] FROM [MediaFile] WHERE " +
                                            "[OwnerRecordIndexId] = ?", recordIndexId);
        }
        /// <summary>
        /// Each item is saved on the transaction's connection, so an exception from any Save rolls
        /// back the rows of the whole batch.
        /// </summary>
        public Task CreateAllAsync(ICollection<MediaFile> collection, bool update)
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.RunInTransactionAsync(p =>
            {
                foreach (MediaFile item in collection)
                {
                    Save(item, p);
                }
            });
        }
        /// <summary>
        /// Id 0 selects Insert and any other Id selects Update; the packet is sent only when a row
        /// changed, so updating an Id with no stored row queues nothing and inserts nothing.
        /// </summary>
        public void Save(MediaFile item, SQLiteConnection db)
        {
            int? ownerServerRecordIndexId = null;
            if (item.OwnerRecordIndexId != null)
            {
                // A missing RecordIndex makes Find return null, so the packet goes out with no
                // owner server id.
                ownerServerRecordIndexId = db.Find<RecordIndex>(item.OwnerRecordIndexId.Value)?.ServerRecordIndexId;
            }

            if (item.Id != 0)
            {
                if (db.Update(item) > 0)
                {
                    WriteOutgoingData(item, XAction.Update, ownerServerRecordIndexId);
                }
            }
            else
            {
                if (db.Insert(item) > 0)
                {
                    WriteOutgoingData(item, XAction.Insert, ownerServerRecordIndexId);
                }
            }
        }
        /// <summary>
        /// Removes the row directly with SQL and, unlike Save, queues no outgoing packet.
        /// </summary>
        public Task<int> DeleteAsync(int id)
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.ExecuteAsync("DELETE FROM [MediaFile] WHERE [Id] = ?", id);
        }

        private static void WriteOutgoingData(MediaFile item, XAction action, int? ownerServerRecordIndexId)
        {
            MediaFileToXMediaFileConverter protobufConverter = new();

            XMediaFile protobufItem = protobufConverter.Convert(item, ownerServerRecordIndexId);

            // The packet is tagged with the local Id as text and with the action that Save chose.
            OutgoingDataWriter.WriteData(protobufItem, XPacketType.PtMediaLibrary, action, item.Id.ToString());
        }
    }
}
