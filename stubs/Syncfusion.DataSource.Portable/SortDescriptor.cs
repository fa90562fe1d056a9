// Stand-in for Syncfusion.DataSource.SortDescriptor: the property and direction to sort by.
using System.ComponentModel;

namespace Syncfusion.DataSource
{
    public class SortDescriptor
    {
        public string PropertyName { get; set; }

        public ListSortDirection Direction { get; set; }
    }
}
