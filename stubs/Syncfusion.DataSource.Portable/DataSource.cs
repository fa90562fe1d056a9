// Stand-in for Syncfusion.DataSource.DataSource: holds the sort settings a list view is given.
using System.Collections.ObjectModel;

namespace Syncfusion.DataSource
{
    public class DataSource
    {
        public LiveDataUpdateMode LiveDataUpdateMode { get; set; }

        public ObservableCollection<SortDescriptor> SortDescriptors { get; } = new ObservableCollection<SortDescriptor>();
    }
}
