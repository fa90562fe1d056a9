/*
 * SQLite row for a media album entry with an auto-incremented local Id beside optional ServerId
 * and TemporaryId values.
 */
using System;
using System.Runtime.CompilerServices;
using SQLite;

namespace SyroVia.Data.Models
{
    public class MediaAlbum : EditableEntityBase
    {
        public MediaAlbum()
        {
        }

        [AutoIncrement, PrimaryKey]
        public int Id { get; set; }
        public int? ServerId { get; set; }
        public Guid? TemporaryId { get; set; }
        public string? FileId { get; set; }
        /// <summary>
        /// Not stored as a column, and nothing here sets it, so it stays null until assigned after
        /// loading.
        /// </summary>
        [Ignore]
        public MediaFile? MediaFile { get; set; }
        public int? GroupId { get; set; }
        public Guid? UserId { get; set; }
        public int? RecordIndexId { get; set; }
    }
}
