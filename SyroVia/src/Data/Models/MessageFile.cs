/*
 * SQLite row tying an original file name and FileId to a MessageId, keyed by auto-incremented
 * MessageFileId.
 */
namespace SyroVia.Data.Models
{
    internal class MessageFile
    {
        public MessageFile()
        {
        }

        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int MessageFileId { get; set; }
        public int MessageId { get; set; }
        public string OriginalName { get; set; }
        public string FileId { get; set; }
    }
}
