/*
 * Builds the configuration dialog in code: a header with title and close button, a two-column grid
 * bound to ConfigurationValues whose Value column is editable, and buttons bound to ReadCommand
 * and WriteCommand. A shade and spinner bound to IsBusy cover the body, while IsNotBusy disables
 * the buttons.
 */
using System;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Essentials;
using SyroVia.Bluetooth.ViewModels;
using SyroVia.Localisation;
using SyroVia.Services;
using SyroVia.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Button = Xamarin.Forms.Button;
using Grid = Xamarin.Forms.Grid;
using View = Xamarin.Forms.View;

namespace SyroVia.Bluetooth.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MmdcConfigurationView : DialogViewBase, IDisposable
    {
        private MmdcConfigurationView ConfigurationView;
        private SfDataGrid ConfigurationGrid;
        private StackLayout BusyLayout;
        private ActivityIndicator BusyIndicator;

        public MmdcConfigurationView()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Only a binding context that implements IDisposable is disposed; any other is left alone.
        /// </summary>
        public void Dispose()
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            if (BindingContext is IDisposable viewModel)
                viewModel.Dispose();
        }

        private void InitializeComponent()
        {
            ConfigurationView = this;
            ConfigurationGrid = new SfDataGrid();
            BusyLayout = new StackLayout();
            BusyIndicator = new ActivityIndicator();

            var navigationPageStyle = new Style(typeof(NavigationPage));
            navigationPageStyle.Setters.Add(new Setter
            {
                Property = NavigationPage.BarBackgroundColorProperty,
                Value = new Xamarin.Forms.Internals.DynamicResource("PrimaryColor")
            });
            navigationPageStyle.Setters.Add(new Setter
            {
                Property = NavigationPage.BarTextColorProperty,
                Value = new Xamarin.Forms.Internals.DynamicResource("PrimaryTextColor")
            });

            var gridStyle = new DefaultStyle
            {
                RowForegroundColor = StaticResource<Color>("DarkColor"),
                RowBackgroundColor = StaticResource<Color>("LightColor"),
                SelectionForegroundColor = StaticResource<Color>("DarkColor"),
                SelectionBackgroundColor = StaticResource<Color>("LightColor"),
                GridBackgroundColor = StaticResource<Color>("LightColor"),
                GridCellBorderColor = StaticResource<Color>("BorderColor"),
                HeaderCellBorderColor = StaticResource<Color>("BorderColor"),
                HeaderBackgroundColor = StaticResource<Color>("DarkColor"),
                HeaderForegroundColor = StaticResource<Color>("LightColor"),
                AlternatingRowColor = StaticResource<Color>("LightColor"),
                CurrentCellBorderColor = StaticResource<Color>("BorderColor")
            };
            gridStyle.SetValue(DataGridStyle.GridLinesVisibilityProperty, GridLinesVisibility.None);
            gridStyle.SetValue(DataGridStyle.GridCellBorderWidthProperty, 2f);
            gridStyle.SetValue(DataGridStyle.HeaderCellBorderWidthProperty, 2f);

            Resources = new ResourceDictionary
            {
                navigationPageStyle,
                { "GridStyle", gridStyle }
            };

            SetDynamicResource(BackgroundColorProperty, "PrimaryColor");

            // Header
            var headerGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                Padding = new Thickness(5, 0, 5, 0),
                RowDefinitions =
                {
                    new RowDefinition { Height = 50 },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            headerGrid.SetDynamicResource(BackgroundColorProperty, "PrimaryColor");

            var titleLabel = new Label
            {
                Text = Translate("MmdcConfiguration"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                Margin = new Thickness(3)
            };
            titleLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
            headerGrid.Children.Add(titleLabel);

            var closeButton = new Button
            {
                Text = Translate("Close"),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button)),
                TextColor = StaticResource<Color>("HeaderButtonTextColor"),
                BackgroundColor = Color.Transparent
            };
            closeButton.SetBinding(Button.CommandProperty, "CloseCommand");
            closeButton.SetBinding(IsEnabledProperty, "IsNotBusy");
            headerGrid.Children.Add(closeButton);

            var subtitleLabel = new Label
            {
                Text = Translate("MmdcConfigurationDescription"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                Margin = new Thickness(3)
            };
            Grid.SetRow(subtitleLabel, 1);
            subtitleLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryTextColor");
            headerGrid.Children.Add(subtitleLabel);

            // Body
            var contentGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = 10 },
                    new RowDefinition { Height = 50 },
                    new RowDefinition { Height = 50 },
                    new RowDefinition { Height = 20 }
                }
            };

            var deviceCaptionLabel = new Label
            {
                Text = Translate("Device"),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = StaticResource<Color>("DarkColor"),
                BackgroundColor = StaticResource<Color>("LightColor"),
                Padding = new Thickness(5, 5, 5, 0)
            };
            Grid.SetRow(deviceCaptionLabel, 0);
            contentGrid.Children.Add(deviceCaptionLabel);

            var deviceNameLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = StaticResource<Color>("DarkColor"),
                BackgroundColor = StaticResource<Color>("LightColor"),
                Padding = new Thickness(5, 0, 5, 10)
            };
            Grid.SetRow(deviceNameLabel, 1);
            deviceNameLabel.SetBinding(Label.TextProperty, "Device.Name");
            contentGrid.Children.Add(deviceNameLabel);

            ConfigurationGrid.GridStyle = (DataGridStyle)Resources["GridStyle"];
            Grid.SetRow(ConfigurationGrid, 2);
            ConfigurationGrid.Margin = new Thickness(5, 0, 5, 10);
            ConfigurationGrid.AutoGenerateColumns = false;
            ConfigurationGrid.AllowResizingColumn = false;
            ConfigurationGrid.AllowEditing = true;
            ConfigurationGrid.EditTapAction = TapAction.OnTap;
            ConfigurationGrid.NavigationMode = NavigationMode.Cell;
            ConfigurationGrid.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.SingleDeselect;
            ConfigurationGrid.LostFocusBehavior = LostFocusBehavior.Default;
            ConfigurationGrid.EditorSelectionBehavior = EditorSelectionBehavior.SelectAll;
            ConfigurationGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
            ConfigurationGrid.VerticalOptions = LayoutOptions.StartAndExpand;
            ConfigurationGrid.SetBinding(SfDataGrid.ItemsSourceProperty, "ConfigurationValues");
            ConfigurationGrid.Columns.Add(new GridTextColumn
            {
                HeaderText = Translate("Name"),
                AllowEditing = false,
                ColumnSizer = ColumnSizer.Star,
                MappingName = "Name"
            });
            ConfigurationGrid.Columns.Add(new GridTextColumn
            {
                HeaderText = Translate("Value"),
                AllowEditing = true,
                ColumnSizer = ColumnSizer.Star,
                MappingName = "Value"
            });
            contentGrid.Children.Add(ConfigurationGrid);

            var readButton = new Button
            {
                Text = Translate("ReadConfiguration"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = StaticResource<Color>("ButtonColor"),
                BorderColor = StaticResource<Color>("DarkColor"),
                TextColor = StaticResource<Color>("LightColor"),
                Margin = new Thickness(20, 6, 20, 6),
                Padding = new Thickness(5, 0, 5, 0),
                CornerRadius = 6
            };
            Grid.SetRow(readButton, 4);
            readButton.SetBinding(Button.CommandProperty, "ReadCommand", BindingMode.OneWay);
            readButton.SetBinding(IsEnabledProperty, "IsNotBusy");
            contentGrid.Children.Add(readButton);

            var writeButton = new Button
            {
                Text = Translate("WriteConfiguration"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = StaticResource<Color>("ButtonColor"),
                BorderColor = StaticResource<Color>("DarkColor"),
                TextColor = StaticResource<Color>("LightColor"),
                Margin = new Thickness(20, 6, 20, 6),
                Padding = new Thickness(5, 0, 5, 0),
                CornerRadius = 6
            };
            Grid.SetRow(writeButton, 5);
            writeButton.SetBinding(Button.CommandProperty, "WriteCommand", BindingMode.OneWay);
            writeButton.SetBinding(IsEnabledProperty, "IsNotBusy");
            contentGrid.Children.Add(writeButton);

            // Busy overlay
            var busyShade = new BoxView
            {
                BackgroundColor = StaticResource<Color>("BorderColor"),
                Opacity = 0.5
            };
            Grid.SetRow(busyShade, 0);
            Grid.SetRowSpan(busyShade, 7);
            busyShade.SetBinding(IsVisibleProperty, "IsBusy");
            contentGrid.Children.Add(busyShade);

            var busyFrame = new Frame
            {
                BackgroundColor = StaticResource<Color>("BorderColor"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                CornerRadius = 8f
            };
            Grid.SetRow(busyFrame, 0);
            Grid.SetRowSpan(busyFrame, 7);
            busyFrame.SetBinding(IsVisibleProperty, "IsBusy");

            BusyLayout.Orientation = StackOrientation.Vertical;
            BusyLayout.VerticalOptions = LayoutOptions.Center;
            BusyLayout.HorizontalOptions = LayoutOptions.Center;
            BusyLayout.Children.Add(new Label
            {
                Text = Translate("PleaseWait"),
                TextColor = StaticResource<Color>("LightColor")
            });

            BusyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            BusyIndicator.Color = StaticResource<Color>("LightColor");
            BusyLayout.Children.Add(BusyIndicator);

            busyFrame.Content = BusyLayout;
            contentGrid.Children.Add(busyFrame);

            var scrollView = new ScrollView
            {
                BackgroundColor = StaticResource<Color>("LightColor"),
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = contentGrid
            };

            Content = new StackLayout
            {
                Children =
                {
                    headerGrid,
                    scrollView
                }
            };
        }

        private static string Translate(string key)
        {
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        private static T StaticResource<T>(string key)
        {
            // Reads application-level resources, so a value of another type makes the cast throw.
            return (T)Application.Current.Resources[key];
        }
    }
}
