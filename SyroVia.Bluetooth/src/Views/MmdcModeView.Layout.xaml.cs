/*
 * Builds the mode dialog in code. Three pickers, filled from Modes and Timeouts, are two-way bound
 * to CurrentMode, DefaultMode and Timeout, and Read and Write trigger the view-model commands.
 */
using System;

using Xamarin.Forms;

using SyroVia.Bluetooth.ViewModels;
using SyroVia.Views;

namespace SyroVia.Bluetooth.Views
{
    public partial class MmdcModeView : DialogViewBase, IDisposable
    {
        private MmdcModeView ModeView;
        private StackLayout BusyLayout;
        private ActivityIndicator BusyIndicator;

        /// <summary>
        /// Grid overlays the busy indicator on the controls; AreButtonsEnabled disables every
        /// control while busy.
        /// </summary>
        private void InitializeComponent()
        {
            ModeView = this;

            var doneButton = new Button { Text = "Done" };
            doneButton.SetBinding(Button.CommandProperty, nameof(MmdcModeViewModel.DoneCommand));
            doneButton.SetBinding(VisualElement.IsEnabledProperty, nameof(MmdcModeViewModel.AreButtonsEnabled));

            var deviceNameLabel = new Label();
            deviceNameLabel.SetBinding(Label.TextProperty, "SelectedDevice.Name");

            var currentModePicker = new Picker { Title = "Current mode" };
            currentModePicker.SetBinding(Picker.ItemsSourceProperty, nameof(MmdcModeViewModel.Modes));
            currentModePicker.SetBinding(Picker.SelectedItemProperty, nameof(MmdcModeViewModel.CurrentMode), BindingMode.TwoWay);
            currentModePicker.SetBinding(VisualElement.IsEnabledProperty, nameof(MmdcModeViewModel.AreButtonsEnabled));

            var defaultModePicker = new Picker { Title = "Default mode" };
            defaultModePicker.SetBinding(Picker.ItemsSourceProperty, nameof(MmdcModeViewModel.Modes));
            defaultModePicker.SetBinding(Picker.SelectedItemProperty, nameof(MmdcModeViewModel.DefaultMode), BindingMode.TwoWay);
            defaultModePicker.SetBinding(VisualElement.IsEnabledProperty, nameof(MmdcModeViewModel.AreButtonsEnabled));

            var timeoutPicker = new Picker { Title = "Timeout" };
            timeoutPicker.SetBinding(Picker.ItemsSourceProperty, nameof(MmdcModeViewModel.Timeouts));
            timeoutPicker.SetBinding(Picker.SelectedItemProperty, nameof(MmdcModeViewModel.Timeout), BindingMode.TwoWay);
            timeoutPicker.SetBinding(VisualElement.IsEnabledProperty, nameof(MmdcModeViewModel.AreButtonsEnabled));

            var readValuesButton = new Button { Text = "Read" };
            readValuesButton.SetBinding(Button.CommandProperty, nameof(MmdcModeViewModel.ReadValuesCommand));
            readValuesButton.SetBinding(VisualElement.IsEnabledProperty, nameof(MmdcModeViewModel.AreButtonsEnabled));

            var writeValuesButton = new Button { Text = "Write" };
            writeValuesButton.SetBinding(Button.CommandProperty, nameof(MmdcModeViewModel.WriteValuesCommand));
            writeValuesButton.SetBinding(VisualElement.IsEnabledProperty, nameof(MmdcModeViewModel.AreButtonsEnabled));

            var mainLayout = new StackLayout
            {
                Padding = new Thickness(10),
                Children =
                {
                    doneButton,
                    deviceNameLabel,
                    currentModePicker,
                    defaultModePicker,
                    timeoutPicker,
                    readValuesButton,
                    writeValuesButton,
                },
            };

            BusyIndicator = new ActivityIndicator();

            BusyLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { BusyIndicator },
            };
            BusyLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(MmdcModeViewModel.IsBusy));
            BusyIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(MmdcModeViewModel.IsBusy));
            BusyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(MmdcModeViewModel.IsBusy));

            Content = new Grid
            {
                Children =
                {
                    mainLayout,
                    BusyLayout,
                },
            };
        }
    }
}
