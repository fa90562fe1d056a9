using System;
using Syncfusion.XForms.Pickers;
using Xamarin.Forms;
using SyroVia.Views;

namespace SyroVia.Bluetooth.Views
{
    public partial class MmdcClockView : DialogViewBase, IDisposable
    {
        private MmdcClockView big;
        private StackLayout bih;
        private SfDatePicker DatePicker;
        private SfTimePicker TimePicker;
        private StackLayout bik;
        private ActivityIndicator bil;

        /// <summary>
        /// Builds the layout in code; all bindings resolve against the BindingContext by property
        /// name.
        /// </summary>
        private void InitializeComponent()
        {
            big = this;

            var doneButton = new Button();
            doneButton.SetBinding(VisualElement.IsEnabledProperty, "AreButtonsEnabled");
            doneButton.SetBinding(Button.CommandProperty, "DoneCommand");

            var deviceNameLabel = new Label();
            deviceNameLabel.SetBinding(Label.TextProperty, "SelectedDevice.Name");

            var readTimeButton = new Button();
            readTimeButton.SetBinding(Button.CommandProperty, "ReadTimeCommand");
            readTimeButton.SetBinding(VisualElement.IsEnabledProperty, "AreButtonsEnabled");

            var synchroniseButton = new Button();
            synchroniseButton.SetBinding(Button.CommandProperty, "SynchroniseCommand");
            synchroniseButton.SetBinding(VisualElement.IsEnabledProperty, "AreButtonsEnabled");

            var manualButton = new Button();
            manualButton.SetBinding(Button.CommandProperty, "ManualCommand");
            manualButton.SetBinding(VisualElement.IsEnabledProperty, "AreButtonsEnabled");

            DatePicker = new SfDatePicker();
            DatePicker.SetBinding(SfDatePicker.DateProperty, "Date", BindingMode.TwoWay);

            TimePicker = new SfTimePicker();
            TimePicker.SetBinding(SfTimePicker.TimeProperty, "Time", BindingMode.TwoWay);

            var dateLabel = new Label();
            dateLabel.SetBinding(Label.TextProperty, "DateString");

            var timeLabel = new Label();
            timeLabel.SetBinding(Label.TextProperty, "TimeString");

            var manualSetButton = new Button();
            manualSetButton.SetBinding(Button.CommandProperty, "ManualSetCommand");
            manualSetButton.SetBinding(VisualElement.IsEnabledProperty, "AreButtonsEnabled");

            var manualCancelButton = new Button();
            manualCancelButton.SetBinding(Button.CommandProperty, "ManualCancelCommand");
            manualCancelButton.SetBinding(VisualElement.IsEnabledProperty, "AreButtonsEnabled");

            bih = new StackLayout
            {
                Children = { DatePicker, TimePicker, dateLabel, timeLabel, manualSetButton, manualCancelButton }
            };
            bih.SetBinding(VisualElement.IsVisibleProperty, "IsManualDateEntry");
            bih.SetBinding(VisualElement.IsEnabledProperty, "IsManualDateEntry");

            bil = new ActivityIndicator();
            bil.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            bil.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");

            bik = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { bil }
            };
            bik.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");

            var mainLayout = new StackLayout
            {
                Children = { doneButton, deviceNameLabel, readTimeButton, synchroniseButton, manualButton, bih }
            };

            Content = new Grid
            {
                Children = { mainLayout, bik }
            };
        }
    }
}
