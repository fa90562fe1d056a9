/*
 * Exposes table operations to the expression engine as one IFunction, with the operation chosen by
 * the name given to the constructor. A table is a JSON document kept in a dictionary repository.
 * Each operation reads it through ReadTable, rebuilds a TableObject from the stored value, then
 * changes or queries its rows; write operations serialise it back through SaveTable. Rows are
 * addressed by their TableObjectID value rather than by list position, except for the insert
 * position in AddRow. The shared state is the Variables dictionary, which must be assigned before
 * Evaluate because every parameter is evaluated against it, and the record index id provider,
 * which decides which record a table belongs to.
 */
using Expressive;
using Expressive.Expressions;
using Expressive.Functions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;

namespace SyroVia.FormControls.Expressions.Functions
{
    /// <summary>
    /// 表格查询相关函数
    /// </summary>
    class TableFunction : IFunction
    {
        /// <summary>
        /// Comparison code for string inequality in IndexOfRow, checked beside the EvaluateType
        /// codes.
        /// </summary>
        private const int NOT_EQUALS = 7;

        private readonly string name;

        private readonly IDictionaryRepository dictionaryRepository;

        private readonly IRecordIndexIdProvider recordIndexIdProvider;

        private readonly Guid userId;

        private readonly string openType;

        private IDictionary<string, object> variables;

        /// <summary>
        /// The name selects the operation in Evaluate. uid and openType go into every save, and uid
        /// also keys reads of user dictionaries.
        /// </summary>
        public TableFunction(string name, IDictionaryRepository dict
            , IRecordIndexIdProvider id, Guid uid, string openType)
        {
            this.name = name;

            this.dictionaryRepository = dict;

            this.recordIndexIdProvider = id;

            this.userId = uid;

            this.openType = openType;
        }
        public IDictionary<string, object> Variables
        {
            get
            {
                return this.variables;
            }
            set
            {
                this.variables = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// Dispatches on the name fixed at construction and evaluates parameters against Variables;
        /// the Context argument is not consulted. Write operations return a bool, LoadRow and
        /// FindRow return a cell, row JSON or null, and IndexOfRow returns a row id or a sentinel.
        /// The count name is routed to FindRow.
        /// </summary>
        public object Evaluate(IExpression[] parameters, Context context)
        {
            switch (this.name)
            {
                case ExpressionFunctionName.FN_TABLE_NEW:
                    // Only a table name is read here, so the definition name and the save name are
                    // the same.
                    return this.NewTable(parameters[0].Evaluate(Variables) as string);
                case ExpressionFunctionName.FN_TABLE_ADD:
                    return this.AddRow(parameters);
                case ExpressionFunctionName.FN_TABLE_UPD:
                    return this.UpdateRow(parameters);
                case ExpressionFunctionName.FN_TABLE_DEL:
                    return this.DeleteRow(parameters);
                case ExpressionFunctionName.FN_TABLE_LOAD:
                    return this.LoadRow(parameters);
                case ExpressionFunctionName.FN_TABLE_INDEX:
                    return this.IndexOfRow(parameters);
                case ExpressionFunctionName.FN_TABLE_COUNT:
                    return this.FindRow(parameters);
            }
            // A name that matches none of the cases evaluates to false instead of throwing.
            return false;
        }

        private bool NewTable(string tableName)
        {
            return this.NewTable(tableName, tableName);
        }

        /// <summary>
        /// Builds an empty table from the definition stored under the bare name and saves it under
        /// the given save name.
        /// </summary>
        private bool NewTable(string tableName, string saveName)
        {
            try
            {
                // Task.Run plus Result lets this synchronous call wait on the async repository.
                // Running on the thread pool keeps the awaited continuation off the caller's
                // synchronization context. A failure surfaces as an AggregateException, which the
                // catch below handles.
                var dict = Task.Run(async () =>
                {
                    // The definition is looked up in the global store under the table prefix,
                    // whichever store the new table is later saved to.
                    return await this.dictionaryRepository.ReadGlobalAsync(FormMetaPath.TABLE + tableName);
                }).Result;
                if (dict == null)
                {
                    return false;
                }
                dict.DictionaryId = 0;
                dict.Name = tableName;
                // Only the stored Value is used: the definition builds an empty table object, and
                // its JSON becomes the new table's content.
                var tableDefinition = new TableDefinition(dict.Value);
                var tableObject = tableDefinition.CreateDummyTableObject();
                return this.SaveTable(saveName, tableObject.ToJson());
            }
            catch (Exception ex)
            {
                LogService.Error(string.Format(TableFunctionVariableConstant.fail_newtable
                   , ex), ex);
                return false;
            }
        }

        /// <summary>
        /// Parameters are a condition, the table name, an insert position or null, and a JSON
        /// object of column values. A false condition returns false without touching the table. A
        /// table that does not exist yet is first created from its definition. Any failure,
        /// including a bad position or invalid JSON, is logged and gives false.
        /// </summary>
        private bool AddRow(IExpression[] parameters)
        {
            try
            {
                if (!Convert.ToBoolean(parameters[0].Evaluate(Variables)))
                {
                    return false;
                }
                var tableName = parameters[1].Evaluate(Variables) as string;
                var tableDict = this.ReadTable(tableName);
                if (tableDict == null)
                {
                    // The definition name is the table name with the local and user dictionary
                    // prefixes removed, while the new table is saved under the full name. Replace
                    // removes every occurrence, not only a leading one.
                    if (this.NewTable(tableName.Replace(
                       FormMetaPath.LOCAL_DICT, String.Empty)
                            .Replace(FormMetaPath.USER_DICT, String.Empty), tableName))
                    {
                        tableDict = this.ReadTable(tableName);
                    }
                }
                if (tableDict == null)
                {
                    return false;
                }

                var insertAtIndex = parameters[2].Evaluate(Variables);
                var json = parameters[3].Evaluate(Variables);
                // Copying the parsed object into a case-insensitive dictionary makes column
                // lookups ignore case. If the JSON has two keys that differ only in case, this
                // constructor throws and the catch handles it.
                var values = new Dictionary<string, object>(
                    JsonConvert.DeserializeObject<Dictionary<string, object>>(json.ToString()),
                                StringComparer.InvariantCultureIgnoreCase);

                var tableObj = new TableObject(tableDict.Value);
                var rows = tableObj.Rows;
                var newRow = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
                // The new id is one more than the largest existing id, not the row count: ids 1, 4
                // and 2 give 5, and an empty table gives 1. Every existing row needs a convertible
                // id, or Max throws.
                var max = rows.Count == 0 ? 0 : rows.Max(e => Convert.ToInt32(e[TableObject.TableObjectID]));
                max++;

                newRow[TableObject.TableObjectID] = max;
                // Values are copied after the id is set, so a JSON key naming the id column, in
                // any letter case, replaces the generated id.
                foreach (var keyValue in values)
                {
                    newRow[keyValue.Key] = keyValue.Value;
                }
                if (insertAtIndex == null)
                {
                    rows.Add(newRow);
                }
                else
                {
                    // The position is a list index, not a row id. A value below 0 or above the row
                    // count makes Insert throw.
                    rows.Insert(Convert.ToInt32(insertAtIndex), newRow);
                }
                return this.SaveTable(tableName, tableObj.ToJson());
            }
            catch (Exception ex)
            {
                LogService.Error(string.Format(TableFunctionVariableConstant.fail_addrow
                    , ex), ex);
                return false;
            }
        }

        /// <summary>
        /// Takes the same first two parameters as AddRow, then a row id and a JSON object. A
        /// missing table is not created here; a missing table or row returns false.
        /// </summary>
        private bool UpdateRow(IExpression[] parameters)
        {
            try
            {
                if (!Convert.ToBoolean(parameters[0].Evaluate(Variables)))
                {
                    return false;
                }
                var tableName = parameters[1].Evaluate(Variables) as string;
                var tableDict = this.ReadTable(tableName);
                if (tableDict == null)
                {
                    return false;
                }

                int index = Convert.ToInt32(parameters[2].Evaluate(Variables));
                var json = parameters[3].Evaluate(Variables);

                var newRow = new Dictionary<string, object>(
                    JsonConvert.DeserializeObject<Dictionary<string, object>>(json.ToString()),
                                StringComparer.InvariantCultureIgnoreCase);
                var tableObj = new TableObject(tableDict.Value);
                // The third parameter is matched against the id column through GetRowById, not
                // used as a list position.
                var row = tableObj.GetRowById(index);


                if (row == null)
                {
                    return false;
                }

                // Only the columns present in the JSON are overwritten or added; the row's other
                // cells keep their values.
                foreach (var keyValue in newRow)
                {
                    row[keyValue.Key] = keyValue.Value;
                }

                return this.SaveTable(tableName, tableObj.ToJson());
            }
            catch (Exception ex)
            {
                LogService.Error(string.Format(TableFunctionVariableConstant.fail_updaterow
                    , ex), ex);
                return false;

            }

        }

        /// <summary>
        /// Parameters are a condition, the table name and a row id. The row is looked up first, so
        /// an unknown id returns false instead of saving an unchanged table.
        /// </summary>
        private bool DeleteRow(IExpression[] parameters)
        {
            try
            {
                if (!Convert.ToBoolean(parameters[0].Evaluate(Variables)))
                {
                    return false;
                }
                var tableName = parameters[1].Evaluate(Variables) as string;
                var tableDict = this.ReadTable(tableName);
                if (tableDict == null)
                {
                    return false;
                }

                int index = Convert.ToInt32(parameters[2].Evaluate(Variables));
                var tableObj = new TableObject(tableDict.Value);
                var row = tableObj.GetRowById(index);

                if (row == null)
                {
                    return false;
                }
                // RemoveAll drops every row carrying this id, so rows that share an id are deleted
                // together.
                tableObj.Rows.RemoveAll(r => Convert.ToInt32(r[TableObject.TableObjectID]) == index);
                return this.SaveTable(tableName, tableObj.ToJson());

            }
            catch (Exception ex)
            {
                LogService.Error(string.Format(TableFunctionVariableConstant.fail_deleterow
                    , ex), ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the JSON as a table-typed entry for the current record, user and open type, and
        /// returns the repository's result. Callers pass that result on as their own.
        /// </summary>
        private bool SaveTable(string tableName, string json)
        {
            return Task.Run(async () =>
             {
                 // When no record index id is available, the entry is saved under record 0.
                 return await this.dictionaryRepository.SaveAsync(recordIndexIdProvider.GetRecordIndexId() ?? 0
                     , userId, tableName, json, Dalrinor.Protobuf.XDataType.Table, openType);
             }).Result;
        }

        /// <summary>
        /// Parameters are the table name, a row id and a column name. Returns the cell value, or
        /// null when the table, row or column is missing or anything throws. A stored null cell
        /// cannot be told apart from a missing one.
        /// </summary>
        private object LoadRow(IExpression[] parameters)
        {
            try
            {
                var tableName = parameters[0].Evaluate(Variables) as string;

                var tableDict = this.ReadTable(tableName);
                if (tableDict == null)
                {
                    return null;
                }
                int index = Convert.ToInt32(parameters[1].Evaluate(Variables));
                var tableObj = new TableObject(tableDict.Value);
                var row = tableObj.GetRowById(index);
                if (row == null)
                {
                    return null;
                }

                var col = parameters[2].Evaluate(Variables).ToString();
                if (row.ContainsKey(col))
                {
                    return row[col];
                }
                return null;
            }
            catch (Exception ex)
            {
                LogService.Error(string.Format(TableFunctionVariableConstant.fail_loadrow
                   , ex), ex);
                return null;
            }
        }

        /// <summary>
        /// Parameters are the table name followed by triples of column, value and comparison code.
        /// Returns the id of the first row meeting all conditions, or -1 when no row does. Returns
        /// 0 when the table is missing, the arity is wrong, a scanned row lacks a column, or an
        /// exception occurs. Example: (t, Name, A, equals code, Age, 3, int code) has 7 parameters,
        /// giving two conditions; it matches a row whose Name reads A and whose Age converts to 3.
        /// </summary>
        private object IndexOfRow(IExpression[] parameters)
        {
            try
            {
                var tableName = parameters[0].Evaluate(Variables) as string;
                var tableDict = this.ReadTable(tableName);
                if (tableDict == null)
                {
                    return 0;
                }

                if ((parameters.Length - 1) % 3 != 0)
                {
                    return 0;
                }
                var tableObj = new TableObject(tableDict.Value);
                foreach (var row in tableObj.Rows)
                {
                    // One flag per condition, fresh for every row. Any flag left false makes the
                    // row fail.
                    bool[] cons = new bool[(parameters.Length - 1) / 3];
                    for (var i = 0; i * 3 < parameters.Length - 1; i++)
                    {
                        cons[i] = false;
                        if (parameters.Length - 1 < (i + 1) * 3)
                        {
                            break;
                        }
                        var col = parameters[i * 3 + 1].Evaluate(Variables).ToString();
                        var value = parameters[i * 3 + 2].Evaluate(Variables);
                        var type = Convert.ToInt32(parameters[i * 3 + 3].Evaluate(Variables));

                        // A row without a named column ends the whole search with 0, even if a
                        // later row would match.
                        if (!row.ContainsKey(col))
                        {
                            return 0;
                        }
                        // A negative code inverts the test of the matching positive code.
                        switch (type)
                        {
                            case EvaluateType.EQUALS:
                                cons[i] = row[col].ToString() == value.ToString();
                                break;
                            case NOT_EQUALS:
                                cons[i] = row[col].ToString() != value.ToString();
                                break;
                            case EvaluateType.INT_COMPARE:
                                cons[i] = Convert.ToInt32(row[col]) == Convert.ToInt32(value);
                                break;
                            case -EvaluateType.INT_COMPARE:
                                cons[i] = Convert.ToInt32(row[col]) != Convert.ToInt32(value);
                                break;
                            case EvaluateType.DOUBLE_COMPARE:
                                cons[i] = Convert.ToDouble(row[col]) == Convert.ToDouble(value);
                                break;
                            case -EvaluateType.DOUBLE_COMPARE:
                                cons[i] = Convert.ToDouble(row[col]) != Convert.ToDouble(value);
                                break;
                            case EvaluateType.BOOLEAN_COMPARE:
                                cons[i] = Convert.ToBoolean(row[col]) == Convert.ToBoolean(value);
                                break;
                            case -EvaluateType.BOOLEAN_COMPARE:
                                cons[i] = Convert.ToBoolean(row[col]) != Convert.ToBoolean(value);
                                break;
                            case EvaluateType.T_D_COMPARE:
                            case -EvaluateType.T_D_COMPARE:
                                {
                                    // This continue targets the enclosing for loop. An unparseable
                                    // cell therefore leaves this condition false, and checking
                                    // moves to the next condition.
                                    if (!DateTime.TryParse(row[col].ToString(), out DateTime dt1))
                                    {
                                        continue;
                                    }
                                    // The compared value must already be a boxed DateTime. Any
                                    // other type throws InvalidCastException, and the method
                                    // returns 0.
                                    var dt2 = (DateTime)value;
                                    cons[i] = type == EvaluateType.T_D_COMPARE ? dt1 == dt2 : dt1 != dt2;
                                    break;
                                }
                            case EvaluateType.T_T_COMPARE:
                            case -EvaluateType.T_T_COMPARE:
                                {
                                    if (!DateTime.TryParse(row[col].ToString(), out DateTime dt1))
                                    {
                                        continue;
                                    }
                                    var dt2 = (DateTime)value;
                                    // Both sides are truncated to the minute, so seconds are
                                    // ignored: 09:30:15 equals 09:30:59.
                                    cons[i] = type == EvaluateType.T_T_COMPARE ? new DateTime(dt1.Year, dt1.Month, dt1.Day, dt1.Hour,
                                        dt1.Minute, 0) == new DateTime(dt2.Year, dt2.Month, dt2.Day, dt2.Hour, dt2.Minute, 0)
                                        : new DateTime(dt1.Year, dt1.Month, dt1.Day, dt1.Hour, dt1.Minute, 0)
                                        != new DateTime(dt2.Year, dt2.Month, dt2.Day, dt2.Hour, dt2.Minute, 0);
                                    break;
                                }
                            case EvaluateType.D_D_COMPARE:
                            case -EvaluateType.D_D_COMPARE:
                                {
                                    if (!DateTime.TryParse(row[col].ToString(), out DateTime dt1))
                                    {
                                        continue;
                                    }
                                    var dt2 = (DateTime)value;
                                    // Only the calendar dates are compared; the time of day is
                                    // dropped from both sides.
                                    cons[i] = type == EvaluateType.D_D_COMPARE ? new DateTime(dt1.Year, dt1.Month, dt1.Day)
                                        == new DateTime(dt2.Year, dt2.Month, dt2.Day)
                                        : new DateTime(dt1.Year, dt1.Month, dt1.Day) != new DateTime(dt2.Year, dt2.Month, dt2.Day);

                                    break;
                                }
                            case -EvaluateType.INS_COMPARE:
                            case EvaluateType.INS_COMPARE:
                                {
                                    // Bit-flag test. A cell of 6 with a value of 4 gives 6 & 4 =
                                    // 4, which is a match. A value of 1 gives 0, which only the
                                    // negated code accepts.
                                    cons[i] = type == EvaluateType.INS_COMPARE ?
                                        (Convert.ToInt32(row[col]) & Convert.ToInt32(value)) > 0 :
                                        (Convert.ToInt32(row[col]) & Convert.ToInt32(value)) == 0;
                                    break;
                                }


                            default:

                                cons[i] = row[col] == value;
                                break;
                        }
                    }
                    // All over an empty array is true. A call with only the table name therefore
                    // returns the first row's id, or -1 for an empty table.
                    if (cons.All(b => b))
                    {
                        return Convert.ToInt32(row[TableObject.TableObjectID]);
                    }
                }
                return -1;
            }
            catch (Exception ex)
            {
                LogService.Error(string.Format(TableFunctionVariableConstant.fail_loadrow
                   , ex), ex);
                return 0;
            }


        }

        /// <summary>
        /// Parameters are the table name, a column, a value and an optional result column. Returns
        /// the first matching row's result-column cell, or the whole row serialised to JSON when no
        /// result column is given. Returns null when the table is missing, the arity is not 3 or 4,
        /// no row matches, or an exception occurs.
        /// </summary>
        private object FindRow(IExpression[] parameters)
        {
            try
            {
                var tableName = parameters[0].Evaluate(Variables) as string;

                var tableDict = this.ReadTable(tableName);
                if (tableDict == null)
                {
                    return null;
                }
                if (parameters.Length != 3 && parameters.Length != 4)
                {
                    return null;
                }
                var tableObj = new TableObject(tableDict.Value);
                var col = parameters[1].Evaluate(Variables).ToString();
                var value = parameters[2].Evaluate(Variables);

                foreach (var row in tableObj.Rows)
                {
                    // The cell's string form is compared with the value's string form.
                    if (row.ContainsKey(col) && row[col]?.ToString() == value.ToString())
                    {
                        // With a fourth parameter, only that column of the first match is
                        // returned.
                        if (parameters.Length == 4)
                        {
                            var columnName = parameters[3].Evaluate(Variables).ToString();
                            return row[columnName];
                        }
                        return JsonConvert.SerializeObject(row);

                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                LogService.Error(string.Format(TableFunctionVariableConstant.fail_loadrow
                    , ex), ex);
                return null;
            }
        }

        /// <summary>
        /// Chooses the store by the name's prefix, compared ignoring case. Form-dictionary names
        /// read the global store and user-dictionary names read the current user's store. Any other
        /// name reads the current record's store. The full name, prefix included, is passed as the
        /// key.
        /// </summary>
        private Dictionary ReadTable(string fileName)
        {
            if (fileName.StartsWith(TableFunctionVariableConstant.dict_form, StringComparison.OrdinalIgnoreCase))
            {
                return Task.Run(async () =>
                    {
                        return await this.dictionaryRepository.ReadGlobalAsync(fileName);
                    }).Result;
            }
            else if (fileName.StartsWith(TableFunctionVariableConstant.dict_user, StringComparison.OrdinalIgnoreCase))
            {
                return Task.Run(async () =>
                {
                    return await this.dictionaryRepository.ReadUserAsync(this.userId, fileName);
                }).Result;
            }


            int? recordId = this.recordIndexIdProvider.GetRecordIndexId();
            // Without a record index id, a record table cannot be found, so callers treat it as
            // missing.
            if (!recordId.HasValue)
            {
                return null;
            }
            return Task.Run(async () =>
           {
               return await this.dictionaryRepository.ReadRecordAsync(recordId.Value, fileName);
           }).Result;
        }
    }
}
