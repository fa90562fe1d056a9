/*
 * Row type keyed by GroupFeatureId that holds a group id, a feature id and five independent
 * boolean flags. Unlike Group, it does not derive from EditableEntityBase.
 */
namespace SyroVia.Data.Models
{
    internal class GroupFeature
    {
        public GroupFeature()
        {
        }

        [SQLite.PrimaryKey]
        public int GroupFeatureId { get; set; }
        public int GroupId { get; set; }
        public int FeatureId { get; set; }
        public bool Create { get; set; }
        public bool Delete { get; set; }
        public bool Edit { get; set; }
        public bool Execute { get; set; }
        public bool View { get; set; }
    }
}
