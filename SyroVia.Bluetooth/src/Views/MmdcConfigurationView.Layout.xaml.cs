/*
 * Builds the configuration dialog in code. A data grid is bound to ConfigurationValues, and Read,
 * Write and Done sit in one horizontal row. A busy panel is shown while IsBusy is true.
 */
using System;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyroVia.Bluetooth.ViewModels;
using SyroVia.Views;

namespace SyroVia.Bluetooth.Views
{
    public partial class MmdcConfigurationView : DialogViewBase, IDisposable
    {
        private MmdcConfigurationView ConfigurationView;
        private SfDataGrid ConfigurationGrid;
        /// <summary>
        /// This panel is the last child of a StackLayout rather than a Grid, so while busy it
        /// appears below the buttons instead of over them.
        /// </summary>
        private StackLayout BusyLayout;
        private ActivityIndicator BusyIndicator;

        #region Layout

        /// <summary>
        /// Builds the dialog in code; bindings resolve against the view model set as
        /// BindingContext, so Done, Read and Write all lock together while AreButtonsEnabled is
        /// false.
        /// </summary>
        private void InitializeComponent()
        {
            ConfigurationView = this;
            var doneButton = new Button { Text = "Done" };
            doneButton.SetBinding(Button.CommandProperty, nameof(MmdcConfigurationViewModel.DoneCommand));
            doneButton.SetBinding(IsEnabledProperty, nameof(MmdcConfigurationViewModel.AreButtonsEnabled));

            var deviceNameLabel = new Label();
            deviceNameLabel.SetBinding(Label.TextProperty, "SelectedDevice.Name");

            ConfigurationGrid = new SfDataGrid { VerticalOptions = LayoutOptions.FillAndExpand };
            ConfigurationGrid.SetBinding(SfDataGrid.ItemsSourceProperty, nameof(MmdcConfigurationViewModel.ConfigurationValues));

            var readButton = new Button { Text = "Read" };
            readButton.SetBinding(Button.CommandProperty, nameof(MmdcConfigurationViewModel.ReadValuesCommand));
            readButton.SetBinding(IsEnabledProperty, nameof(MmdcConfigurationViewModel.AreButtonsEnabled));

            var writeButton = new Button { Text = "Write" };
            writeButton.SetBinding(Button.CommandProperty, nameof(MmdcConfigurationViewModel.WriteValuesCommand));
            writeButton.SetBinding(IsEnabledProperty, nameof(MmdcConfigurationViewModel.AreButtonsEnabled));

            BusyIndicator = new ActivityIndicator();
            BusyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(MmdcConfigurationViewModel.IsBusy));
            BusyIndicator.SetBinding(IsVisibleProperty, nameof(MmdcConfigurationViewModel.IsBusy));

            BusyLayout = new StackLayout { Children = { BusyIndicator } };
            BusyLayout.SetBinding(IsVisibleProperty, nameof(MmdcConfigurationViewModel.IsBusy));

            Content = new StackLayout
            {
                Children =
                {
                    deviceNameLabel,
                    ConfigurationGrid,
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Children = { readButton, writeButton, doneButton }
                    },
                    BusyLayout
                }
            };
        }

        #endregion
    }
}
