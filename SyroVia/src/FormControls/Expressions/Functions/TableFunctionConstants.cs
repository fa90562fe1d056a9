namespace SyroVia.FormControls.Expressions.Functions
{
    /// <summary>
    /// Names of the form functions whose classes serve several names.
    /// </summary>
    internal static class ExpressionFunctionName
    {
        internal const string FN_SYS_VERSION = "DalrinorVersion";

        /// <summary>
        /// The table functions: GetCell(table, rowId, column), GetRow(table, column, value, code, ...)
        /// and GetFilteredColumn(table, column, value[, resultColumn]) read; the four that write have
        /// names of their own.
        /// </summary>
        internal const string FN_TABLE_LOAD = "GetCell";
        internal const string FN_TABLE_INDEX = "GetRow";
        internal const string FN_TABLE_COUNT = "GetFilteredColumn";
        internal const string FN_TABLE_NEW = "NewTable";
        internal const string FN_TABLE_ADD = "AddRow";
        internal const string FN_TABLE_UPD = "UpdateRow";
        internal const string FN_TABLE_DEL = "DeleteRow";
    }

    /// <summary>
    /// Name prefixes of the tables kept in dictionaries: a table's definition is stored globally
    /// under TABLE plus its name; a table of the form (global) or of the user carries its scope
    /// prefix, any other table belongs to the current record.
    /// </summary>
    internal static class FormMetaPath
    {
        internal const string TABLE = "Table.";
        internal const string LOCAL_DICT = "Form.";
        internal const string USER_DICT = "User.";
    }

    internal static class TableFunctionVariableConstant
    {
        internal const string dict_form = FormMetaPath.LOCAL_DICT;
        internal const string dict_user = FormMetaPath.USER_DICT;

        internal const string fail_newtable = "Creating the table failed: {0}";
        internal const string fail_addrow = "Adding the table row failed: {0}";
        internal const string fail_updaterow = "Updating the table row failed: {0}";
        internal const string fail_deleterow = "Deleting the table row failed: {0}";
        internal const string fail_loadrow = "Reading the table failed: {0}";
    }

    /// <summary>
    /// Comparison codes of GetRow's conditions; the negated code tests the opposite. 7 is the
    /// function's own not-equals code.
    /// </summary>
    internal static class EvaluateType
    {
        internal const int EQUALS = 1;
        internal const int INT_COMPARE = 2;
        internal const int DOUBLE_COMPARE = 3;
        internal const int BOOLEAN_COMPARE = 4;
        internal const int T_D_COMPARE = 5;
        internal const int T_T_COMPARE = 6;
        internal const int D_D_COMPARE = 8;
        internal const int INS_COMPARE = 9;
    }
}
