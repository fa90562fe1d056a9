// Stand-in for Syncfusion.XForms.Pickers.SfDatePicker: a view that holds the picked date and whether it is open; nothing drawn.
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.Pickers
{
    public class SfDatePicker : View
    {
        public static readonly BindableProperty DateProperty =
            BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(SfDatePicker), DateTime.Today, BindingMode.TwoWay);

        public DateTime Date
        {
            get => (DateTime)GetValue(DateProperty);
            set => SetValue(DateProperty, value);
        }

        public bool IsOpen { get; set; }
    }
}
