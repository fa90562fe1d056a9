// Stand-in for Syncfusion.SfDataGrid.XForms.DataGridStyle and DefaultStyle: the grid's colours and lines as plain values.
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms
{
    public class DataGridStyle : BindableObject
    {
        public static readonly BindableProperty GridLinesVisibilityProperty =
            BindableProperty.Create("GridLinesVisibility", typeof(GridLinesVisibility), typeof(DataGridStyle), GridLinesVisibility.Both);

        public static readonly BindableProperty GridCellBorderWidthProperty =
            BindableProperty.Create("GridCellBorderWidth", typeof(float), typeof(DataGridStyle), 1f);

        public static readonly BindableProperty HeaderCellBorderWidthProperty =
            BindableProperty.Create("HeaderCellBorderWidth", typeof(float), typeof(DataGridStyle), 1f);

        /// <summary>
        /// Settable properties in this stub, where Syncfusion's DataGridStyle gives these colours
        /// through overridable Get methods such as GetRowBackgroundColor.
        /// </summary>
        public Color RowForegroundColor { get; set; }

        public Color RowBackgroundColor { get; set; }

        public Color SelectionForegroundColor { get; set; }

        public Color SelectionBackgroundColor { get; set; }

        public Color GridBackgroundColor { get; set; }

        public Color GridCellBorderColor { get; set; }

        public Color HeaderCellBorderColor { get; set; }

        public Color HeaderBackgroundColor { get; set; }

        public Color HeaderForegroundColor { get; set; }

        public Color AlternatingRowColor { get; set; }

        public Color CurrentCellBorderColor { get; set; }
    }

    public class DefaultStyle : DataGridStyle
    {
    }
}
