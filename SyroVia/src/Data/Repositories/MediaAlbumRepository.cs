/*
 * Reads MediaAlbum rows from SQLite and saves or deletes them, queuing an XAlbum packet each time
 * an insert, update or delete through a supplied connection changes a row. Save and Delete take a
 * synchronous SQLiteConnection so they can run inside a transaction, as CreateAllAsync does. Both
 * first look up the owning RecordIndex so the packet can carry its server-side id. The query
 * methods and DeleteAsync use the shared async connection and queue no packet.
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
    internal class MediaAlbumRepository : RepositoryBase<MediaAlbum>, IMediaAlbumRepository
    {
        public Task<MediaAlbum> LoadByTemporaryIdAsync(Guid temporaryId)
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.Table<MediaAlbum>().FirstOrDefaultAsync(x => x.TemporaryId == temporaryId);
        }
        public Task<MediaAlbum> LoadByServerIdAsync(int serverId)
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.Table<MediaAlbum>().FirstOrDefaultAsync(x => x.ServerId == serverId);
        }
        /// <summary>
        /// Global albums have no user, and a null or a -1 group or record index id both count as
        /// unset, so an album with GroupId -1 and no user or record index is listed here.
        /// </summary>
        public Task<List<MediaAlbum>> ListGlobalAsync()
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.Table<MediaAlbum>()
                .Where(x => (x.GroupId == null || x.GroupId == -1) && x.UserId == null &&
                            (x.RecordIndexId == null || x.RecordIndexId == -1))
                .ToListAsync();
        }
        public Task<List<MediaAlbum>> ListForGroupAsync(int groupId)
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.Table<MediaAlbum>()
                .Where(x => x.GroupId == groupId)
                .ToListAsync();
        }
        public Task<List<MediaAlbum>> ListForUserAsync(Guid userId)
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.Table<MediaAlbum>()
                .Where(x => x.UserId == userId)
                .ToListAsync();
        }
        public Task<List<MediaAlbum>> ListForRecordIndexAsync(int recordIndexId)
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.Table<MediaAlbum>()
                .Where(x => x.RecordIndexId == recordIndexId)
                .ToListAsync();
        }
        /// <summary>
        /// Every item is saved on the transaction's connection, so an exception from any Save rolls
        /// back the rows of the whole batch.
        /// </summary>
        public Task CreateAllAsync(IEnumerable<MediaAlbum> collection, bool update)
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.RunInTransactionAsync(p =>
            {
                foreach (MediaAlbum item in collection)
                {
                    Save(item, p);
                }
            });
        }
        /// <summary>
        /// Id 0 marks a new row and any other Id is updated in place; a packet is queued only when
        /// the row count is above zero, so an item with Id 5 and no stored row is neither written
        /// nor sent.
        /// </summary>
        public void Save(MediaAlbum item, SQLiteConnection db)
        {
            int? ownerServerRecordIndexId = null;
            if (item.RecordIndexId != null)
            {
                // Find returns null for a missing RecordIndex, which leaves the owner server id
                // null instead of failing the save.
                ownerServerRecordIndexId = db.Find<RecordIndex>(item.RecordIndexId.Value)?.ServerRecordIndexId;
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
        public Task<int> DeleteAsync(int id)
        {
            SQLiteAsyncConnection db = Database.GetConnection();

            return db.ExecuteAsync("DELETE FROM [MediaAlbum] WHERE [Id] = ?", id);
        }
        /// <summary>
        /// Unlike DeleteAsync, this removes the row through the given connection and queues a
        /// delete packet built from the loaded album.
        /// </summary>
        public void Delete(int id, SQLiteConnection db)
        {
            int? ownerServerRecordIndexId = null;

            MediaAlbum item = db.Get<MediaAlbum>(id) ?? throw new InvalidOperationException($"No entity stored with Id {id}.");

            // Get throws when no MediaFile has this FileId, so a delete needs the album's file
            // row; the file is attached before the album is converted into the packet.
            item.MediaFile = db.Get<MediaFile>(x => x.FileId == item.FileId);

            if (item.RecordIndexId != null)
            {
                ownerServerRecordIndexId = db.Find<RecordIndex>(item.RecordIndexId.Value)?.ServerRecordIndexId;
            }

            if (db.Delete(item) > 0)
            {
                WriteOutgoingData(item, XAction.Delete, ownerServerRecordIndexId);
            }
        }

        private static void WriteOutgoingData(MediaAlbum item, XAction action, int? ownerServerRecordIndexId)
        {
            MediaAlbumToXAlbumConverter protobufConverter = new();

            XAlbum protobufItem = protobufConverter.Convert(item, ownerServerRecordIndexId);

            // The local Id goes out as text beside the packet, so each outgoing entry names the
            // album row it came from.
            OutgoingDataWriter.WriteData(protobufItem, XPacketType.PtMediaAlbum, action, item.Id.ToString());
        }
    }
}
