/*
 * An abstract Item built only from an id, whose subclasses expose a property dictionary and may
 * adjust a ControlState.
 */
using System.Collections.Generic;

namespace SyroVia.FormControls.Items
{
    public abstract class DataSourceItem : Item
    {
        public const string DataSourcePrefix = "DataSource.";

        private readonly int? overridingRecordIndexId;

        public abstract IDictionary<string, object> Properties { get; }

        /// <summary>
        /// Only the id reaches the base constructor, and the other four arguments are null.
        /// </summary>
        public DataSourceItem(int id) : base(null, null, null, null, id)
        {
        }

        public virtual void ConfigureControlState(ControlState controlState)
        {
        }

        /// <summary>
        /// No constructor here sets the field, so the base getter returns null unless a subclass
        /// overrides it.
        /// </summary>
        public virtual int? OverridingRecordIndexId
        {
            get => overridingRecordIndexId;
        }
    }
}
