using Newtonsoft.Json;
using System;
using Xamarin.Forms;

namespace SyroVia.Data.Models
{
    /// <summary>
    /// Definition of a column in a table of data in the serialized
    /// Json scheme.
    /// </summary>
    public class TableColumn
    {
        //Internals
        string _columnName;
        /// <summary>
        /// DataType holds the raw integer value of an XDataType; TableDefinition casts it back to
        /// choose a default value.
        /// </summary>
        int _dataType;
        string _defaultValue;
        /// <summary>
        /// AllowNull is only stored here; nothing in this class enforces it.
        /// </summary>
        bool _allowNull;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TableColumn()
        {
        }

        /// <summary>
        /// Column Name.
        /// </summary>
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        /// <summary>
        /// Data Type.
        /// </summary>
        public int DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// Default Value.
        /// </summary>
        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        /// <summary>
        /// Allow Null.
        /// </summary>
        public bool AllowNull
        {
            get { return _allowNull; }
            set { _allowNull = value; }
        }
    }
}
