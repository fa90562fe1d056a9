/*
 * Stores one text value per ConfigurationKey, which is the table's primary key.
 */
using SQLite;

namespace SyroVia.Data.Models
{
	internal class Configuration
	{
		[PrimaryKey]
		public ConfigurationKey Key { get; set; }
		public string Value { get; set; }
	}
}
