/*
 * Row type for a group, keyed by GroupId in SQLite, with flags and an optional parent group id.
 */
namespace SyroVia.Data.Models
{
    internal class Group : EditableEntityBase
    {
        public Group()
        {
        }

        [SQLite.PrimaryKey]
        public int GroupId { get; set; }
        public string Description { get; set; }
        public bool IsPortal { get; set; }
        public bool IsSecure { get; set; }
        public bool IsTemplate { get; set; }
        /// <summary>
        /// Null when no parent group id is set.
        /// </summary>
        public int? ParentGroupId { get; set; }
        public string Values { get; set; }
    }
}
