using System;
using SQLite;
using Xamarin.Forms;

namespace SyroVia.Data.Models
{
    /// <summary>
    /// Record Type for use when listing records.
    /// </summary>
    public class RecordType : EditableEntityBase
    {
        /// <summary>
        /// RecordTypeId is the SQLite primary key and is not auto-incremented, so the value is
        /// expected to come from outside; inserting two rows with the same id fails.
        /// </summary>
        private int _recordtypeid;
        private string _description;
        /// <summary>
        /// KeyFormId and DefaultFormId default to Guid.Empty until set.
        /// </summary>
        private Guid _keyformid;
        private Guid _defaultformid;
        /// <summary>
        /// ColumnList is held as a single string; no parsing of it happens in this class.
        /// </summary>
        private string _columnlist;

        /// <summary>
        /// Constructor.
        /// </summary>
        public RecordType()
        {
        }

        /// <summary>
        /// RecordTypeId value and Primary Key.
        /// </summary>
        [PrimaryKey]
        public int RecordTypeId
        {
            get { return _recordtypeid; }
            set { _recordtypeid = value; }
        }

        /// <summary>
        /// Description value.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// KeyFormId value.
        /// </summary>
        public Guid KeyFormId
        {
            get { return _keyformid; }
            set { _keyformid = value; }
        }

        /// <summary>
        /// DefaultFormId value.
        /// </summary>
        public Guid DefaultFormId
        {
            get { return _defaultformid; }
            set { _defaultformid = value; }
        }

        /// <summary>
        /// ColumnList value.
        /// </summary>
        public string ColumnList
        {
            get { return _columnlist; }
            set { _columnlist = value; }
        }
    }
}
