using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SyroVia.Diagnostics;

namespace SyroVia.Data.Models
{
    /// <summary>
    /// Table of data contained in a flat string that can be deserialized
    /// to a list of dictionaries.
    /// </summary>
    public class TableObject
    {
        public const string TableObjectID = "id";

        //Internals
        List<Dictionary<string, object>> _rows;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TableObject()
        {
            Initialize(new List<Dictionary<string, object>>());
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="tableValue">Json serialized table</param>
        public TableObject(string tableValue) 
        {
            // A bad tableValue is logged and swallowed, which leaves _rows null, so Rows can
            // return null after this constructor.
            try
            {
                var deserializedRows = JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(tableValue);
                if (deserializedRows == null)
                {
                    // A JSON null or empty input gives an empty row list rather than a null one.
                    deserializedRows = new List<Dictionary<string, object>>();
                }
                var rows = new List<Dictionary<string, object>>();
                foreach (var x in deserializedRows)
                {
                    // Each row is copied into a case-insensitive dictionary because the
                    // deserializer creates case-sensitive ones; two keys differing only in case
                    // make this copy throw.
                    rows.Add(new Dictionary<string, object>(x, StringComparer.InvariantCultureIgnoreCase));
                }
                Initialize(rows);
            }
            catch(Exception ex)
            {
                // The whole JSON input is written into the log message.
                LogService.Error("An error occurred while deserializing tableValue: " + tableValue + ".", ex);
            }
        }

        /// <summary>
        /// Rows of the table.
        /// </summary>
        public List<Dictionary<string, object>> Rows
        {
            get { return _rows; }
        }

        /// <summary>
        /// Initializer for any contructor overload.
        /// </summary>
        /// <param name="rows">List of rows to initialize.</param>
        private void Initialize(List<Dictionary<string, object>> rows)
        {
            _rows = rows;
        }

        /// <summary>
        /// Get the row data from the rows collection by row id.
        /// </summary>
        /// <param name="id">Row Id.</param>
        /// <returns>Row object matching the row id.</returns>
        internal Dictionary<string, object> GetRowById(int id)
        {
            // Throws KeyNotFoundException for any row lacking an "id" key, and a conversion error
            // when the id is not numeric; returns null when no row matches.
            return Rows.FirstOrDefault(x => Convert.ToInt32(x[TableObject.TableObjectID]) == id);
        }

        /// <summary>
        /// Convert the Rows in this object to Json (to encode in our SyroVia
        /// app model).
        /// </summary>
        /// <returns>String representing a Json array of dictionaries</returns>
        internal string ToJson()
        {
            // Serializes only the rows, giving a JSON array of objects, the same shape the string
            // constructor reads back.
            return JsonConvert.SerializeObject(this.Rows);
        }
    }
}
