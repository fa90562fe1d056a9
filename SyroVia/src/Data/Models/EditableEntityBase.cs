/*
 * Base type that records who last edited an entity and when.
 */
using System;

namespace SyroVia.Data.Models
{
	public abstract class EditableEntityBase : EntityBase
    {
        public string LastEditBy { get; set; }
		public DateTime LastEditDate { get; set; }
    }
}
