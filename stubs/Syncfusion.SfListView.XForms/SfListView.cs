// Stand-in for Syncfusion.ListView.XForms.SfListView: a view that holds its items and settings and raises ItemTapped; nothing drawn.
using System;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public class SfListView : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfListView));

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate { get; set; }

        public double ItemSize { get; set; }

        public Thickness ItemSpacing { get; set; }

        public Color SelectionBackgroundColor { get; set; }

        public SelectionMode SelectionMode { get; set; }

        public bool AllowSwiping { get; set; }

        public AutoFitMode AutoFitMode { get; set; }

        public bool IsScrollingEnabled { get; set; }

        public ItemsSourceChangeCachingStrategy ItemsSourceChangeCachingStrategy { get; set; }

        public ListViewCachingStrategy ListViewCachingStrategy { get; set; }

        public Orientation Orientation { get; set; }

        public LayoutBase LayoutManager { get; set; }

        public global::Syncfusion.DataSource.DataSource DataSource { get; set; }

        /// <summary>
        /// Raised only by TapItem in this stub, never by a touch.
        /// </summary>
        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        /// <summary>
        /// Empty in this stub; Syncfusion's RefreshView redraws the list's items.
        /// </summary>
        public void RefreshView()
        {
        }

        /// <summary>
        /// What a user's tap on the row of <paramref name="itemData"/> does: raises ItemTapped.
        /// </summary>
        public void TapItem(object itemData)
        {
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(itemData));
        }
    }
}
