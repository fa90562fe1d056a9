/*
 * Row holding a named, typed value that may be linked to a record, a user or a unique id; the row
 * id auto-increments.
 */
using SQLite;
using System;
using Dalrinor.Protobuf;

namespace SyroVia.Data.Models
{
	public class Dictionary : EditableEntityBase
    {
		[PrimaryKey, AutoIncrement]
		public int DictionaryId { get; set; }
		/// <summary>
		/// Maps to the RecordIndexID column.
		/// </summary>
		[Column("RecordIndexID")]
		public int? RecordId { get; set; }
		public Guid? UserId { get; set; }
		public string Name { get; set; }
		public string Value { get; set; }
		public XDataType DataType { get; set; }
		public Guid? UniqueId { get; set; }
	}
}
