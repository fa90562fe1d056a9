/*
 * Stores one form entry as serialized protobuf bytes, with ids that link it to its form, its
 * record, the server and a prior entry.
 */
using SQLite;
using System;
using Google.Protobuf;
using Dalrinor.Protobuf;

namespace SyroVia.Data.Models
{
	public class FormData : EditableEntityBase
	{
		public byte[] Data { get; set; }

		/// <summary>
		/// Not a column. Each get parses Data again and returns a new object, so changes to that
		/// object are lost unless it is assigned back.
		/// </summary>
		[Ignore]
		public XFormData DataProto
		{
			get => Data == null ? null : XFormData.Parser.ParseFrom(Data);
			set => Data = value.ToByteArray();
		}

		[PrimaryKey, AutoIncrement]
		public int FormDataId { get; set; }
				
		public int? ServerFormDataId { get; set; }
		public Guid? TempFormDataId { get; set; }
		public int RecordIndexId { get; set; }
		public string PriorId { get; set; }
		public int Version { get; set; }
		public Guid FormId { get; set; }
		public bool IsAutoSave { get; set; }
		public bool IsConflicted { get; set; }
		public bool IsLocked { get; set; }
		public bool IsValid { get; set; }

		public string DisplayImageId { get; set; }
		public DateTime? DisplayDate { get; set; }

		/// <summary>
		/// Falls back to LastEditDate when no display date is set.
		/// </summary>
		[Ignore]
		public DateTime SortDate => DisplayDate ?? LastEditDate;

		/// <summary>
		/// Uses the server id if there is one, otherwise the temporary GUID, and returns null when
		/// neither is set.
		/// </summary>
		public string IdForPrior
		{
			get
			{
				if (ServerFormDataId.HasValue)
				{
					return ServerFormDataId.Value.ToString();
				}
				else
				{
					return TempFormDataId?.ToString();
				}
			}
		}
	}
}
