// Stand-in for Syncfusion.SfDataGrid.XForms.SfDataGrid: a view that holds its rows, columns and settings; nothing drawn.
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms
{
    public class SfDataGrid : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfDataGrid));

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();

        public DataGridStyle GridStyle { get; set; }

        /// <summary>
        /// Only stored: no columns are made from ItemsSource in this stub, while Syncfusion
        /// generates them when this is true.
        /// </summary>
        public bool AutoGenerateColumns { get; set; } = true;

        public bool AllowResizingColumn { get; set; }

        public bool AllowEditing { get; set; }

        public TapAction EditTapAction { get; set; }

        public NavigationMode NavigationMode { get; set; }

        public SelectionMode SelectionMode { get; set; }

        public LostFocusBehavior LostFocusBehavior { get; set; }

        public EditorSelectionBehavior EditorSelectionBehavior { get; set; }
    }

    public abstract class GridColumn
    {
        public string MappingName { get; set; }

        public string HeaderText { get; set; }

        public bool AllowEditing { get; set; }

        public ColumnSizer ColumnSizer { get; set; }
    }

    public class GridTextColumn : GridColumn
    {
    }
}
