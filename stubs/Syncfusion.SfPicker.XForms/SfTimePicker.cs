// Stand-in for Syncfusion.XForms.Pickers.SfTimePicker: a view that holds the picked time and whether it is open; nothing drawn.
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.Pickers
{
    public class SfTimePicker : View
    {
        public static readonly BindableProperty TimeProperty =
            BindableProperty.Create(nameof(Time), typeof(TimeSpan), typeof(SfTimePicker), TimeSpan.Zero, BindingMode.TwoWay);

        public TimeSpan Time
        {
            get => (TimeSpan)GetValue(TimeProperty);
            set => SetValue(TimeProperty, value);
        }

        public bool IsOpen { get; set; }
    }
}
