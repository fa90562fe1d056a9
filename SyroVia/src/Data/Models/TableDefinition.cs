using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Dalrinor.Protobuf;

namespace SyroVia.Data.Models
{
    /// <summary>
    /// Definition of a table of data in the serialized Json scheme.
    /// </summary>
    public class TableDefinition
    {
        //Internals
        private readonly List<TableColumn> _columns;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="tableValue">Json serialized table</param>
        public TableDefinition(string tableValue)
        {
            // Columns is null when tableValue is the JSON literal null, and a malformed string
            // throws from the constructor rather than being logged.
            _columns = JsonConvert.DeserializeObject<List<TableColumn>>(tableValue);
        }

        /// <summary>
        /// List of Column Definitions.
        /// </summary>
        public List<TableColumn> Columns
        {
            get { return _columns; }
        }

        /// <summary>
        /// Create a new TableObject from this table with default values.
        /// </summary>
        public TableObject CreateDummyTableObject()
        {
            // Keys are case-insensitive so "ID" and "id" refer to the same entry, matching
            // TableObject's row dictionaries.
            var row = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);

            // The id column is always set to 0 first and skipped in the loop, so a column
            // definition named "Id" cannot overwrite it.
            row[TableObject.TableObjectID] = 0;

            foreach (var x in this.Columns.Where(p => !TableObject.TableObjectID.Equals(p.ColumnName, StringComparison.InvariantCultureIgnoreCase)))
            {
                // Types without their own case, such as text or dates, fall through to the string
                // "0".
                switch ((XDataType)x.DataType)
                {
                    case XDataType.Boolean:
                        row[x.ColumnName] = false;
                        break;
                    case XDataType.Float:
                        row[x.ColumnName] = 1.0d;
                        break;
                    case XDataType.Integer:
                        // This stores an int, not a long; callers reading the value must convert
                        // rather than cast to long.
                        row[x.ColumnName] = 1;
                        break;

                    default:
                        row[x.ColumnName] = "0";
                        break;
                }
            }

            var tableObject = new TableObject();
            tableObject.Rows.Add(row);
            return tableObject;
        }
    }
}
