/*
 * SQLite row for a message with an auto-incremented local MessageId, optional ServerMessageId and
 * TempMessageId, and nullable processed and read dates.
 */
using System;

namespace SyroVia.Data.Models
{
    internal class Message
    {
        public Message()
        {
        }

        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int MessageId { get; set; }
        public int? ServerMessageId { get; set; }
        public Guid? TempMessageId { get; set; }
        public int? RecordIndexId { get; set; }
        public int? ResponseId { get; set; }
        public string Body { get; set; }
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// Null means no processed date has been recorded.
        /// </summary>
        public DateTime? DateProcessed { get; set; }
        public string Subject { get; set; }
        public DateTime? DateRead { get; set; }
        public Guid? UserId { get; set; }
    }
}
