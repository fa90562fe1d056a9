/*
 * Keeps the local copy of messages in step with the server. Incoming XMessage contracts are mapped
 * to Message rows keyed by server id, and their file ids are stored as MessageFile rows. Messages
 * the user writes are inserted locally and handed to OutgoingDataWriter for upload. MessageFile
 * rows hang off the local MessageId, so every write or delete of a message also touches its file
 * rows. Reads filter on the local RecordIndexId, which FromContractAsync and SaveAsync translate
 * to and from the server record id through RecordIndexRepository.
 */
namespace SyroVia.Data.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Common;
    using Models;
    using Diagnostics;

    using Dalrinor.Protobuf;

    internal class MessageRepository : RepositoryBase
    {
        public MessageRepository() { }

        /// <summary>
        /// Stores one server message and its file rows. A message already stored under the same
        /// server id is replaced. Returns the local message id, or -1 when the write fails.
        /// </summary>
        internal async Task<int> CreateAsync(XMessage message)
        {
            try
            {
                var connection = Database.GetConnection();
                // Mapping runs first so the server record id is already resolved to a local
                // RecordIndexId before the row is written; a record not found locally leaves it
                // null.
                var record = await FromContractAsync(message).ConfigureAwait(false);

                var existing = await connection.Table<Message>().Where(m => m.ServerMessageId == record.ServerMessageId).FirstOrDefaultAsync().ConfigureAwait(false);
                if (existing != null)
                {
                    // Carrying over the local id and read date keeps the user's read state when
                    // the server resends a message. The old file rows are removed next so
                    // InsertAllAsync below does not duplicate them.
                    record.MessageId = existing.MessageId;
                    record.DateRead = existing.DateRead;
                    await connection.UpdateAsync(record).ConfigureAwait(false);
                    await connection.ExecuteAsync("DELETE FROM MessageFile WHERE MessageId = ?", record.MessageId).ConfigureAwait(false);
                }
                else
                {
                    // record.MessageId is read after this call, for the file rows and the return
                    // value, so it must hold the new row's id by then.
                    await connection.InsertAsync(record).ConfigureAwait(false);
                }

                // Each file id is stored as both FileId and OriginalName; an empty FileID list
                // inserts nothing.
                await connection.InsertAllAsync(message.FileID.Select(f => new MessageFile { MessageId = record.MessageId, FileId = f, OriginalName = f })).ConfigureAwait(false);

                return record.MessageId;
            }
            catch (Exception ex)
            {
                // Any failure, including one during mapping, is logged and turned into -1, so
                // callers must check for it rather than catch an exception.
                LogService.Error("Error trying to insert message: " + message.MessageID, ex);

                return -1;
            }
        }

        /// <summary>
        /// Stores a set of server messages; with @override, the stored messages and their files are
        /// dropped first.
        /// </summary>
        internal async Task CreateAllAsync(IEnumerable<XMessage> messages, bool @override = true)
        {
            // These deletes are outside any try, so a failure here throws to the caller, unlike
            // per-message failures, which CreateAsync swallows.
            if (@override)
            {
                await Database.GetConnection().DeleteAllAsync<MessageFile>().ConfigureAwait(false);
                await Database.GetConnection().DeleteAllAsync<Message>().ConfigureAwait(false);
            }

            foreach (var message in messages)
            {
                // Messages are stored one at a time in order; a -1 from a failed message is
                // ignored and the loop goes on.
                await CreateAsync(message).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Deletes the message with this server id and its file rows.
        /// </summary>
        internal async Task<bool> DeleteAsync(int serverMessageId)
        {
            try
            {
                var connection = Database.GetConnection();
                // File rows are removed first because the subquery finds them through the Message
                // row that the next statement deletes. True is returned even when no row matched.
                await connection.ExecuteAsync("DELETE FROM MessageFile WHERE MessageId IN (SELECT MessageId FROM Message WHERE ServerMessageId = ?)", serverMessageId).ConfigureAwait(false);
                await connection.ExecuteAsync("DELETE FROM Message WHERE ServerMessageId = ?", serverMessageId).ConfigureAwait(false);

                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Error trying to delete message: " + serverMessageId, ex);

                return false;
            }
        }

        /// <summary>
        /// Oldest first, ordered by DateCreated ascending.
        /// </summary>
        internal Task<List<Message>> ListMessagesAsync(int recordIndexId) =>
            Database.GetConnection().Table<Message>().Where(m => m.RecordIndexId == recordIndexId).OrderBy(m => m.DateCreated).ToListAsync();

        internal Task<List<MessageFile>> ListMessageFilesAsync(int recordIndexId) =>
            Database.GetConnection().QueryAsync<MessageFile>("SELECT MessageFile.* FROM MessageFile INNER JOIN Message ON Message.MessageId = MessageFile.MessageId WHERE Message.RecordIndexId = ?", recordIndexId);

        /// <summary>
        /// Unread means DateRead is null; because CreateAsync keeps DateRead on resent messages,
        /// they do not turn unread again.
        /// </summary>
        internal Task<int> UnreadMessageCountAsync(int recordIndexId) =>
            Database.GetConnection().Table<Message>().Where(m => m.RecordIndexId == recordIndexId && m.DateRead == null).CountAsync();

        internal Task<Message> LoadMessageAsync(int messageId) =>
            Database.GetConnection().FindAsync<Message>(messageId);

        internal Task<List<MessageFile>> LoadMessageFilesForMessageAsync(int messageId) =>
            Database.GetConnection().Table<MessageFile>().Where(f => f.MessageId == messageId).ToListAsync();

        internal Task<int> UpdateAsync(Message message) =>
            Database.GetConnection().UpdateAsync(message);

        /// <summary>
        /// Server id of the newest message of the current record that another user wrote, or null.
        /// </summary>
        internal async Task<int?> LastIncomingMessageAsync()
        {
            // Only rows with a server id count, so messages still waiting to be uploaded are
            // skipped; rows with no UserId count as incoming.
            var recordIndexId = SessionStateManager.Current.CurrentRecord?.RecordIndexId;
            var userId = SessionStateManager.Current.CurrentUser.UserId;

            var message = await Database.GetConnection().Table<Message>()
                .Where(m => m.RecordIndexId == recordIndexId && m.ServerMessageId != null && (m.UserId == null || m.UserId != userId))
                .OrderByDescending(m => m.DateCreated).FirstOrDefaultAsync().ConfigureAwait(false);

            return message?.ServerMessageId;
        }

        /// <summary>
        /// Stores a message the user wrote and queues it, naming its files, for upload.
        /// </summary>
        internal async Task SaveAsync(Message message, IEnumerable<string> fileIds)
        {
            await Database.GetConnection().InsertAsync(message).ConfigureAwait(false);

            // With no record, or one not found, the outgoing RecordID is sent as 0.
            var recordIndex = message.RecordIndexId == null ? null : await new RecordIndexRepository().LoadAsync((int)message.RecordIndexId).ConfigureAwait(false);
            var xMessage = new XMessage
            {
                TempMessageID = message.TempMessageId.ToProtobuf(),
                ResponseID = message.ResponseId.ToProtobuf(),
                RecordID = recordIndex?.ServerRecordIndexId ?? 0,
                UserID = message.UserId.ToProtobuf(),
                Subject = message.Subject.ToProtobuf(),
                Message = message.Body.ToProtobuf(),
                DateCreated = message.DateCreated.ToProtobuf()
            };
            // Null or empty file ids are dropped before upload.
            xMessage.FileID.AddRange(fileIds.Where(f => !string.IsNullOrEmpty(f)));

            // The message is queued under its TempMessageID. The local row already exists at this
            // point, so a failure here leaves it stored but not queued.
            OutgoingDataWriter.WriteData(xMessage, XPacketType.PtMessage, XAction.Insert, xMessage.TempMessageID);
        }

        private async Task<Message> FromContractAsync(XMessage message)
        {
            var recordIndex = await new RecordIndexRepository().LoadByServerIdAsync(message.RecordID).ConfigureAwait(false);

            // DateRead is left unset here; CreateAsync copies it from an existing row.
            return new Message
            {
                ServerMessageId = message.MessageID,
                TempMessageId = message.TempMessageID.ToNullableGuid(),
                RecordIndexId = recordIndex?.RecordIndexId,
                ResponseId = message.ResponseID,
                Subject = message.Subject,
                Body = message.Message,
                DateCreated = message.DateCreated.ToDateTime(),
                DateProcessed = message.DateProcessed.ToNullableDateTime(),
                UserId = message.UserID.ToNullableGuid(),
            };
        }
    }
}
