/*
 * Row type keyed by IncrementId that ties a form Guid and a control id to an integer Seed.
 */
using System;

namespace SyroVia.Data.Models
{
    internal class Increment
    {
        public Increment()
        {
        }

        [SQLite.PrimaryKey]
        public int IncrementId { get; set; }
        public Guid FormId { get; set; }
        public int ControlId { get; set; }
        public int Seed { get; set; }
    }
}
