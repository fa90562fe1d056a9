/*
 * SQLite row pairing a RecordIndexId with a GroupId, keyed by a local auto-increment id.
 */
namespace SyroVia.Data.Models
{
	internal class RecordGroup : EditableEntityBase
	{
		public RecordGroup()
		{
		}

        [SQLite.AutoIncrement, SQLite.PrimaryKey]
        public int RecordGroupId { get; set; }
        public int? ServerRecordGroupId { get; set; }
        public int RecordIndexId { get; set; }
        public int GroupId { get; set; }
    }
}
