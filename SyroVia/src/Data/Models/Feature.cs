/*
 * Feature row keyed by FeatureId, holding its display text and its create, view, edit, delete and
 * execute flags.
 */
using SQLite;

namespace SyroVia.Data.Models
{
	internal class Feature
	{
		[PrimaryKey]
		public int FeatureId { get; set; }
		public bool Create { get; set; }
		public bool Delete { get; set; }
		public string DisplayText { get; set; }
		public bool Edit { get; set; }
		public bool Execute { get; set; }
		public FeatureKey Key { get; set; }
		public bool View { get; set; }
	}
}
