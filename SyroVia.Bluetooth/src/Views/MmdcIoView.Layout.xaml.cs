using System;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using SyroVia.Bluetooth.ViewModels;
using SyroVia.Views;

namespace SyroVia.Bluetooth.Views
{
    public partial class MmdcIoView : DialogViewBase, IDisposable
    {
        private MmdcIoView blb;
        private StackLayout ble;
        private SfDataGrid blc;
        private SfDataGrid bld;
        private ActivityIndicator blf;

        /// <summary>
        /// Overlay is added after the main panel so it draws on top while busy.
        /// </summary>
        private void InitializeComponent()
        {
            blb = this;

            var doneButton = new Button { Text = "Done" };
            doneButton.SetBinding(Button.CommandProperty, nameof(MmdcIoViewModel.DoneCommand));
            doneButton.SetBinding(VisualElement.IsEnabledProperty, nameof(MmdcIoViewModel.AreButtonsEnabled));

            var deviceNameLabel = new Label();
            deviceNameLabel.SetBinding(Label.TextProperty, "SelectedDevice.Name");
            ble = new StackLayout { Children = { deviceNameLabel } };

            blc = new SfDataGrid();
            blc.SetBinding(SfDataGrid.ItemsSourceProperty, nameof(MmdcIoViewModel.InputValues));

            bld = new SfDataGrid();
            bld.SetBinding(SfDataGrid.ItemsSourceProperty, nameof(MmdcIoViewModel.OutputValues));

            var readButton = new Button { Text = "Read" };
            readButton.SetBinding(Button.CommandProperty, nameof(MmdcIoViewModel.ReadValuesCommand));
            readButton.SetBinding(VisualElement.IsEnabledProperty, nameof(MmdcIoViewModel.AreButtonsEnabled));

            var writeButton = new Button { Text = "Write" };
            writeButton.SetBinding(Button.CommandProperty, nameof(MmdcIoViewModel.WriteValuesCommand));
            writeButton.SetBinding(VisualElement.IsEnabledProperty, nameof(MmdcIoViewModel.AreButtonsEnabled));

            blf = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            blf.SetBinding(ActivityIndicator.IsRunningProperty, nameof(MmdcIoViewModel.IsBusy));
            blf.SetBinding(VisualElement.IsVisibleProperty, nameof(MmdcIoViewModel.IsBusy));

            var busyOverlay = new Grid { Children = { blf } };
            busyOverlay.SetBinding(VisualElement.IsVisibleProperty, nameof(MmdcIoViewModel.IsBusy));

            var mainPanel = new StackLayout
            {
                Children =
                {
                    doneButton,
                    ble,
                    blc,
                    bld,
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
