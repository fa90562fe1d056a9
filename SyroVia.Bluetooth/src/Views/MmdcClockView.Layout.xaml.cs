/*
 * Builds the clock dialog in code. Every button is bound to a view-model command and gated by
 * AreButtonsEnabled, while the manual date and time panel is shown and enabled only while
 * IsManualDateEntry is true.
 */
using System;
using Syncfusion.XForms.Pickers;
using Xamarin.Forms;
using SyroVia.Views;

namespace SyroVia.Bluetooth.Views
{
    public partial class MmdcClockView : DialogViewBase, IDisposable
    {
        private MmdcClockView ClockView;
        private StackLayout ManualEntryLayout;
        /// <summary>
        /// Two-way bindings on both pickers write the chosen date and time back to the view model's
        /// Date and Time.
        /// </summary>
        private SfDatePicker DatePicker;
        private SfTimePicker TimePicker;
        private StackLayout BusyLayout;
        private ActivityIndicator BusyIndicator;

        /// <summary>
        /// Builds the layout in code; all bindings resolve against the BindingContext by property
        /// name.
        /// </summary>
        private void InitializeComponent()
        {
            ClockView = this;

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

            ManualEntryLayout = new StackLayout
            {
                Children = { DatePicker, TimePicker, dateLabel, timeLabel, manualSetButton, manualCancelButton }
            };
            ManualEntryLayout.SetBinding(VisualElement.IsVisibleProperty, "IsManualDateEntry");
            ManualEntryLayout.SetBinding(VisualElement.IsEnabledProperty, "IsManualDateEntry");

            BusyIndicator = new ActivityIndicator();
            BusyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            BusyIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");

            BusyLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { BusyIndicator }
            };
            BusyLayout.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");

            var mainLayout = new StackLayout
            {
                Children = { doneButton, deviceNameLabel, readTimeButton, synchroniseButton, manualButton, ManualEntryLayout }
            };

            Content = new Grid
            {
                Children = { mainLayout, BusyLayout }
            };
        }
    }
}
