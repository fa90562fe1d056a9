/*
 * Turns one row's name-to-value map into a DataSourceItem. Its Id comes from the
 * TableObject.TableObjectID entry, and its entries are copied into a case-insensitive dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyroVia.Data;
using SyroVia.Data.Models;

namespace SyroVia.FormControls.Items
{
    public class TableObjectDataSourceItem : DataSourceItem
    {
        private readonly IDictionary<string, object> _properties;

        /// <summary>
        /// A missing, null or non-numeric ID entry throws here.
        /// </summary>
        public TableObjectDataSourceItem(IReadOnlyDictionary<string, object> properties) : base(int.Parse(properties[Data.Models.TableObject.TableObjectID]?.ToString()))
        {
            // Keys differing only by case throw here.
            _properties = properties.ToDictionary(pair => pair.Key, pair => pair.Value, StringComparer.OrdinalIgnoreCase);
        }

        public override IDictionary<string, object> Properties => _properties;
    }
}
