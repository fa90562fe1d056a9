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
        private MmdcConfigurationView bjk;
        private SfDataGrid bjl;
        private StackLayout bjm;
        private ActivityIndicator bjn;

        #region Layout

        /// <summary>
        /// Builds the dialog in code; bindings resolve against the view model set as
        /// BindingContext, so Done, Read and Write all lock together while AreButtonsEnabled is
        /// false.
        /// </summary>
        private void InitializeComponent()
        {
            bjk = this;
            var doneButton = new Button { Text = "Done" };
            doneButton.SetBinding(Button.CommandProperty, nameof(MmdcConfigurationViewModel.DoneCommand));
            doneButton.SetBinding(IsEnabledProperty, nameof(MmdcConfigurationViewModel.AreButtonsEnabled));

            var deviceNameLabel = new Label();
            deviceNameLabel.SetBinding(Label.TextProperty, "SelectedDevice.Name");

            bjl = new SfDataGrid { VerticalOptions = LayoutOptions.FillAndExpand };
            bjl.SetBinding(SfDataGrid.ItemsSourceProperty, nameof(MmdcConfigurationViewModel.ConfigurationValues));

            var readButton = new Button { Text = "Read" };
            readButton.SetBinding(Button.CommandProperty, nameof(MmdcConfigurationViewModel.ReadValuesCommand));
            readButton.SetBinding(IsEnabledProperty, nameof(MmdcConfigurationViewModel.AreButtonsEnabled));

            var writeButton = new Button { Text = "Write" };
            writeButton.SetBinding(Button.CommandProperty, nameof(MmdcConfigurationViewModel.WriteValuesCommand));
            writeButton.SetBinding(IsEnabledProperty, nameof(MmdcConfigurationViewModel.AreButtonsEnabled));

            bjn = new ActivityIndicator();
            bjn.SetBinding(ActivityIndicator.IsRunningProperty, nameof(MmdcConfigurationViewModel.IsBusy));
            bjn.SetBinding(IsVisibleProperty, nameof(MmdcConfigurationViewModel.IsBusy));

            bjm = new StackLayout { Children = { bjn } };
            bjm.SetBinding(IsVisibleProperty, nameof(MmdcConfigurationViewModel.IsBusy));

            Content = new StackLayout
            {
                Children =
                {
                    deviceNameLabel,
                    bjl,
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Children = { readButton, writeButton, doneButton }
                    },
                    bjm
                }
            };
        }

        #endregion
    }
}
