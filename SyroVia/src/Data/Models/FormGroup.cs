/*
 * Row type pairing a form Guid with a group id, using FormGroupId as its SQLite primary key.
 */
using System;

namespace SyroVia.Data.Models
{
    internal class FormGroup : EditableEntityBase
    {
        public FormGroup()
        {
        }
        
        [SQLite.PrimaryKey]
        public int FormGroupId { get; set; }
        public Guid FormId { get; set; }
        public int GroupId { get; set; }
    }
}
