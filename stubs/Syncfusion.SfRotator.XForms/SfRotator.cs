// Stand-in for Syncfusion.SfRotator.XForms.SfRotator: a view that holds its items and navigation settings; nothing drawn.
using Xamarin.Forms;

namespace Syncfusion.SfRotator.XForms
{
    /// <summary>
    /// Nothing is shown and EnableAutoPlay never moves to another item, unlike Syncfusion's
    /// rotator, which shows and cycles its items.
    /// </summary>
    public class SfRotator : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfRotator));

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate { get; set; }

        public NavigationDirection NavigationDirection { get; set; }

        public DotPlacement DotPlacement { get; set; }

        public NavigationStripMode NavigationStripMode { get; set; }

        public NavigationStripPosition NavigationStripPosition { get; set; }

        public int NavigationDelay { get; set; }

        public bool EnableAutoPlay { get; set; }
    }

    public enum NavigationDirection
    {
        Horizontal
    }

    public enum DotPlacement
    {
        None
    }

    public enum NavigationStripMode
    {
        Dots
    }

    public enum NavigationStripPosition
    {
        Bottom
    }
}
