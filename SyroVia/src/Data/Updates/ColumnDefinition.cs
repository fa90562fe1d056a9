/*
 * Holds one column's name, SQL type and constraint text; ToString joins them with spaces into a
 * clause such as PostID TEXT PRIMARY KEY NOT NULL.
 */
namespace SyroVia.Data.Updates
{
	public class ColumnDefinition
    {
		private readonly string _name;
		private readonly string _dataType;
		private readonly string _constraint;

        public ColumnDefinition(string name, string dataType, string constraint)
        {
			_name = name;
			_dataType = dataType;
			_constraint = constraint;
        }


        public string Name => _name;
		public string DataType => _dataType;
		public string Constraint => _constraint;

		public override string ToString() => Name + " " + DataType + " " + Constraint;
	}
}
