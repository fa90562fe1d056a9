/*
 * Builds the IO dialog in code, with input and output grids bound to InputValues and OutputValues.
 * Read, Write and Done are gated by AreButtonsEnabled, and a busy overlay shares the root Grid
 * cell.
 */
using System;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using SyroVia.Bluetooth.ViewModels;
using SyroVia.Views;

namespace SyroVia.Bluetooth.Views
{
    public partial class MmdcIoView : DialogViewBase, IDisposable
    {
        private MmdcIoView IoView;
        private StackLayout DeviceLayout;
        private SfDataGrid InputGrid;
        private SfDataGrid OutputGrid;
        private ActivityIndicator BusyIndicator;

        /// <summary>
        /// Overlay is added after the main panel so it draws on top while busy.
        /// </summary>
        private void InitializeComponent()
        {
            IoView = this;

            var doneButton = new Button { Text = "Done" };
            doneButton.SetBinding(Button.CommandProperty, nameof(MmdcIoViewModel.DoneCommand));
            doneButton.SetBinding(VisualElement.IsEnabledProperty, nameof(MmdcIoViewModel.AreButtonsEnabled));

            var deviceNameLabel = new Label();
            deviceNameLabel.SetBinding(Label.TextProperty, "SelectedDevice.Name");
            DeviceLayout = new StackLayout { Children = { deviceNameLabel } };

            InputGrid = new SfDataGrid();
            InputGrid.SetBinding(SfDataGrid.ItemsSourceProperty, nameof(MmdcIoViewModel.InputValues));

            OutputGrid = new SfDataGrid();
            OutputGrid.SetBinding(SfDataGrid.ItemsSourceProperty, nameof(MmdcIoViewModel.OutputValues));

            var readButton = new Button { Text = "Read" };
            readButton.SetBinding(Button.CommandProperty, nameof(MmdcIoViewModel.ReadValuesCommand));
            readButton.SetBinding(VisualElement.IsEnabledProperty, nameof(MmdcIoViewModel.AreButtonsEnabled));

            var writeButton = new Button { Text = "Write" };
            writeButton.SetBinding(Button.CommandProperty, nameof(MmdcIoViewModel.WriteValuesCommand));
            writeButton.SetBinding(VisualElement.IsEnabledProperty, nameof(MmdcIoViewModel.AreButtonsEnabled));

            BusyIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            BusyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(MmdcIoViewModel.IsBusy));
            BusyIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(MmdcIoViewModel.IsBusy));

            var busyOverlay = new Grid { Children = { BusyIndicator } };
            busyOverlay.SetBinding(VisualElement.IsVisibleProperty, nameof(MmdcIoViewModel.IsBusy));

            var mainPanel = new StackLayout
            {
                Children =
                {
                    doneButton,
                    DeviceLayout,
                    InputGrid,
                    OutputGrid,
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Children = { readButton, writeButton }
                    }
                }
            };

            Content = new Grid
            {
                Children =
                {
                    mainPanel,
                    busyOverlay
                }
            };
        }
    }
}
