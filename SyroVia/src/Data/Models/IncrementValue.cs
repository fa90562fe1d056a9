/*
 * Row type keyed by IncrementValueId that stores an integer Value under an IncrementId, with a
 * TrackId and Reference.
 */
using System;

namespace SyroVia.Data.Models
{
    internal class IncrementValue
    {
        public IncrementValue()
        {
        }

        [SQLite.PrimaryKey]
        public int IncrementValueId { get; set; }
        public int IncrementId { get; set; }
        public Guid TrackId { get; set; }
        public string Reference { get; set; }
        public int Value { get; set; }
    }
}
