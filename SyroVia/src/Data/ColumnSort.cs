namespace SyroVia.Data
{
    public class ColumnSort
    {
        private readonly SortDirection direction;
        private readonly string name;

        /// <summary>
        /// Stores the name of a SQLite table column, and weather or not it's sorted in ascending order
        /// </summary>
        /// <param name="name"></param>
        /// <param name="direction"></param>
        public ColumnSort(string name, SortDirection direction)
        {
            this.name = name;
            this.direction = direction;
        }

        public SortDirection Direction => direction;

        public string Name => name;

        public override string ToString()
        {
            // Any direction other than Ascending is written as DESC.
            string sort = Direction == SortDirection.Ascending ? "ASC" : "DESC";

            // The result is the text of an ORDER BY term, for example "Surname ASC". The name is
            // placed in the SQL as-is.
            return $"{Name} {sort}";
        }
    }
}
